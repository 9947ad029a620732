/*
 * Authenticates the current Windows user against an Azure AD B2C authority and sends authenticated
 * DELETE, POST, PUT and GET requests to the payroll service. Settings come from an encrypted JSON
 * file, and tokens are kept in a per-user file cache. On the first attempt, each request method
 * acquires a token, records the user's email claim in the configuration, rebuilds the shared
 * client's default headers and fills the object-id placeholder in the path. It then re-registers a
 * process-wide certificate callback before sending. Refused connections are retried once by
 * recursing with a higher retry count. Token acquisition also checks that the signed-in account
 * matches any user set through SetLoggedInUser.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Claims;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Threading.Tasks;
using Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory;
using RemoteEntryWebModels;

namespace RemoteEntryPayrollModule
{
    public class AuthContext
    {
        /// <summary>
        /// Authentication context bound to the configured authority and the per-user token cache
        /// file. It is created in SetupAuthContext and read by the token and sign-out methods.
        /// </summary>
        private AuthenticationContext _authContext;

        /// <summary>
        /// Most recent token result. AquireToken hands it back unchanged while ExpiresOn is still
        /// in the future, and SignOut sets it to null.
        /// </summary>
        private AuthenticationResult _authResult;

        /// <summary>
        /// Set to false at the start of each token acquisition and to true only when a new result
        /// passes the user check.
        /// </summary>
        private bool _isAuthenticated;

        /// <summary>
        /// When non-empty, any token acquired must belong to this user; the comparison trims both
        /// names and ignores case.
        /// </summary>
        private string _loggedInUser;

        /// <summary>
        /// WinINet call used by ClearCookies to end the browser session that the sign-in window
        /// shares.
        /// </summary>
        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);

        /// <summary>
        /// Decrypted settings. They must be loaded before SetupAuthContext, because that method
        /// reads Authority.
        /// </summary>
        private AzureB2CSettings AzureSettings { get; set; } = null!;

        /// <summary>
        /// Copied from the passed configuration at the start of every request, so the most recent
        /// call decides how the callback behaves.
        /// </summary>
        private bool IgnoreCertificateErrors { get; set; }

        /// <summary>
        /// One client is shared by all requests from this instance. Its default headers are rebuilt
        /// on each first attempt, so the latest call's token and product values apply to every
        /// later send.
        /// </summary>
        private HttpClient _httpClient = new HttpClient();

        /// <summary>
        /// The order matters: the settings must exist before the context can be built from their
        /// authority.
        /// </summary>
        public AuthContext(string configLocation, string key)
        {
            LoadConfig(configLocation, key);
            SetupAuthContext();
        }

        /// <summary>
        /// Reads the whole file as encrypted text and decrypts it with the given key. It then
        /// deserializes the JSON into AzureB2CSettings, and any failure is rethrown to the
        /// constructor.
        /// </summary>
        private void LoadConfig(string fileName, string encryptionKey)
        {
            try
            {
                var jsonSecure = File.ReadAllText(fileName);
                var json = Utils.Decrypt(jsonSecure, encryptionKey);
                AzureSettings = Newtonsoft.Json.JsonConvert.DeserializeObject<AzureB2CSettings>(json)!;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Validation callback registered on ServicePointManager. When certificate errors are
        /// ignored, it accepts only when the platform reported no policy errors. Otherwise it
        /// accepts only a certificate with the configured subject whose chain contains a trusted CA
        /// thumbprint, and it throws an RPEException for anything else.
        /// </summary>
        private bool ServerCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (IgnoreCertificateErrors)
            {
                return sslPolicyErrors == SslPolicyErrors.None;
            }

            var matchedThumbprint = false;
            // Holds the thumbprint of every element in the built chain, from the leaf up to the
            // root. It is used both for the match and for the error text.
            var chainThumbprints = new List<string>();

            var enumerator = chain.ChainElements.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var element = enumerator.Current;
                chainThumbprints.Add(element.Certificate.Thumbprint);
            }

            // The subject must equal the configured value apart from case. For any other subject,
            // matchedThumbprint stays false and the certificate is rejected below.
            if (certificate.Subject.Equals(AzureSettings.ServerCertificateSubject, StringComparison.InvariantCultureIgnoreCase))
            {
                // A single shared thumbprint is enough. For example, a chain with thumbprints A, B
                // and C passes when the trusted list contains C.
                matchedThumbprint = AzureSettings.TrustedCAThumbprints.Intersect(chainThumbprints, StringComparer.InvariantCultureIgnoreCase).Any();
            }

            if (!matchedThumbprint)
            {
                var extraInformation = string.Format("Subject: {0}, Chain: {1}", certificate.Subject, string.Join(", ", chainThumbprints));
                // Throwing here, rather than returning false, carries the subject and chain
                // details to the caller. The request catch blocks rethrow an RPEException found as
                // the innermost exception.
                throw new RPEException(new RemoteEntryMessage(LogType.Error, "Invalid certificate detected.", extraInformation));
            }

            return true;
        }

        private void SetupAuthContext()
        {
            var user = WindowsIdentity.GetCurrent().Name;
            _authContext = new AuthenticationContext(AzureSettings.Authority, new FileCache(@".\" + user.Replace(@"\", "") + "TokenCache.dat"));
        }

        /// <summary>
        /// Called at the start of token acquisition, so requests made while getting a token do not
        /// run through this class's callback.
        /// </summary>
        private void UnsubscribeCertificateCallback()
        {
            ServicePointManager.ServerCertificateValidationCallback -= ServerCertificateValidationCallback;
        }

        private void SubscribeCertificateCallback()
        {
            // Registers only when a server subject is configured, when no other callback is
            // already set process-wide, and when errors are not being ignored. Because the check
            // is for null, the handler is never added twice.
            if (!string.IsNullOrWhiteSpace(AzureSettings.ServerCertificateSubject) && ServicePointManager.ServerCertificateValidationCallback == null && !IgnoreCertificateErrors)
            {
                ServicePointManager.ServerCertificateValidationCallback += ServerCertificateValidationCallback;
            }
        }

        /// <summary>
        /// The retry count is internal and callers leave it at 0. The first attempt does token and
        /// header setup. On a refused connection, the method calls itself with 1, which reuses the
        /// headers and the already-substituted path. A second refusal reaches 2 and throws.
        /// </summary>
        public async Task<HttpResponseMessage> DeleteAsync(string service, Configuration config, int retryCount = 0)
        {
            try
            {
                IgnoreCertificateErrors = config.IgnoreCertificateErrors;

                //prevent infinite loop on exceptions or inifinte recursions
                if (retryCount >= 2)
                {
                    throw new Exception("Failed to connect to requested resource and retry count exceeded.");
                }

                //first time request token not recursion
                if (retryCount == 0)
                {
                    // If this shows a sign-in prompt and the user cancels, the exception leaves
                    // through the catch blocks unchanged.
                    _authResult = await AquireToken();
                    // These ServicePointManager settings are process-wide. They turn off the
                    // Expect: 100-continue handshake, raise the per-host connection limit to 100,
                    // and let the default proxy authenticate with the current Windows credentials.
                    ServicePointManager.Expect100Continue = false;
                    ServicePointManager.DefaultConnectionLimit = 100;
                    WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;

                    //save last payroll account used sent from authentication providert.
                    config.LastPayrollAccountUsed = await GetUserEmail();

                    // Clearing first stops the product headers from being added twice across
                    // calls, because Add appends rather than replaces.
                    _httpClient.DefaultRequestHeaders.Clear();
                    _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _authResult.Token);

                    _httpClient.DefaultRequestHeaders.Add("Brarozo-Product", config.ProductName);
                    _httpClient.DefaultRequestHeaders.Add("Brarozo-ProductVersion", config.ProductVersion);

                    // The token must already be acquired, since the object id comes from its oid
                    // claim.
                    service = ReplaceServiceUrlObjectIdFromToken(service, _authResult.Token);
                }
                // Registered again on every attempt, because AquireToken removes the callback each
                // time it runs.
                SubscribeCertificateCallback();

                // The service path is appended directly to ServiceUrl with no separator added, so
                // one of the two must supply the slash.
                return await _httpClient!.DeleteAsync(config.ServiceUrl + Utils.EncodeQueryParams(service));
            }
            catch (HttpRequestException ex)
            {
                //inner exception may be a socket exception
                var innerException = ex.InnerException!;

                // The socket error can be nested several layers deep, so the loop walks down to
                // the innermost exception.
                while (innerException.InnerException != null)
                {
                    innerException = innerException.InnerException;
                }

                if (innerException != null && innerException is SocketException && ((SocketException)innerException).SocketErrorCode == SocketError.ConnectionRefused)
                {
                    // The pre-increment passes the raised count, so the retry skips token setup
                    // and sends again at most once.
                    return await DeleteAsync(service, config, ++retryCount);
                }
                if (innerException is RPEException)
                {
                    throw (RPEException)innerException;
                }
                // Any other HTTP failure is rethrown with its original stack.
                throw;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Follows the same flow as DeleteAsync, including its token setup, header rebuild and
        /// single retry on a refused connection. It differs only in sending stringContent as the
        /// body.
        /// </summary>
        public async Task<HttpResponseMessage> PostAsync(string service, HttpContent stringContent, Configuration config, int retryCount = 0)
        {
            try
            {
                IgnoreCertificateErrors = config.IgnoreCertificateErrors;

                //prevent infinite loop on exceptions or inifinte recursions
                if (retryCount >= 2)
                {
                    throw new Exception("Failed to connect to requested resource and retry count exceeded.");
                }

                //first time request token not recursion
                if (retryCount == 0)
                {
                    // Here the process-wide connection settings are applied before the token is
                    // acquired. DeleteAsync applies them afterwards.
                    ServicePointManager.Expect100Continue = false;
                    ServicePointManager.DefaultConnectionLimit = 100;
                    WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;

                    _authResult = await AquireToken();
                    //save last payroll account used sent from authentication providert.
                    config.LastPayrollAccountUsed = await GetUserEmail();

                    _httpClient.DefaultRequestHeaders.Clear();
                    _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _authResult.Token);

                    _httpClient.DefaultRequestHeaders.Add("Brarozo-Product", config.ProductName);
                    _httpClient.DefaultRequestHeaders.Add("Brarozo-ProductVersion", config.ProductVersion);
                    service = ReplaceServiceUrlObjectIdFromToken(service, _authResult.Token);
                }
                SubscribeCertificateCallback();

                return await _httpClient!.PostAsync(config.ServiceUrl + Utils.EncodeQueryParams(service), stringContent);
            }
            catch (HttpRequestException ex)
            {
                var innerException = ex.InnerException!;

                while (innerException.InnerException != null)
                {
                    innerException = innerException.InnerException;
                }

                if (innerException != null && innerException is SocketException && ((SocketException)innerException).SocketErrorCode == SocketError.ConnectionRefused)
                {
                    // The same content object is sent again on the retry.
                    return await PostAsync(service, stringContent, config, ++retryCount);
                }
                if (innerException is RPEException)
                {
                    throw (RPEException)innerException;
                }
                throw;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Once this is set, AquireToken and AquireTokenSilently reject tokens issued to a
        /// different account.
        /// </summary>
        internal void SetLoggedInUser(string username)
        {
            _loggedInUser = username;
        }

        /// <summary>
        /// Follows the same flow as PostAsync, but sends a PUT. The retry limit is the same: a
        /// second refused connection ends in the retry-count exception.
        /// </summary>
        public async Task<HttpResponseMessage> PutAsync(string service, HttpContent stringContent, Configuration config, int retryCount = 0)
        {
            try
            {
                IgnoreCertificateErrors = config.IgnoreCertificateErrors;

                //prevent infinite loop on exceptions or inifinte recursions
                if (retryCount >= 2)
                {
                    throw new Exception("Failed to connect to requested resource and retry count exceeded.");
                }

                //first time request token not recursion
                if (retryCount == 0)
                {
                    ServicePointManager.Expect100Continue = false;
                    ServicePointManager.DefaultConnectionLimit = 100;
                    WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;

                    _authResult = await AquireToken();
                    //save last payroll account used sent from authentication providert.
                    config.LastPayrollAccountUsed = await GetUserEmail();

                    _httpClient.DefaultRequestHeaders.Clear();
                    _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _authResult.Token);

                    _httpClient.DefaultRequestHeaders.Add("Brarozo-Product", config.ProductName);
                    _httpClient.DefaultRequestHeaders.Add("Brarozo-ProductVersion", config.ProductVersion);
                    service = ReplaceServiceUrlObjectIdFromToken(service, _authResult.Token);
                }
                SubscribeCertificateCallback();

                return await _httpClient!.PutAsync(config.ServiceUrl + Utils.EncodeQueryParams(service), stringContent);
            }
            catch (HttpRequestException ex)
            {
                var innerException = ex.InnerException!;

                while (innerException.InnerException != null)
                {
                    innerException = innerException.InnerException;
                }

                if (innerException != null && innerException is SocketException && ((SocketException)innerException).SocketErrorCode == SocketError.ConnectionRefused)
                {
                    return await PutAsync(service, stringContent, config, ++retryCount);
                }
                if (innerException is RPEException)
                {
                    throw (RPEException)innerException;
                }
                throw;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Goes through AquireToken, so it may show a sign-in prompt when no valid result is held.
        /// If the oid claim is missing, the non-null assertion throws a NullReferenceException.
        /// </summary>
        public async Task<string> GetUserObjectID()
        {
            try
            {
                _authResult = await AquireToken();
                var handler = new JwtSecurityToken(_authResult.Token);
                var oid = handler.Claims.FirstOrDefault(m => m.Type == "oid");
                return oid!.Value;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Works only from the token cache, with no network or prompt. It returns null when no
        /// matching cache item exists and reads the emails claim from the cached token.
        /// </summary>
        public string? GetOfflineUserEmail()
        {
            try
            {
                JwtSecurityToken handler = null!;
                // Returns the first cache item whose scope contains the client id and that has a
                // policy set.
                var offlineToken = AquireOfflineToken();

                if (offlineToken != null)
                {
                    handler = new JwtSecurityToken(offlineToken);
                }
                else
                {
                    return null;
                }

                var email = handler.Claims.FirstOrDefault(m => m.Type == "emails");
                return email!.Value;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// With offlineOnly set, or when Internet.Connected reports no connection, the email comes
        /// from the cached token and is null if there is none. Otherwise AquireToken supplies the
        /// token. AquireToken calls this method with true, which keeps the two from recursing into
        /// each other.
        /// </summary>
        public async Task<string> GetUserEmail(bool offlineOnly = false)
        {
            try
            {
                JwtSecurityToken handler = null!;
                if (offlineOnly || !Internet.Connected())
                {
                    var offlineToken = AquireOfflineToken();

                    if (offlineToken != null)
                    {
                        handler = new JwtSecurityToken(offlineToken);
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    _authResult = await AquireToken();
                    handler = new JwtSecurityToken(_authResult.Token);
                }

                // Uses the first emails claim. If the token has none, the non-null assertion
                // throws a NullReferenceException.
                var email = handler.Claims.FirstOrDefault(m => m.Type == "emails");
                return email!.Value;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Replaces every {userid} in the path with the token's oid claim. For example,
        /// employees/{userid}/pay becomes employees/&lt;oid&gt;/pay.
        /// </summary>
        private string ReplaceServiceUrlObjectIdFromToken(string serviceUrl, string token)
        {
            var handler = new JwtSecurityToken(token);
            var oid = handler.Claims.FirstOrDefault(m => m.Type == "oid");
            return serviceUrl.Replace("{userid}", oid!.Value);
        }

        /// <summary>
        /// Follows the same flow as DeleteAsync. Here the path substitution happens before the
        /// headers are rebuilt, and the order of those two steps does not change the result.
        /// </summary>
        public async Task<HttpResponseMessage> GetAsync(string service, Configuration config, int retryCount = 0)
        {
            try
            {
                IgnoreCertificateErrors = config.IgnoreCertificateErrors;

                //prevent infinite loop on exceptions or inifinte recursions
                if (retryCount >= 2)
                {
                    throw new Exception("Failed to connect to requested resource and retry count exceeded.");
                }

                //first time request token not recursion
                if (retryCount == 0)
                {
                    ServicePointManager.Expect100Continue = false;
                    ServicePointManager.DefaultConnectionLimit = 100;
                    WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;

                    _authResult = await AquireToken();
                    //save last payroll account used sent from authentication providert.
                    config.LastPayrollAccountUsed = await GetUserEmail();

                    service = ReplaceServiceUrlObjectIdFromToken(service, _authResult.Token);
                    _httpClient.DefaultRequestHeaders.Clear();
                    _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _authResult.Token);
                    _httpClient.DefaultRequestHeaders.Add("Brarozo-Product", config.ProductName);
                    _httpClient.DefaultRequestHeaders.Add("Brarozo-ProductVersion", config.ProductVersion);
                }

                SubscribeCertificateCallback();

                return await _httpClient!.GetAsync(config.ServiceUrl + Utils.EncodeQueryParams(service));
            }
            catch (HttpRequestException ex)
            {
                var innerException = ex.InnerException!;

                while (innerException.InnerException != null)
                {
                    innerException = innerException.InnerException;
                }

                if (innerException != null && innerException is SocketException && ((SocketException)innerException).SocketErrorCode == SocketError.ConnectionRefused)
                {
                    return await GetAsync(service, config, ++retryCount);
                }
                if (innerException is RPEException)
                {
                    throw (RPEException)innerException;
                }
                throw;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// A soft sign-out drops only the in-memory result, so the next acquisition can still be
        /// served from the cache file. A full sign-out also empties the token cache and ends the
        /// browser session.
        /// </summary>
        public void SignOut(bool softSignOutOnly = false)
        {
            _authResult = null!;
            if (!softSignOutOnly)
            {
                _authContext.TokenCache.Clear();

                ClearCookies();
            }
        }

        private void ClearCookies()
        {
            // Ending the WinINet session discards the session cookies that the embedded sign-in
            // page may use to sign in again automatically.
            const int INTERNET_OPTION_END_BROWSER_SESSION = 42;
            InternetSetOption(IntPtr.Zero, INTERNET_OPTION_END_BROWSER_SESSION, IntPtr.Zero, 0);
        }

        /// <summary>
        /// Uses the same test as AquireOfflineToken: some cache item's scope includes the client id
        /// and it has a non-empty policy.
        /// </summary>
        public bool ActiveDirectoryRefreshTokenExists()
        {
            return _authContext.TokenCache.ReadItems().Where(i => i.Scope.Contains(AzureSettings.ClientId) && !string.IsNullOrEmpty(i.Policy)).FirstOrDefault() != null;
        }

        private string? AquireOfflineToken()
        {
            string? offlineToken = null;
            // When several items match, only the first one returned by the cache is used.
            var refreshToken = _authContext.TokenCache.ReadItems().Where(i => i.Scope.Contains(AzureSettings.ClientId) && !string.IsNullOrEmpty(i.Policy)).FirstOrDefault();
            if (refreshToken != null)
            {
                offlineToken = refreshToken.Token;
            }

            return offlineToken;
        }

        /// <summary>
        /// An unexpired held result is returned as it is. Whenever any result is held, even an
        /// expired one, a forced sign-in request is dropped. A known user whose cached email
        /// differs forces the prompt back on. After acquisition, the account name must match that
        /// user.
        /// </summary>
        public async Task<AuthenticationResult> AquireToken(bool alwaysRequestSignIn = false)
        {
            try
            {
                _isAuthenticated = false;
                // Removed before acquisition so the callback's subject and thumbprint rules do not
                // apply to the sign-in requests. The request methods add it back afterwards.
                UnsubscribeCertificateCallback();

                if (_authResult != null)
                {
                    alwaysRequestSignIn = false;
                    if (_authResult.ExpiresOn > DateTimeOffset.UtcNow)
                    {
                        return _authResult;
                    }
                }

                if (!string.IsNullOrEmpty(_loggedInUser))
                {
                    // Passing true reads only the cache. This avoids calling back into this method
                    // and avoids any network access.
                    var email = await GetUserEmail(true);
                    // For example, if the logged-in user is A@x but the cache holds B@x, the next
                    // call uses PromptBehavior.Always so the user can sign in as A@x.
                    if (!string.IsNullOrWhiteSpace(email) && _loggedInUser.Trim().ToUpper() != email.Trim().ToUpper())
                    {
                        //user attempted to authenticate as a different user while there was an active authentication refresh token.  Present login to force user to log in as the correct user
                        alwaysRequestSignIn = true;
                    }
                }
                // With PromptBehavior.Auto, the library can answer from the cache without showing
                // UI, while Always shows the sign-in window every time.
                var authResult = await _authContext.AcquireTokenAsync(new[] { AzureSettings.ClientId }, null!, AzureSettings.ClientId, AzureSettings.RedirectUri, new PlatformParameters(alwaysRequestSignIn ? PromptBehavior.Always : PromptBehavior.Auto, null), AzureSettings.SignInPolicyId, UserIdentifier.AnyUser);

                // The names are compared after trimming and upper-casing, so the comparison
                // ignores case. An empty name from the result skips the check.
                if (!string.IsNullOrEmpty(_loggedInUser) && authResult != null && !string.IsNullOrWhiteSpace(authResult.UserInfo.Name) && _loggedInUser.Trim().ToUpper() != authResult.UserInfo.Name.Trim().ToUpper())
                {
                    //user attempted to authenticate as a different user. Tell user to log back in as the approved user.
                    throw new RPEException(new RemoteEntryMessage(LogType.Information, "You may have attempted to log in as a different user that is currently running the application."));
                }

                _isAuthenticated = true;
                return authResult;
            }
            catch
            {
                throw;
            }
        }

        public bool IsAuthenticated { get { return _isAuthenticated; } }

        /// <summary>
        /// Has the same structure as AquireToken but calls AcquireTokenSilentAsync, so it never
        /// shows the sign-in window. It also enforces the same account-name check.
        /// </summary>
        public async Task<AuthenticationResult> AquireTokenSilently(bool alwaysRequestSignIn = false)
        {
            try
            {
                _isAuthenticated = false;
                UnsubscribeCertificateCallback();

                if (_authResult != null)
                {
                    alwaysRequestSignIn = false;
                    if (_authResult.ExpiresOn > DateTimeOffset.UtcNow)
                    {
                        return _authResult;
                    }
                }

                if (!string.IsNullOrEmpty(_loggedInUser))
                {
                    var email = await GetUserEmail(true);
                    if (!string.IsNullOrWhiteSpace(email) && _loggedInUser.Trim().ToUpper() != email.Trim().ToUpper())
                    {
                        //user attempted to authenticate as a different user while there was an active authentication refresh token.  Present login to force user to log in as the correct user
                        alwaysRequestSignIn = true;
                    }
                }
                // This call receives neither a prompt behavior nor a redirect URI, so the
                // alwaysRequestSignIn value worked out above is not passed on here.
                var authResult = await _authContext.AcquireTokenSilentAsync(new[] { AzureSettings.ClientId }, AzureSettings.ClientId, UserIdentifier.AnyUser, AzureSettings.SignInPolicyId);

                if (!string.IsNullOrEmpty(_loggedInUser) && authResult != null && !string.IsNullOrWhiteSpace(authResult.UserInfo.Name) && _loggedInUser.Trim().ToUpper() != authResult.UserInfo.Name.Trim().ToUpper())
                {
                    //user attempted to authenticate as a different user. Tell user to log back in as the approved user.
                    throw new RPEException(new RemoteEntryMessage(LogType.Information, "You may have attempted to log in as a different user that is currently running the application."));
                }

                _isAuthenticated = true;
                return authResult;
            }
            catch
            {
                throw;
            }
        }
    }
}
