/*
 * Supplies the token and HMAC for outgoing requests and keeps the last fetched token as a cache.
 * GetAccessToken and GetAccessTokenAndHMAC both call GetAuthenticationToken first, so callers
 * never fetch explicitly. InvalidateToken drops the cached reference, which makes the next call
 * ask the auth connector again.
 */
using System;
using System.Net.Http;

using Brarozo.Payroll.Components.PublisherCore;

namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    public class Authenticator
    {

        public MessageLogger MessageLogger { get; set; }

        /// <summary>
        /// The getter is private, so the credentials can be set from outside but are only read here
        /// to pass them to the connector.
        /// </summary>
        public string Username { private get; set; }

        public string Password { private get; set; }

        private ModulrAuthConnector AuthConnector { get; }

        private AuthenticationToken authenticationToken;

        public Authenticator(string username, string password, ModulrAuthConnector authConnector)
        {
            try
            {
                Username = username;
                Password = password;
                AuthConnector = authConnector;

                MessageLogger?.Publish(Category.Debug, "New Authenticator created.");
            }
            catch (Exception e)
            {
                MessageLogger?.Publish(Category.Error, e.GetMessage());
                throw;
            }
        }
        /// <summary>
        /// Returns false when nothing has been fetched yet; otherwise it defers to the token's
        /// check that Token and HMAC are both non-empty.
        /// </summary>
        public bool IsValid() => authenticationToken?.IsValid() ?? false;

        public string GetAccessToken()
        {
            GetAuthenticationToken();
            return authenticationToken.Token;
        }

        public Tuple<string, string> GetAccessTokenAndHMAC()
        {
            GetAuthenticationToken();

            return new Tuple<string, string>(authenticationToken.Token, authenticationToken.HMAC);
        }
        internal void InvalidateToken() => authenticationToken = null;

        private void GetAuthenticationToken()
        {
            // A null cache and an invalid token both compare unequal to true, so either case leads
            // to a fetch.
            if (authenticationToken?.IsValid() != true)
            {
                authenticationToken = AuthConnector.GetAuthenticationToken(Username, Password);
            }
        }
    }
}
