/*
 * Creates payroll or remote user accounts and resends passwords through a REST service reached via
 * the shared AuthContext, and is exposed to COM clients as well as .NET callers. Each synchronous
 * entry point starts a background task that reports progress through the event aggregator, blocks
 * on the matching async method and stores its outcome in a result property. The async methods
 * clean the email address and call the service. On any failure they either throw an RPEException
 * or publish an error message and return an empty value, depending on
 * Configuration.ThrowExceptionsInsteadOfUsingEvents. Account creation first looks up an existing
 * user and only adds the role when one is found; otherwise it posts a new user and then an invite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using RemoteEntryWebModels;
using System.Threading;
using Newtonsoft.Json;
using Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory;

namespace RemoteEntryPayrollModule
{
    /// <summary>
    /// Provides methods to manage user accounts
    /// </summary>
    [ComVisible(true)]
    [Guid("6545F567-336A-4B36-9293-CB3B38AF7E94")]
    [ClassInterface(ClassInterfaceType.None)]
    public class AccountAPI : IAccountAPI
    {
        /// <summary>
        /// Issues every GET, PUT and POST in this class; each call passes Configuration along with
        /// the relative route.
        /// </summary>
        private AuthContext _authContext;
        /// <summary>
        /// Read afresh on every call and again inside the fault continuations, so its
        /// ThrowExceptionsInsteadOfUsingEvents flag decides at that moment whether failures are
        /// thrown as RPEException or published as messages.
        /// </summary>
        public Configuration Configuration { get; set; }

        /// <summary>
        /// Provides an API from managing user accounts
        /// </summary>
        /// <param name="eventAggregator">The event aggregator to use for messages and events</param>
        /// <param name="cancelToken">The cancellation token to use for cancelling long-running tasks</param>
        /// <param name="auth">The authentication context</param>
        /// <param name="config">The configuration to use</param>
        public AccountAPI(EventAggregator eventAggregator, CancellationTokenSource cancelToken, AuthContext auth, Configuration config)
        {
            _eventAggregator = eventAggregator;
            // The source stored here is replaced by a new one at the start of each synchronous
            // operation, so it only stands until the first such call.
            _ts = cancelToken;
            _authContext = auth;
            Configuration = config;
        }

        /// <summary>
        /// Receives both progress updates and error messages from every method; progress carries
        /// text plus a flag that is false on the starting message and true on each final completion
        /// or failure message.
        /// </summary>
        private EventAggregator _eventAggregator { get; set; }
        /// <summary>
        /// Holds the source for the most recent synchronous operation only; once a new call
        /// replaces it, the earlier task's source is no longer reachable from here.
        /// </summary>
        private CancellationTokenSource _ts { get; set; }

        /// <summary>
        /// Set on the background task after CreatePayrollAccountAsync finishes. It holds the new or
        /// existing SID, or an empty string when creation failed in event mode, and keeps its
        /// previous value until then.
        /// </summary>
        public string CreatePayrollAccountResult { get; private set; }

        public void CreatePayrollAccount(string emailAddress)
        {
            // A fresh source per call. Its token is passed to StartNew, which only prevents the
            // task from starting if it is cancelled before it runs, because the delegate never
            // checks the token.
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            // The work runs on a pool thread and blocks there on the async method, so the caller's
            // thread is only held when throw mode makes it wait below.
            var t = Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Creating Account...", false);
                var output = CreatePayrollAccountAsync(emailAddress);
                // Wait rethrows any failure of the async method wrapped in an AggregateException,
                // which faults t and triggers the continuation.
                output.Wait();
                CreatePayrollAccountResult = output.Result;
                // The result is assigned before the completion message is scheduled, so a listener
                // reacting to the final progress event sees the new value.
                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () => _eventAggregator.PublishProgress("Account Creation Complete", true));
            }, ct);
            // This runs only when the task faulted, so e.Exception is the AggregateException from
            // the work above. If exceptions are configured instead of events, the exception thrown
            // here only faults the continuation task, which is never observed; the wait below
            // throws the error to the caller instead.
            t.ContinueWith((e) =>
            {
                if(Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.Error));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.Error));
                    _eventAggregator.PublishProgress("Account Creation Complete", true);
                }
            }, TaskContinuationOptions.OnlyOnFaulted);
            // Only in throw mode does the caller block until the work ends. In event mode the
            // method returns at once, and the outcome arrives through the event aggregator and
            // CreatePayrollAccountResult.
            if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
            {
                WaitAndThrow(t);
            }
        }

        public async Task<string> CreatePayrollAccountAsync(string emailAddress)
        {
            // Delegates with the role string "Payroll"; the lookup, role check, create and invite
            // steps all live in CreateAccountAsync.
            return await CreateAccountAsync(emailAddress, "Payroll");
        }

        /// <summary>
        /// Returns the full user record for an email address. It returns null when no user matches
        /// or, in event mode, when a call fails.
        /// </summary>
        internal async Task<User> GetAccountAsync(string emailAddress)
        {
            try
            {
                // The cleaned address is what goes into the query string, matching the form
                // CreateAccountAsync uses when it creates the user.
                emailAddress = Utils.RemoveInvalidEmailChars(emailAddress);
                // The lookup takes two requests: this one finds matching users by email, and the
                // second fetches a single record by the first match's SID.
                var response = await _authContext.GetAsync("v1/users?searchString=" + emailAddress, Configuration);
                if (response.IsSuccessStatusCode)
                {
                    string responseBody = await response.Content.ReadAsStringAsync();
                    if (string.IsNullOrWhiteSpace(responseBody))
                    {
                        return null;
                    }
                    // Only allUsers[0] is used; if the search returns several matches, the first
                    // one in the service's order wins.
                    var allUsers = JsonConvert.DeserializeObject<List<User>>(responseBody);
                    if (allUsers != null && allUsers.Count > 0)
                    {
                        // The body of this second search is read as a single User rather than a
                        // list, so a list body here would fail to deserialize and end in the
                        // general catch.
                        response = await _authContext.GetAsync("v1/users?searchString=" + allUsers[0].SID, Configuration);
                        responseBody = await response.Content.ReadAsStringAsync();
                        if (response.IsSuccessStatusCode)
                        {
                            return JsonConvert.DeserializeObject<User>(responseBody);
                        }
                        else
                        {
                            if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                            {
                                var statusCode = response.StatusCode;
                                responseBody = await response.Content.ReadAsStringAsync();
                                throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, responseBody));
                            }
                            else
                            {
                                this._eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                                return null;
                            }
                        }
                    }
                }
                else
                {
                    // A failed first search is handled like a failed second one: it is thrown in
                    // throw mode, and otherwise published with null returned.
                    if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                    {
                        var statusCode = response.StatusCode;
                        var responseBody = await response.Content.ReadAsStringAsync();
                        throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, responseBody));
                    }
                    else
                    {
                        this._eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        return null;
                    }

                }
            }
            catch (AdalException ex)
            {
                // Authentication library failures are reported with the exception's own ErrorCode
                // instead of LogType.Error.
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                else
                {
                    this._eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                    return null;
                }
            }
            catch(RPEException rpex)
            {
                // RPEExceptions raised above are passed on without rewrapping. This clause must
                // stay before catch (Exception), which would otherwise wrap them a second time.
                throw rpex;
            }
            catch(TaskCanceledException tce)
            {
                // Caught separately from Exception but handled the same way, with LogType.Error.
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(tce, LogType.Error));
                }
                else
                {
                    this._eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(tce, LogType.Error));
                    return null;
                }
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                else
                {
                    this._eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                    return null;
                }
            }
            // Reached when the first search succeeds but yields a null or empty user list.
            return null;
        }

        /// <summary>
        /// Sends the whole user record back with PUT and returns the server's version of it, or
        /// null when the update fails in event mode.
        /// </summary>
        private async Task<User> AmendUserAsync(User user)
        {
            try
            {
                // This mutates the caller's object: the cleaned address is written into user
                // before serialising.
                user.EmailAddress = Utils.RemoveInvalidEmailChars(user.EmailAddress);
                var content = new StringContent(JsonConvert.SerializeObject(user));
                content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                var response = await _authContext.PutAsync("v1/users", content, Configuration);
                if (response.IsSuccessStatusCode)
                {
                    string responseBody = await response.Content.ReadAsStringAsync();
                    user = JsonConvert.DeserializeObject<User>(responseBody);
                    return user;
                }
                else
                {
                    if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                    {
                        var statusCode = response.StatusCode;
                        var responseBody = await response.Content.ReadAsStringAsync();
                        throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, responseBody));
                    }
                    else
                    {
                        this._eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                    }
                }
            }
            catch (AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                else
                {
                    this._eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
            }
            catch (RPEException rpex)
            {
                throw rpex;
            }
            catch (TaskCanceledException tce)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(tce, LogType.Error));
                }
                else
                {
                    this._eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(tce, LogType.Error));
                }
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    // Unlike the other methods, a general exception is rethrown unchanged here
                    // rather than wrapped. When called from CreateAccountAsync, that method's own
                    // catch (Exception) then wraps it in an RPEException.
                    throw;
                }
                else
                {
                    this._eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
            }
            // Reached only in event mode, after an error has been published.
            return null;
        }

        /// <summary>
        /// Returns the user's SID for the given role, creating the user or adding the role as
        /// needed. An empty string means the attempt failed and the errors were published as
        /// events.
        /// </summary>
        private async Task<string> CreateAccountAsync(string emailAddress, string role)
        {
            try
            {
                emailAddress = Utils.RemoveInvalidEmailChars(emailAddress);
                var user = await GetAccountAsync(emailAddress);
                if (user != null)
                {
                    // When the role is already held, nothing is sent and the existing SID is
                    // returned, so repeated calls for the same address and role change nothing.
                    if(user.SelectedRoles.Contains(role))
                    {
                        return user.SID;
                    }
                    // Adds the role to the record fetched by SID and PUTs it. For example, a user
                    // holding "Payroll" who is created as "Remote" is saved with both roles.
                    user.SelectedRoles.Add(role);
                    user = await AmendUserAsync(user);
                    // AmendUserAsync returns null only in event mode after publishing its error,
                    // so the empty string matches this method's other failure result.
                    if(user == null)
                    {
                        return "";
                    }
                    return user.SID;
                }
                // Reached when no user was found. This includes GetAccountAsync returning null
                // after publishing a lookup error in event mode, so such an error still leads to a
                // create attempt.
                user = new User();
                user.EmailAddress = emailAddress;
                user.SelectedRoles = new List<string>();
                user.SelectedRoles.Add(role);
                var stringContent = new StringContent(JsonConvert.SerializeObject(user));
                stringContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                var response = await _authContext.PostAsync("v1/users", stringContent, Configuration);
                if (response.IsSuccessStatusCode)
                {
                    string responseBody = await response.Content.ReadAsStringAsync();
                    // The server's reply, not the local object, becomes the invite body, so it
                    // carries the fields the server filled in, such as the SID.
                    user = JsonConvert.DeserializeObject<User>(responseBody);
                    stringContent = new StringContent(JsonConvert.SerializeObject(user));
                    stringContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                    // Chooses the invite route from the roles in the server's reply: the remote
                    // route when they contain the description of Roles.Remote, and the payroll
                    // route otherwise.
                    if (user.SelectedRoles.Contains(enums.DescriptionAttr(Roles.Remote)))
                    {
                        response = await _authContext.PostAsync("email/remote/v1/invite", stringContent, Configuration);
                    }
                    else
                    {
                        response = await _authContext.PostAsync("email/payroll/v1/invite", stringContent, Configuration);
                    }
                    // The invite response is not inspected; once the user has been created, the
                    // SID is returned whatever the invite's status.
                    return user.SID;
                }
                else
                {
                    if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                    {
                        var statusCode = response.StatusCode;
                        var responseBody = await response.Content.ReadAsStringAsync();
                        throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, responseBody));
                    }
                    else
                    {
                        this._eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                    }
                }
            }
            catch (AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                else
                {
                    this._eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
            }
            catch (RPEException rpex)
            {
                throw rpex;
            }
            catch (TaskCanceledException tce)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(tce, LogType.Error));
                }
                else
                {
                    this._eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(tce, LogType.Error));
                }
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                else
                {
                    this._eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
            }
            // Reached only in event mode, after a failure has been published.
            return "";
        }

        /// <summary>
        /// Same contract as CreatePayrollAccountResult, filled in by the remote variant after
        /// CreateRemoteAccountAsync finishes.
        /// </summary>
        public string CreateRemoteAccountResult { get; private set; }

        public void CreateRemoteAccount(string emailAddress)
        {
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            var t = Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Creating Account...", false);
                var output = CreateRemoteAccountAsync(emailAddress);
                output.Wait();
                CreateRemoteAccountResult = output.Result;
                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () => _eventAggregator.PublishProgress("Account Creation Complete", true));
            }, ct);
            t.ContinueWith((e) =>
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.Error));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.Error));
                    // Unlike the payroll variant, a fault here ends with a failure progress
                    // message rather than a completion one.
                    _eventAggregator.PublishProgress("Account Creation Failed", true);
                }
            }, TaskContinuationOptions.OnlyOnFaulted);
            if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
            {
                WaitAndThrow(t);
            }
        }

        public async Task<string> CreateRemoteAccountAsync(string emailAddress)
        {
            // Delegates with the role string "Remote" to the shared create logic.
            return await CreateAccountAsync(emailAddress, "Remote");
        }

        /// <summary>
        /// Set to the async result when the background task completes: true after a successful
        /// request, false after a failure in event mode. It keeps its last value until then.
        /// </summary>
        public bool ResetPasswordResult { get; private set; }

        public void ResetPassword(string emailAddress)
        {
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            var t = Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Resending Password...", false);
                var output = ResetPasswordAsync(emailAddress);
                output.Wait();
                ResetPasswordResult = output.Result;
                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () => _eventAggregator.PublishProgress("Password Resend Complete", true));
            }, ct);
            t.ContinueWith((e) =>
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.Error));
                }
                else
                {
                    this._eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.Error));
                    // As in the remote variant, a fault ends with a failure progress message
                    // carrying the final flag.
                    this._eventAggregator.PublishProgress("Password Resend Failed", true);
                }
            }, TaskContinuationOptions.OnlyOnFaulted);
            if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
            {
                WaitAndThrow(t);
            }
        }

        /// <summary>
        /// Blocks the caller until t ends. It turns the AggregateException thrown for a fault or a
        /// cancellation into one RPEException carrying the formatted message.
        /// </summary>
        private void WaitAndThrow(Task t)
        {
            try
            {
                t.Wait();
            }
            catch (AggregateException ex)
            {
                throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }
        }

        /// <summary>
        /// Posts a User carrying only the cleaned email address to the reset route. It returns true
        /// on a success status, and false in event mode after publishing any failure.
        /// </summary>
        public async Task<bool> ResetPasswordAsync(string emailAddress)
        {
            try
            {
                emailAddress = Utils.RemoveInvalidEmailChars(emailAddress);
                var user = new User();
                user.EmailAddress = emailAddress;
                var stringContent = new StringContent(JsonConvert.SerializeObject(user));
                stringContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                var response = await _authContext.PostAsync("Users/v1/resetpassword", stringContent, Configuration);
                if (response.IsSuccessStatusCode)
                {
                    return true;
                }
                else
                {
                    if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                    {
                        var statusCode = response.StatusCode;
                        var responseBody = await response.Content.ReadAsStringAsync();
                        throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, responseBody));
                    }
                    else
                    {
                        this._eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                    }
                }
            }
            catch (AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                else
                {
                    this._eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
            }
            catch (RPEException rpex)
            {
                throw rpex;
            }
            catch (TaskCanceledException tce)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(tce, LogType.Error));
                }
                else
                {
                    this._eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(tce, LogType.Error));
                }
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                else
                {
                    this._eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
            }
            // Reached only in event mode, once the failure has been published by one of the
            // branches above.
            return false;
        }
    }
}
