/*
 * Calls the EVC API using, as its service credential, an access token from a separate
 * authentication connector. Each read of ServiceClientCredential may therefore trigger a token
 * request.
 */
using System;
using Brarozo.Payroll.Components.PublisherCore;
using Newtonsoft.Json;

namespace Brarozo.Payroll.Components.EVC.Models
{
    public class EVCConnector : Connector
    {
        private readonly EVCAuthConnector _authConnector;

        public EVCConnector(Uri baseUri, Uri authServiceUri, string authServiceClientId, string authServiceClientSecret)
        {
            BaseUri = baseUri;
            _authConnector = new EVCAuthConnector(authServiceUri, authServiceClientId, authServiceClientSecret);
        }

        /// <summary>
        /// JsonIgnore stops serialisation from reading this property, which would request a token.
        /// </summary>
        [JsonIgnore]
        public override string ServiceClientCredential => _authConnector.GetAccessToken();

        public Response GetEmployers()
        {
            return Get("employers");
        }
    }
}
