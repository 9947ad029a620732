using System;
using Newtonsoft.Json;

namespace Brarozo.Payroll.Components.EVC.Models
{
    public class EVCAuthenticationToken
    {
        private long expiresIn;

        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        /// <summary>
        /// The number of seconds to wait before the authentication token expires.
        /// </summary>
        [JsonProperty("expires_in")]
        public long ExpiresIn
        {
            get { return expiresIn; }
            set
            {
                expiresIn = value;
                // Expiry is fixed when expires_in is deserialized, 10 seconds early. For example,
                // 3600 gives a token valid for 3590 seconds after parsing. If the field is absent,
                // ExpiresDate stays at its default and IsValid is always false.
                ExpiresDate = DateTime.UtcNow.AddSeconds(expiresIn - 10);
            }
        }

        /// <summary>
        /// The expiry date for the authentication token.
        /// </summary>
        [JsonIgnore]
        public DateTime ExpiresDate { get; private set; }

        [JsonProperty("scope")]
        public string Scope { get; set; }

        [JsonProperty("tokenType")]
        public string TokenType { get; set; }

        internal bool IsValid()
        {
            // Compared in UTC to match how ExpiresDate is computed.
            return DateTime.UtcNow < ExpiresDate;
        }
    }
}
