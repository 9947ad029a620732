/*
 * Gets OAuth2 client-credentials access tokens from the authentication service and caches the last
 * one. GetAccessToken goes through GetAuthenticationToken, which requests a new token via
 * GetNewAuthenticationToken only when the cached one is missing or no longer valid. Validity comes
 * from EVCAuthenticationToken, which sets the expiry ten seconds before expires_in runs out.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Net.Http;
using System.Text;
using Brarozo.Payroll.Components.PublisherCore;

namespace Brarozo.Payroll.Components.EVC.Models
{
    public class EVCAuthConnector : Connector
    {
        private EVCAuthenticationToken _authenticationToken;

        public EVCAuthConnector(Uri baseUri, string clientId, string clientSecret)
        {
            BaseUri = baseUri;
            // The Basic credential is base64 of the UTF-8 text "clientId:clientSecret"; for
            // example, "a" and "b" give "YTpi".
            ServiceClientCredential = Convert.ToBase64String((new UTF8Encoding()).GetBytes(clientId + ":" + clientSecret));
            UserLanguages = new[] { "Gb" };
        }

        public string GetAccessToken()
        {
            return (GetAuthenticationToken()).AccessToken;
        }

        private EVCAuthenticationToken GetAuthenticationToken()
        {
            // `!= true` also catches a null token, so the first call always fetches one.
            if (_authenticationToken?.IsValid() != true)
            {
                _authenticationToken = GetNewAuthenticationToken();
            }
            return _authenticationToken;
        }

        private EVCAuthenticationToken GetNewAuthenticationToken()
        {
            HttpResponseMessage response = Rest.Post(
                $"{BaseUri}oauth2/v1/token",
                new NameValueCollection {{"grant_type", "client_credentials"}}.ToHttpContent(),
                HttpClient,
                Scheme.Basic);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                return response.GetContent<EVCAuthenticationToken>();
            }
            // On any non-OK status, the error body becomes an HttpRequestException and nothing is
            // cached.
            var result = response.GetContent<EVCOAuthExceptionMessage>();
            throw new HttpRequestException($"{response.StatusCode}: {result.ExceptionMessage}");
        }
    }
}
