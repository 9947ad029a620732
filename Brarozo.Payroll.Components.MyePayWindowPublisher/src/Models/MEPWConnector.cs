/*
 * Opens an authenticated session to the service in its constructor. It checks server status,
 * activates the payroll to obtain system-account credentials, switches the authenticator to those
 * credentials and stores the resulting access token as ServiceClientCredential. Every request
 * helper builds a fresh RestMethods and a fresh HTTPClient carrying a newly requested access
 * token. Any failure during construction is logged, when a logger exists, and rethrown, so no
 * partly built connector is returned.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web;
using Brarozo.Payroll.Components.PublisherCore;
using Brarozo.Payroll.Components.MyePayWindowPublisher.Models.Properties;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    public class MEPWConnector : Connector 
    {
        private readonly string username;
        private readonly string password;
        public MEPWConnector(string username, string password, Uri resourceUri, Uri authServiceUri, string authServiceClientId, string authServiceClientSecret)
        {
            try
            {
                this.username = username;
                this.password = password;
                
                this.BaseUri = resourceUri;
                // The supplied username and password are used first, for the status check and the
                // activation call.
                var authenticatorConnector = new MEPWAuthConnector(resourceUri, authServiceUri, authServiceClientId, authServiceClientSecret);
                Authenticator = new Authenticator(this.username, this.password, authenticatorConnector);
                
                //API STATUS/HANDSHAKE CHECK
                var result = GetServiceStatus();
                // Any status other than 200 aborts construction with an HttpException carrying the
                // numeric code.
                if (result.StatusCode != HttpStatusCode.OK)
                {
                    throw new HttpException((int)result.StatusCode,
                        string.Format("IDPConnector error: {0} - {1}", (int)result.StatusCode, result.StatusCode));
                }

                //HANDSHAKE / OK TO CONNECT / VALIDATE
                var systemCredentials = RegisterForService();
                // From here on, the authenticator logs in as the system account returned by
                // activation rather than as the supplied user.
                Authenticator.Username = systemCredentials.UsernameSystemAccount;
                Authenticator.Password = systemCredentials.PasswordSystemAccount;

                ServiceClientCredential = Authenticator.GetAccessToken();
                MessageLogger?.Publish(Category.Debug, "New MEPWConnector created.");
            }
            catch (Exception ex)
            {
                MessageLogger?.Publish(Category.Error, ex.GetMessage());
                throw;
            }
        }

        protected internal virtual Authenticator Authenticator { get; }

        protected override RestMethods Rest => new RestMethods();

        /// <summary>
        /// Evaluated on each access, so every call asks the authenticator for an access token.
        /// </summary>
        private IHTTPClient HttpClient => new HTTPClient(BaseUri, Authenticator.GetAccessToken());


        internal HttpResponseMessage GetServiceStatus()
        {            
            return Rest.Get("api/Maintenance/ServerStatus", HttpClient, Scheme.Basic);            
        }

        internal void ValidateUser(string bureauUsername, string bureauPassword)
        {                        
        }
    
        protected internal Credentials RegisterForService()
        {
            var data = GetSystemCredentials();
            // The password arrives encrypted and is decrypted with the configured key. The cached
            // token is then invalidated, since it came from the original login, before the
            // constructor swaps in the system credentials and requests a new token.
            data.PasswordSystemAccount = data.PasswordSystemAccount.DecryptString(Settings.Default.EncryptionKey);
            Authenticator.InvalidateToken();
            return data;
        }

        private Credentials GetSystemCredentials()
        {                        
            var result = Rest.Patch("api/Payroll/Activate", null, HttpClient, Scheme.Bearer);
            if (result.StatusCode != HttpStatusCode.OK)
            {
                OAuthExceptionMessage exceptionMessage = result.GetContent<OAuthExceptionMessage>();
                throw new HttpRequestException(string.Format("IDPConnector error: {0} - {1}, {2}", result.StatusCode,
                    result.StatusCode, exceptionMessage?.ExceptionMessage));
            }
            return result.GetContent<Credentials>();
        }
    }
}
