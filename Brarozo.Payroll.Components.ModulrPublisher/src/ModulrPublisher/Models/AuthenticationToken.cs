/*
 * Holds one shared token and HMAC pair for the whole process, read from the JSON fields "token"
 * and "hmac". Instance creates the shared object the first time it is read, UpdateToken copies a
 * newly fetched pair into it, and IsValid reports whether both values are non-empty.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using Brarozo.Payroll.Components.PublisherCore;

namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{

    public sealed class AuthenticationToken
    {
       
        private static AuthenticationToken instanceValue;

        private AuthenticationToken()
        {
        }

        public static AuthenticationToken Instance
        {
            get
            {
                // The object is created on first read with null Token and HMAC, so IsValid stays
                // false until UpdateToken has run.
                if (instanceValue == null)
                {
                    instanceValue = new AuthenticationToken();
                }
                return instanceValue;
            }
            set 
            { 
                instanceValue = Instance;
            }
        }

        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("hmac")]
        public string HMAC { get; set; }

        internal bool IsValid()
        {
            return !instanceValue.HMAC.IsNullOrEmpty() && !instanceValue.Token.IsNullOrEmpty();
        }

        /// <summary>
        /// Copies the values into the existing shared object instead of replacing it, so any
        /// reference already taken from Instance sees the new pair.
        /// </summary>
        internal void UpdateToken(AuthenticationToken token)
        {
            instanceValue.HMAC = token.HMAC;
            instanceValue.Token = token.Token;
        }
    }
}
