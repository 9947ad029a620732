/*
 * Holds one client's details together with its documents and e-approval users. AddDocument checks
 * that a document has a file path, name and description, then stores a copy of selected fields.
 * AddEApprovalUser stores a copy of each user without any checks. The collection properties return
 * fresh ArrayLists, and ApprovalUserArray converts the stored users into the service's
 * ClientUserData form. Account calls both add methods when it copies a client.
 */
using MELRIRIA.OpenSpaceService;
using MELRIRIA.Utilities.Enums;
using MELRIRIA.Validation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace MELRIRIA.OpenSpace
{
  [ComVisible(true)]
  [Guid("951FC9CA-FADC-3507-BE21-AC5946E6DD59")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class Client
  {
    private List<Document> m_Documents;
    private List<ValidationError> m_ValidationErrors;
    private List<UserInfo> m_EApprovalUsers;

    public event Client.Validation DocumentValidationErrors;

    /// <summary>
    /// Messages from the most recent AddDocument call, since each validation clears the list first.
    /// </summary>
    public ArrayList ValidationsErrors
    {
      get
      {
        return new ArrayList((ICollection) this.m_ValidationErrors);
      }
    }

    public ArrayList Documents
    {
      get
      {
        return new ArrayList((ICollection) this.m_Documents);
      }
    }

    public Client()
    {
      this.m_Documents = new List<Document>();
      this.m_ValidationErrors = new List<ValidationError>();
      this.m_EApprovalUsers = new List<UserInfo>();
    }

    public string ClientName { get; set; }

    public string ClientEmail { get; set; }

    public string ClientUserFirstName { get; set; }

    public string ClientUserlastName { get; set; }

    public bool CreateClientIfNotExist { get; set; }

    public string ClientInternalID { get; set; }

    public int ClientType { get; set; }

    public string ClientVisibleID { get; set; }

    public bool NotificationsOn { get; set; }

    public bool ClientConsentGiven { get; set; }

    public string ClientReference { get; set; }

    public string ClientStatus { get; set; }

    public string ClientCompanyIdentifier { get; set; }

    public bool RequireEApprovalAllUsers { get; set; }

    public string ClientUserJobTitle { get; set; }

    /// <summary>
    /// Returns false and stores nothing when a required field is blank. The copy takes only the
    /// fields assigned below, so other state on the given document is not carried over.
    /// </summary>
    public bool AddDocument(Document document)
    {
      if (!this.Validate(document))
        return false;
      Document documentCopy = new Document();
      documentCopy.ApprovalMessage = document.ApprovalMessage;
      documentCopy.Description = document.Description;
      documentCopy.IsEApproval = document.IsEApproval;
      documentCopy.PartnerReference = document.PartnerReference;
      documentCopy.FilePath = document.FilePath;
      documentCopy.DocumentName = document.DocumentName;
      documentCopy.BrarozoInternalId = document.BrarozoInternalId;
      documentCopy.PartnerReference = document.PartnerReference;
      this.m_Documents.Add(documentCopy);
      return true;
    }

    /// <summary>
    /// Both lookups return the first match or null, and they search the stored copies, not the
    /// objects passed to AddDocument.
    /// </summary>
    public Document GetDocument(string documentID)
    {
      return this.m_Documents.Find((Predicate<Document>) (d => d.DocumentID == documentID));
    }

    public Document GetDocument(Guid guid)
    {
      return this.m_Documents.Find((Predicate<Document>) (d => d.Guid == guid));
    }

    private bool Validate(Document document)
    {
      bool flag = true;
      this.m_ValidationErrors.Clear();
      if (string.IsNullOrWhiteSpace(document.FilePath))
      {
        ValidationError validationError = new ValidationError(ValidationLevel.Document, "Document has no file path");
        this.m_ValidationErrors.Add(validationError);
        flag = false;
      }
      if (string.IsNullOrWhiteSpace(document.DocumentName))
      {
        ValidationError validationError = new ValidationError(ValidationLevel.Document, "Document has no name");
        this.m_ValidationErrors.Add(validationError);
        flag = false;
      }
      if (string.IsNullOrWhiteSpace(document.Description))
      {
        ValidationError validationError = new ValidationError(ValidationLevel.Document, "Document has no description");
        this.m_ValidationErrors.Add(validationError);
        flag = false;
      }
      return flag;
    }

    public ArrayList EApprovalUsers
    {
      get
      {
        return new ArrayList((ICollection) this.m_EApprovalUsers);
      }
    }

    /// <summary>
    /// Builds a new array on each read, mapping Id to PersonId, CanApprove to RequestEApproval and
    /// JobTitle to eSignFields; names and email are not carried.
    /// </summary>
    public ClientUserData[] ApprovalUserArray
    {
      get
      {
        return this.m_EApprovalUsers.Select<UserInfo, ClientUserData>(a => new ClientUserData()
        {
          PersonId = a.Id,
          ReceiveNotifications = a.ReceiveNotifications,
          RequestEApproval = a.CanApprove,
          eSignFields = a.JobTitle
        }).ToArray<ClientUserData>();
      }
    }

    /// <summary>
    /// Always returns true; the stored user is a copy, so later edits to the argument do not reach
    /// this client.
    /// </summary>
    public bool AddEApprovalUser(UserInfo clientUser)
    {
      UserInfo userInfo = new UserInfo();
      userInfo.CanApprove = clientUser.CanApprove;
      userInfo.Email = clientUser.Email;
      userInfo.FirstName = clientUser.FirstName;
      userInfo.LastName = clientUser.LastName;
      userInfo.Id = clientUser.Id;
      userInfo.ReceiveNotifications = clientUser.ReceiveNotifications;
      userInfo.JobTitle = clientUser.JobTitle;
      this.m_EApprovalUsers.Add(userInfo);
      return true;
    }

    public delegate void Validation(ArrayList validationErrors);
  }
}
