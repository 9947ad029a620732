/*
 * Keeps an account's list of clients and admits a client only when its name, internal ID and
 * visible ID are all non-blank. AddClient stores a copy rather than the caller's object. The
 * copy's documents and approval users go in through Client's own add methods, so each document is
 * validated again. Lookups match the internal ID, while the notification and consent setters match
 * the visible ID. Validation messages from the latest AddClient call are exposed as a copied list.
 */
using MELRIRIA.Utilities.Enums;
using MELRIRIA.Validation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MELRIRIA.OpenSpace
{
  [ComVisible(true)]
  [Guid("ACE73726-08C0-3E8B-ABBF-3265BE48E652")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class Account
  {
    private List<Client> m_Clients;
    private List<ValidationError> m_ValidationErrors;

    public string OpenSpaceUserName { get; set; }

    public string OpenSpacePassword { get; set; }

    /// <summary>
    /// Returns a new ArrayList on each read, so adding to or removing from it leaves the account
    /// unchanged.
    /// </summary>
    public ArrayList ValidationsErrors
    {
      get
      {
        return new ArrayList((ICollection) this.m_ValidationErrors);
      }
    }

    /// <summary>
    /// The list is new on each read but holds the stored Client objects themselves, so changes made
    /// to an element do reach the account.
    /// </summary>
    public ArrayList Clients
    {
      get
      {
        return new ArrayList((ICollection) this.m_Clients);
      }
    }

    public Account()
    {
      this.m_Clients = new List<Client>();
      this.m_ValidationErrors = new List<ValidationError>();
    }

    /// <summary>
    /// Returns false and stores nothing when validation fails; ValidationsErrors then lists every
    /// blank field, not just the first.
    /// </summary>
    public bool AddClient(Client client)
    {
      if (!this.Validate(client))
        return false;
      Client clientCopy = new Client();
      clientCopy.ClientConsentGiven = client.ClientConsentGiven;
      clientCopy.ClientEmail = client.ClientEmail;
      clientCopy.ClientInternalID = client.ClientInternalID;
      clientCopy.ClientName = client.ClientName;
      clientCopy.ClientType = client.ClientType;
      clientCopy.ClientUserFirstName = client.ClientUserFirstName;
      clientCopy.ClientUserlastName = client.ClientUserlastName;
      clientCopy.ClientVisibleID = client.ClientVisibleID;
      clientCopy.CreateClientIfNotExist = client.CreateClientIfNotExist;
      clientCopy.NotificationsOn = client.NotificationsOn;
      clientCopy.ClientStatus = client.ClientStatus;
      clientCopy.ClientCompanyIdentifier = client.ClientCompanyIdentifier;
      clientCopy.ClientReference = client.ClientReference;
      clientCopy.RequireEApprovalAllUsers = client.RequireEApprovalAllUsers;
      clientCopy.ClientUserJobTitle = client.ClientUserJobTitle;
      // AddEApprovalUser copies each user. AddDocument validates each document, and one that fails
      // is left out of the copy while AddClient still returns true.
      foreach (MELRIRIA.OpenSpaceService.UserInfo user in client.EApprovalUsers)
        clientCopy.AddEApprovalUser(user);
      foreach (MELRIRIA.OpenSpace.Document document in client.Documents)
        clientCopy.AddDocument(document);
      this.m_Clients.Add(clientCopy);
      return true;
    }

    /// <summary>
    /// Matches ClientInternalID. List.Find returns the first match or null; AddClient does not
    /// check for duplicates, so with repeated IDs the earliest added client wins.
    /// </summary>
    public Client GetClient(string clientID)
    {
      return this.m_Clients.Find((Predicate<Client>) (c => c.ClientInternalID == clientID));
    }

    /// <summary>
    /// Matches ClientVisibleID rather than the internal ID used by GetClient; changes only the
    /// first matching client and does nothing when none matches.
    /// </summary>
    public void SetClientNotifications(string clientID, bool on)
    {
      foreach (Client client in this.m_Clients)
      {
        if (client.ClientVisibleID == clientID)
        {
          client.NotificationsOn = on;
          break;
        }
      }
    }

    public void SetClientConsent(string clientID, bool on)
    {
      foreach (Client client in this.m_Clients)
      {
        if (client.ClientVisibleID == clientID)
        {
          client.ClientConsentGiven = on;
          break;
        }
      }
    }

    private bool Validate(Client client)
    {
      bool flag = true;
      // Cleared first so the list describes only the client being checked now.
      this.m_ValidationErrors.Clear();
      if (string.IsNullOrWhiteSpace(client.ClientName))
      {
        ValidationError validationError = new ValidationError(ValidationLevel.Client, "Client name is not present");
        this.m_ValidationErrors.Add(validationError);
        flag = false;
      }
      if (string.IsNullOrWhiteSpace(client.ClientInternalID))
      {
        ValidationError validationError = new ValidationError(ValidationLevel.Client, "Client Internal ID does not exist");
        this.m_ValidationErrors.Add(validationError);
        flag = false;
      }
      if (string.IsNullOrWhiteSpace(client.ClientVisibleID))
      {
        ValidationError validationError = new ValidationError(ValidationLevel.Client, "Client Visible ID does not exist");
        this.m_ValidationErrors.Add(validationError);
        flag = false;
      }
      return flag;
    }

    public delegate void Validation(ArrayList validationErrors);
  }
}
