/*
 * Caches one access token for a username and password pair. It asks MEPWAuthConnector for a new
 * token only when there is no token or the cached one has expired. InvalidateToken drops the
 * cache, so the next GetAccessToken call authenticates again.
 */
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
  using Brarozo.Payroll.Components.PublisherCore;

  using JetBrains.Annotations;

  using System;

  public class Authenticator
  {
    private AuthenticationToken authenticationToken;

    /// <summary>
    /// Keeps the credentials and connector but does not authenticate until GetAccessToken is first
    /// called.
    /// </summary>
    public Authenticator([NotNull] string username, [NotNull] string password, [NotNull] MEPWAuthConnector authConnector)
    {
      try
      {
        Username = username;
        Password = password;
        AuthConnector = authConnector;
        MessageLogger?.Publish(Category.Debug, "New Authenticator created.");
      }
      catch (Exception ex)
      {
        MessageLogger?.Publish(Category.Error, ex.GetMessage());
        throw;
      }
    }

    public MessageLogger MessageLogger { get; set; }

    /// <summary>
    /// The credentials are write-only to outside code and are read only when a new token is
    /// requested.
    /// </summary>
    public string Username { private get; set; }

    public string Password { private get; set; }

    private MEPWAuthConnector AuthConnector { get; }

    public bool IsValid() => authenticationToken?.IsValid() ?? false;

    public string GetAccessToken()
    {
      // Fetches a token when none is cached or IsValid is false, which includes the 10 seconds
      // before JWT expiry. Failures from the connector propagate to the caller.
      if (authenticationToken?.IsValid() != true) { authenticationToken = AuthConnector.GetAuthenticationToken(Username, Password); }
      return authenticationToken.AccessToken;
    }

    /// <summary>
    /// Forces a fresh token on the next request, for example after the server rejects the current
    /// one.
    /// </summary>
    internal void InvalidateToken() => authenticationToken = null;
  }
}
