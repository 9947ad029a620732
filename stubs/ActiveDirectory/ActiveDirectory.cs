// Stand-in for Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory (the B2C sign-in
// library, not served). Only the members the remote entry module calls. Signs in the user named in
// the setting "SignInUser" (appSettings, else the environment) and issues an HS256 JWT signed with
// the setting "SignInKey", carrying
// the claims the module reads (oid, emails, name); the replacement server checks the same key.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory
{
    public enum PromptBehavior
    {
        Auto,
        Always
    }

    public class PlatformParameters
    {
        /// <summary>
        /// The owner window is dropped, unlike the library, which parents its sign-in dialog to it.
        /// </summary>
        public PlatformParameters(PromptBehavior promptBehavior, object ownerWindow)
        {
            PromptBehavior = promptBehavior;
        }

        public PromptBehavior PromptBehavior { get; }
    }

    public class UserIdentifier
    {
        public static readonly UserIdentifier AnyUser = new UserIdentifier();
    }

    public class UserInfo
    {
        public string Name { get; set; }
    }

    public class AuthenticationResult
    {
        public string Token { get; set; }
        public DateTimeOffset ExpiresOn { get; set; }
        public UserInfo UserInfo { get; set; }
    }

    public class AdalException : Exception
    {
        public AdalException(string errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public string ErrorCode { get; }
    }

    public class TokenCacheItem
    {
        public string[] Scope { get; set; }
        public string Policy { get; set; }
        public string Token { get; set; }
        public string Name { get; set; }
        public DateTimeOffset ExpiresOn { get; set; }
    }

    /// <summary>Keeps the issued tokens; a subclass persists them through Serialize/Deserialize and OnChanged.</summary>
    public class TokenCache
    {
        private List<TokenCacheItem> _items = new List<TokenCacheItem>();

        public IEnumerable<TokenCacheItem> ReadItems()
        {
            return _items.ToList();
        }

        public void Clear()
        {
            _items.Clear();
            OnChanged();
        }

        public byte[] Serialize()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(_items));
        }

        public void Deserialize(byte[] state)
        {
            _items = JsonConvert.DeserializeObject<List<TokenCacheItem>>(Encoding.UTF8.GetString(state)) ?? new List<TokenCacheItem>();
        }

        protected virtual void OnChanged()
        {
        }

        internal void Store(TokenCacheItem item)
        {
            _items.RemoveAll(i => i.Policy == item.Policy && i.Scope.SequenceEqual(item.Scope));
            _items.Add(item);
            OnChanged();
        }
    }

    public class AuthenticationContext
    {
        public AuthenticationContext(string authority, TokenCache tokenCache)
        {
            Authority = authority;
            TokenCache = tokenCache;
        }

        public string Authority { get; }

        public TokenCache TokenCache { get; }

        /// <summary>
        /// No dialog is ever shown, whatever the prompt behaviour; the user comes from settings,
        /// unlike the library, whose AcquireTokenAsync can show an interactive sign-in page for the
        /// policy.
        /// </summary>
        public Task<AuthenticationResult> AcquireTokenAsync(string[] scope, string[] additionalScope, string clientId, Uri redirectUri, PlatformParameters parameters, string policy, UserIdentifier userId)
        {
            var user = Setting("SignInUser");
            var key = Setting("SignInKey");
            if (string.IsNullOrWhiteSpace(user) || string.IsNullOrEmpty(key))
                throw new AdalException("authentication_canceled", "No user to sign in: set SignInUser and SignInKey.");

            var expires = DateTimeOffset.UtcNow.AddHours(1);
            var token = IssueToken(user.Trim(), key, clientId, policy, expires);
            TokenCache.Store(new TokenCacheItem { Scope = scope, Policy = policy, Token = token, Name = user.Trim(), ExpiresOn = expires });
            return Task.FromResult(new AuthenticationResult { Token = token, ExpiresOn = expires, UserInfo = new UserInfo { Name = user.Trim() } });
        }

        public Task<AuthenticationResult> AcquireTokenSilentAsync(string[] scope, string clientId, UserIdentifier userId, string policy)
        {
            // Only an unexpired cached token of the same policy that covers every asked scope is
            // returned, with no refresh, unlike the library, which can renew an expired token
            // silently.
            var item = TokenCache.ReadItems().FirstOrDefault(i => i.Policy == policy && scope.All(s => i.Scope.Contains(s)) && i.ExpiresOn > DateTimeOffset.UtcNow);
            if (item == null)
                throw new AdalException("failed_to_acquire_token_silently", "No valid token in the cache.");
            return Task.FromResult(new AuthenticationResult { Token = item.Token, ExpiresOn = item.ExpiresOn, UserInfo = new UserInfo { Name = item.Name } });
        }

        private static string Setting(string name)
        {
            return ConfigurationManager.AppSettings[name] ?? Environment.GetEnvironmentVariable(name);
        }

        private string IssueToken(string user, string key, string clientId, string policy, DateTimeOffset expires)
        {
            string oid;
            using (var md5 = MD5.Create())
                oid = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(user.ToLowerInvariant()))).ToString();
            var header = new { alg = "HS256", typ = "JWT" };
            var payload = new Dictionary<string, object>
            {
                { "iss", Authority }, { "aud", clientId }, { "tfp", policy }, { "oid", oid }, { "name", user },
                { "emails", user }, { "exp", expires.ToUnixTimeSeconds() }, { "nbf", DateTimeOffset.UtcNow.AddMinutes(-5).ToUnixTimeSeconds() }
            };
            var unsigned = Base64Url(JsonConvert.SerializeObject(header)) + "." + Base64Url(JsonConvert.SerializeObject(payload));
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
                return unsigned + "." + Base64Url(hmac.ComputeHash(Encoding.ASCII.GetBytes(unsigned)));
        }

        private static string Base64Url(string text)
        {
            return Base64Url(Encoding.UTF8.GetBytes(text));
        }

        private static string Base64Url(byte[] bytes)
        {
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }
    }
}
