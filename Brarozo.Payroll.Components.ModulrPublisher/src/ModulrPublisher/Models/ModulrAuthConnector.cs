/*
 * Gets the shared authentication token from the auth service. The constructor builds a Basic
 * credential from the client id and secret, and each HTTP client created by the property carries
 * it. GetAuthenticationToken reuses the shared AuthenticationToken when it is valid and was
 * fetched for the same username and password, which it checks against a stored hash. Otherwise it
 * posts the username and password as client_id and client_secret JSON, throws on any status other
 * than 200, copies the returned pair into the shared instance and records the new hash.
 */
using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;

using Brarozo.Payroll.Components.PublisherCore;


namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    public class ModulrAuthConnector
    {

        public string AuthCredential { get; set; }

        public MessageLogger MessageLogger { get; set; }

        private readonly IEnumerable<string> userLanguage;
        private readonly Uri authServiceUri;
        /// <summary>
        /// It is static like the shared token, so the check compares against the credentials of the
        /// last fetch made by any connector instance.
        /// </summary>
        private static string tokenCredentialHash;

        /// <summary>
        /// A new REST helper is created on each access, and the HTTP client below is also built
        /// anew each time.
        /// </summary>
        private RestMethods Rest => new RestMethods();

        private IHTTPClient HttpClient => new HTTPClient(authServiceUri, AuthCredential, userLanguage);

        public ModulrAuthConnector(Uri authServiceUri, string authServiceClientId, string authServiceClientSecret)
        {
            try
            {
                this.authServiceUri = authServiceUri;
                // The id and secret are joined with a colon and Base64-encoded. For example, id
                // "a" and secret "b" become "a:b", which encodes to "YTpi".
                AuthCredential = Convert.ToBase64String(new UTF8Encoding().GetBytes(authServiceClientId + ":" + authServiceClientSecret));

                userLanguage = new[] { "Gb" };

                MessageLogger?.Publish(Category.Debug, "New MEPWAuthConnector created.");
            }
            catch (Exception e)
            {
                MessageLogger.Publish(Category.Error, e.GetMessage());
                throw;
            }
        }

        internal AuthenticationToken GetAuthenticationToken(string username, string password)
        {
            //return a valid token if it exists.
            if (AuthenticationToken.Instance.IsValid() && tokenCredentialHash == HashCredentials(username, password))
            {
                return AuthenticationToken.Instance;
            }

            var _ = new HttpClient();

            var credentials = new
            {
                client_id = username,
                client_secret = password
            };

            var response = Rest.Post(authServiceUri.ToString(), JsonConvert.SerializeObject(credentials).ToHttpContent(), HttpClient, Scheme.Basic);

            if (response.StatusCode != HttpStatusCode.OK)
            {
                // Any status other than 200 counts as a failure, including other 2xx codes.
                throw new ModulrHttpRequestException(response.StatusCode, response.ReasonPhrase);
            }
            
            AuthenticationToken.Instance.UpdateToken(Extensions.ExtractAuthenticationToken(response));
            // The hash is recorded only after the token has been stored, so a failed request
            // leaves the previous hash unchanged.
            tokenCredentialHash = HashCredentials(username, password);
            return AuthenticationToken.Instance;
        }

        private static string HashCredentials(string username, string password)
        {
            using (var sha = SHA256.Create())
            {
                // Putting the username length first makes different splits of the same text hash
                // differently. User "a:b" with password "c" hashes "3:a:b:c", while user "a" with
                // password "b:c" hashes "1:a:b:c". A null username counts as length 0.
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes((username ?? "").Length + ":" + username + ":" + password)));
            }
        }
    }
}
