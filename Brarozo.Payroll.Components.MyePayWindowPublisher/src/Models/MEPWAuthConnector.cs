/*
 * Talks to the authentication service. It builds an HTTP Basic credential from the client id and
 * secret, and it exchanges a username and password for an AuthenticationToken through the OAuth2
 * password grant. Each request gets its own HTTP client built from the auth service URI, that
 * credential and the "Gb" language.
 */
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
  using Brarozo.Payroll.Components.PublisherCore;

  using JetBrains.Annotations;

  using System;
  using System.Collections.Generic;
  using System.Collections.Specialized;
  using System.Net;
  using System.Net.Http;
  using System.Text;

  public class MEPWAuthConnector
  {
    #region Constructors

    public MEPWAuthConnector([NotNull] Uri resourceUri, [NotNull] Uri authServiceUri,
                             [NotNull] string authServiceClientId, [NotNull] string authServiceClientSecret)
    {
      try
      {
        this.resourceUri = resourceUri;
        this.authServiceUri = authServiceUri;
        // Follows HTTP Basic form: base64 of "clientId:clientSecret" in UTF-8.
        this.AuthCredential = Convert.ToBase64String(new UTF8Encoding().GetBytes(authServiceClientId + ":" + authServiceClientSecret));
        this.userLanguage = new[] { "Gb" };
        MessageLogger?.Publish(Category.Debug, "New MEPWAuthConnector created.");
      }
      catch (Exception ex)
      {
        MessageLogger.Publish(Category.Error, ex.GetMessage());
        throw;
      }
    }

    #endregion

    #region Properties

    public MessageLogger MessageLogger { get; set; }

    public string AuthCredential { get; set; }

    /// <summary>
    /// Every access builds a new client, so changing AuthCredential affects later requests.
    /// </summary>
    private IHTTPClient HttpClient => new HTTPClient(authServiceUri, AuthCredential, userLanguage);

    private RestMethods Rest => new RestMethods();

    #endregion

    #region Service methods

    /// <summary>
    /// Uses a relative path resolved against the auth service URI through the client.
    /// </summary>
    internal HttpResponseMessage GetServiceStatus() => Rest.Get("api/Maintenance/ServerStatus", HttpClient, Scheme.Basic);

    #endregion

    internal AuthenticationToken GetAuthenticationToken([NotNull] string username, [NotNull] string password)
    {
      // A form body with grant_type "password", which the OAuth2 password grant expects.
      NameValueCollection nameValues = new NameValueCollection
      {
        { "grant_type", GrantType.password.ToString() },
        { "username", username },
        { "password", password }
      };

      // Joined by plain string concatenation, so any path on authServiceUri must end with a slash.
      var url = $"{this.authServiceUri}oauth2/token";
      var result = this.Rest.Post(url, nameValues.ToHttpContent(), HttpClient, Scheme.Basic);
      // Any status other than 200 is raised as HttpRequestException with the status and the
      // service's message. No token is returned in that case.
      if (result.StatusCode != HttpStatusCode.OK)
      {
        var ex = result.GetContent<OAuthExceptionMessage>();
        throw new HttpRequestException($"{result.StatusCode}: {ex.ExceptionMessage}");
      }

      // Building the token decodes the JWT, which can also throw if the token cannot be read.
      return (result.ExtractAuthenticationToken());
    }

    private readonly IEnumerable<string> userLanguage;
    private readonly Uri resourceUri;
    private readonly Uri authServiceUri;
  }
}
