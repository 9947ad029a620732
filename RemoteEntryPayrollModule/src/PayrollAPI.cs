/*
 * Wraps a remote payroll web service and exposes it to COM. It covers creating, amending and
 * listing payrolls, granting and revoking a user's access, listing a payroll's users, and
 * reconciling timesheet fields and configuration. The async methods send their HTTP requests
 * through the shared _authContext and read JSON replies with Json.NET. Each public void method
 * runs its async counterpart on a worker task, blocks until it finishes, stores the outcome in a
 * matching Result property and reports progress through _eventAggregator. The async methods share
 * one failure rule: when Configuration.ThrowExceptionsInsteadOfUsingEvents is set, failures
 * surface as RPEException; otherwise they are published as messages and the method returns null or
 * false. SendTimesheetConfiguration reconciles the fields before it posts the configuration, so
 * the posted fields carry server-side PFIDs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory;
using Newtonsoft.Json;
using RemoteEntryWebModels;

namespace RemoteEntryPayrollModule
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients see no generated class interface and reach the
    /// members only through IPayrollAPI. The fixed Guid is the class identity used at COM
    /// registration, so changing it breaks existing registrations.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B2860420-AFD6-4F4D-8B6D-BC9FB451CC14")]
    public class PayrollAPI : BaseAPI, IPayrollAPI
    {

        /// <summary>
        /// Stores the collaborators in the fields inherited from BaseAPI. The token source passed
        /// in here is kept only until the first void operation, because each of those replaces _ts
        /// with a new source.
        /// </summary>
        public PayrollAPI(EventAggregator eventAggregator, CancellationTokenSource ts, AuthContext authContext, Configuration configuration)
        {
            _eventAggregator = eventAggregator;
            _ts = ts;
            _authContext = authContext;
            Configuration = configuration;

            // Holds the fields queued by AddFieldToRequest. The list starts empty, and
            // PayrollField is left null here.
            _payrollfields = new List<TimesheetField>();
        }

        /// <summary>
        /// Holds the PID returned by the last CreatePayroll run. It is written from the worker
        /// task, so a caller should read it only after the progress event whose done flag is true.
        /// In event mode a failed call stores null.
        /// </summary>
        public string CreatePayrollResult { get; private set; }

        /// <summary>
        /// Returns at once. The outcome arrives later through progress events, published messages
        /// and CreatePayrollResult. The other void operations follow the same sequence.
        /// </summary>
        public void CreatePayroll(string productCode, string licenseKey, int companyRefNo, string name, string payeRef, bool multipleAccountGroupsEnabled, bool useAnalysislevels)
        {
            // Each call gets a fresh source, so cancelling through _ts affects only the most
            // recently started operation. If that token is already cancelled when StartNew runs,
            // the task ends as cancelled rather than faulted, and the OnlyOnFaulted continuation
            // does not run.
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            var task = Task.Factory.StartNew(() =>
            {
                // The false flag marks this progress message as not final. The completion or
                // failure message later sends true.
                _eventAggregator.PublishProgress("Creating Payroll...", false);

                var invokeTask = CreatePayrollAsync(productCode, licenseKey, companyRefNo, name, payeRef, multipleAccountGroupsEnabled, useAnalysislevels);
                // Blocking with Wait is what lets the result be assigned inside this delegate. Any
                // exception from the async method arrives wrapped in an AggregateException and
                // faults the outer task.
                invokeTask.Wait();

                // The result is stored before the completion message is scheduled, so a listener
                // that reacts to the final progress event finds the value already set.
                CreatePayrollResult = invokeTask.Result;

                // The final progress message is sent after a 500 ms delay through
                // Utils.ExecuteWithDelay, not immediately.
                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () => _eventAggregator.PublishProgress("Create Payroll Complete", true));

            }, ct).ContinueWith(t =>
            {
                // This runs only when the task faults. An exception thrown here would reach no
                // caller, so in either mode the error is published, then a final progress message
                // with the done flag set.
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(t.Exception));
                _eventAggregator.PublishProgress("Create Payroll Failed", true);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Sends a POST to v1/payrolls with the new payroll as JSON and returns the PID from the
        /// payroll the server sends back. The return value is null when the request fails and
        /// exceptions are not configured.
        /// </summary>
        public async Task<string> CreatePayrollAsync(string productCode, string licenseKey, int companyRefNo, string name, string payeRef, bool multipleAccountGroupsEnabled, bool useAnalysislevels)
        {
            try
            {
                // Only the seven supplied values are set. Every other Payroll property is
                // serialized with its default value.
                StringContent payrollJson = new StringContent(JsonConvert.SerializeObject(new Payroll()
                {
                    ProductCode = productCode,
                    LicenceKey = licenseKey,
                    CompanyRefNo = companyRefNo,
                    Name = name,
                    PAYERef = payeRef,
                    MultipleAccountGroupsEnabled = multipleAccountGroupsEnabled,
                    UseAnalysislevels = useAnalysislevels,
                }));
                payrollJson.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                // The relative path is handed to _authContext together with Configuration, which
                // this class never inspects apart from the exception flag.
                HttpResponseMessage response = await _authContext.PostAsync("v1/payrolls", payrollJson, Configuration);

                if (response.IsSuccessStatusCode)
                {
                    string jsonResult = await response.Content.ReadAsStringAsync();
                    // The response body is deserialized as a whole Payroll, but only its PID is
                    // kept.
                    return JsonConvert.DeserializeObject<Payroll>(jsonResult).PID;
                }
                else
                {
                    // In throw mode the status code and response body become an RPEException.
                    // Because it is thrown inside the try, it lands in the RPEException catch
                    // below and is rethrown without being wrapped a second time.
                    if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));

                    // In event mode the same error text is published instead, and control falls
                    // through to the final return null.
                    _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                }
            }
            catch (AdalException ex)
            {
                // AdalException is handled separately so that its ErrorCode goes into the message
                // along with the exception itself.
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex) { throw ex; }
            catch (TaskCanceledException ex)
            {
                // TaskCanceledException is also raised by HttpClient when a request times out.
                // Here it gets the same treatment as any other exception: rethrown as RPEException
                // or published.
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            // Reached on every path that did not return a PID: a non-success status, or any
            // exception handled in event mode.
            return null;
        }

        /// <summary>
        /// Is true only after a run in which the PUT succeeded. It is written from the worker task,
        /// like the other Result properties.
        /// </summary>
        public bool AmendPayrollResult { get; private set; }

        /// <summary>
        /// Starts AmendPayrollAsync in the background and reports its progress.
        /// </summary>
        public void AmendPayroll(string pid, string name, string payeRef, bool multipleAccountGroupsEnabled, bool useAnalysislevels)
        {
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            var task = Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Amending Payroll...", false);

                var invokeTask = AmendPayrollAsync(pid, name, payeRef, multipleAccountGroupsEnabled, useAnalysislevels);
                invokeTask.Wait();

                AmendPayrollResult = invokeTask.Result;

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () => _eventAggregator.PublishProgress("Amending Payroll Complete", true));

            }, ct).ContinueWith(t =>
            {
                // t.Exception is the AggregateException from the faulted task. In throw mode it
                // wraps the RPEException raised by AmendPayrollAsync.
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(t.Exception));
                _eventAggregator.PublishProgress("Amend Payroll Failed", true);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Changes a payroll in four steps. It reads every payroll the user can see, picks the one
        /// whose PID matches, overwrites four of its properties, and sends the whole object back
        /// with PUT v1/payrolls.
        /// </summary>
        public async Task<bool> AmendPayrollAsync(string pid, string name, string payeRef, bool multipleAccountGroupsEnabled, bool useAnalysislevels)
        {
            try
            {
                // The full listing is used both as an access check and as the source of the
                // current server values for the object that will be sent.
                var payrolls = await GetPayrollsAsync();
                // The PID comparison is exact, ordinal string equality. A payroll the user cannot
                // list is therefore treated as one without access.
                var payroll = payrolls.FirstOrDefault(x => x.PID == pid);

                // A missing payroll produces an Unauthorized message rather than an HTTP call, so
                // the server is never asked to amend it.
                if (payroll == null)
                {
                    if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                    {
                        throw new RPEException(new RemoteEntryMessage(LogType.Error, "Unauthorized", "User does not have access to the requested payroll."));
                    }
                    _eventAggregator.PublishMessage(new RemoteEntryMessage(LogType.Error, "Unauthorized", "User does not have access to the requested payroll."));
                    return false;
                }

                // Only these four properties change. All the other values from the fetched
                // payroll, including its PID, go back unchanged, so the PUT body identifies the
                // payroll without the PID appearing in the path.
                payroll.Name = name;
                payroll.PAYERef = payeRef;
                payroll.MultipleAccountGroupsEnabled = multipleAccountGroupsEnabled;
                payroll.UseAnalysislevels = useAnalysislevels;

                StringContent payrollJson = new StringContent(JsonConvert.SerializeObject(payroll));
                payrollJson.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                // The reply body is not read on success. True means only that the server accepted
                // the PUT.
                HttpResponseMessage response = await _authContext.PutAsync("v1/payrolls", payrollJson, Configuration);
                
                if (response.IsSuccessStatusCode)
                {
                    return true;
                }
                else
                {
                    if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));

                    _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                }
            }
            catch (AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex) { throw ex; }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            // Reached after a non-success status or a handled exception in event mode.
            return false;
        }

        /// <summary>
        /// Is true after a run in which the access POST succeeded.
        /// </summary>
        public bool AddUserPayrollAccessResult { get; private set; }

        /// <summary>
        /// Runs AddUserPayrollAccessAsync on a worker task and reports its progress.
        /// </summary>
        public void AddUserPayrollAccess(string pid, string email, string payFrequencies)
        {
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            var task = Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Adding User Payroll Access...", false);

                var invokeTask = AddUserPayrollAccessAsync(pid, email, payFrequencies);
                invokeTask.Wait();

                AddUserPayrollAccessResult = invokeTask.Result;

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () => _eventAggregator.PublishProgress("User Payroll Access Added", true));

            }, ct).ContinueWith(t =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(t.Exception));
                _eventAggregator.PublishProgress("Add User Payroll Access Failed", true);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Grants an email address access to a payroll. If no account exists for that address, it
        /// creates a remote account first and uses the new id.
        /// </summary>
        public async Task<bool> AddUserPayrollAccessAsync(string pid, string email, string payFrequencies)
        {
            bool added = false;
            try
            {
                // The address is cleaned before both the lookup and the POST, so the same string
                // is used for finding the account and for recording the access.
                email = Utils.RemoveInvalidEmailChars(email);
                // The helper shares this instance's aggregator, token source, auth context and
                // configuration. Its own failures are therefore reported the same way.
                AccountAPI accountApi = new AccountAPI(_eventAggregator, _ts, _authContext, Configuration);
                var user = await accountApi.GetAccountAsync(email);

                // The conditional operator calls CreateRemoteAccountAsync only when no account was
                // found. The PayrollAccess arguments, in order, are the account id, email, pid and
                // payFrequencies.
                StringContent userJson = new StringContent(JsonConvert.SerializeObject(new PayrollAccess(user != null ? user.SID : await accountApi.CreateRemoteAccountAsync(email), email, pid, payFrequencies)));
                userJson.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                // This POST goes to Users/v1/Payrolls/. Unlike the other user paths in this class,
                // it has no user id segment; the account id travels in the body.
                HttpResponseMessage response = await _authContext.PostAsync("Users/v1/Payrolls/", userJson, Configuration);

                if (response.IsSuccessStatusCode)
                {
                    added = true;
                }
                else
                {
                    if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));

                    _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                }
            }
            catch (AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex) { throw ex; }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            // added stays false unless the POST returned a success status.
            return added;
        }

        public bool RemoveUserPayrollAccessResult { get; private set; }

        /// <summary>
        /// Runs RemoveUserPayrollAccessAsync on a worker task and reports its progress.
        /// </summary>
        public void RemoveUserPayrollAccess(string pid, string email)
        {
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            var task = Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Removing User Payroll Access...", false);

                var invokeTask = RemoveUserPayrollAccessAsync(pid, email);
                invokeTask.Wait();

                RemoveUserPayrollAccessResult = invokeTask.Result;

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () => _eventAggregator.PublishProgress("User Payroll Access Removed", true));

            }, ct).ContinueWith(t =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(t.Exception));
                _eventAggregator.PublishProgress("Remove User Payroll Access Failed", true);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Revokes a user's access to a payroll by deleting the link between the account's SID and
        /// the payroll id.
        /// </summary>
        public async Task<bool> RemoveUserPayrollAccessAsync(string pid, string email)
        {
            bool removed = false;
            try 
            {
                email = Utils.RemoveInvalidEmailChars(email);
                AccountAPI accountApi = new AccountAPI(_eventAggregator, _ts, _authContext, Configuration);

                var user = await accountApi.GetAccountAsync(email);
                // If no account exists for the address, the method reports success without sending
                // anything, since there is no access to remove.
                if (user != null)
                {
                    string userID = user.SID;

                    // The path is built by concatenation. For example, SID S1 and pid P7 give
                    // Users/S1/v1/Payrolls/P7. Neither value is URL-escaped here.
                    HttpResponseMessage response = await _authContext.DeleteAsync("Users/" + userID + "/v1/Payrolls/" + pid, Configuration);

                    if (response.IsSuccessStatusCode)
                    {
                        removed = true;
                    }
                    else
                    {
                        if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                            throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));

                        _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                    }
                }
                else { removed = true; }
            }
            catch (AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex) { throw ex; }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            return removed;
        }

        /// <summary>
        /// Holds the payrolls from the last successful listing as a non-generic ArrayList. A failed
        /// run leaves the previous list in place.
        /// </summary>
        public ArrayList GetPayrollsResult { get; private set; }

        /// <summary>
        /// Runs GetPayrollsAsync on a worker task and reports its progress.
        /// </summary>
        public void GetPayrolls()
        {
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            var task = Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Retrieving Payrolls...", false);

                var invokeTask = GetPayrollsAsync();
                invokeTask.Wait();

                // The property is replaced only when a list came back. An event-mode failure
                // returns null, which keeps the earlier value instead of clearing it.
                if (invokeTask.Result != null)
                {
                    GetPayrollsResult = new ArrayList(invokeTask.Result);
                }

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () => _eventAggregator.PublishProgress("Retrieving Payrolls Complete", true));

            }, ct).ContinueWith(t =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(t.Exception));
                // On a fault this publishes the same "Complete" text as a successful run, so
                // listeners must rely on the published message to tell a failure apart.
                _eventAggregator.PublishProgress("Retrieving Payrolls Complete", true);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Returns the payrolls visible to the current user. It returns null on failure in event
        /// mode, and an empty list when the server replies with an empty JSON array.
        /// </summary>
        public async Task<List<Payroll>> GetPayrollsAsync()
        {
            List<Payroll> payrolls = null;
            try
            {
                // The path contains a literal {userid} segment, which is passed to _authContext
                // exactly as written. The other Users/{userid} paths in this class are passed the
                // same way.
                HttpResponseMessage response = await _authContext.GetAsync("Users/{userid}/v1/Payrolls/", Configuration);

                if (response.IsSuccessStatusCode)
                {
                    string jsonResult = await response.Content.ReadAsStringAsync();

                    // Json.NET returns null for a JSON null body. In that case callers such as
                    // AmendPayrollAsync receive null even though the request succeeded.
                    payrolls = JsonConvert.DeserializeObject<List<Payroll>>(jsonResult);
                }
                else
                {
                    if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));

                    _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                }
            }
            catch (AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex) { throw ex; }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            return payrolls;
        }

        /// <summary>
        /// Holds the last successfully fetched user list for a payroll. Like GetPayrollsResult, it
        /// is not cleared when a run fails.
        /// </summary>
        public ArrayList GetPayrollUsersResult { get; private set; }

        public void GetPayrollUsers(string pid)
        {
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            var task = Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Retrieving Payroll Users...", false);

                var invokeTask = GetPayrollUsersAsync(pid);
                invokeTask.Wait();

                // A null result means the request failed in event mode, so the previous list is
                // left as it was.
                if (invokeTask.Result != null)
                {
                    GetPayrollUsersResult = new ArrayList(invokeTask.Result);
                }

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () => _eventAggregator.PublishProgress("Retrieving Payroll Users Complete", true));

            }, ct).ContinueWith(t =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(t.Exception));
                _eventAggregator.PublishProgress("Retrieving Payroll Users Complete", true);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Lists the users attached to one payroll through GET Payrolls/{pid}/v1/Users. It returns
        /// null on failure in event mode.
        /// </summary>
        public async Task<List<User>> GetPayrollUsersAsync(string pid)
        {
            List<User> users = null;
            try
            {
                // This path starts with Payrolls, not Users/{userid}, so the user listing is
                // addressed by payroll alone.
                HttpResponseMessage response = await _authContext.GetAsync("Payrolls/" + pid + "/v1/Users", Configuration);

                if (response.IsSuccessStatusCode)
                {
                    string jsonResult = await response.Content.ReadAsStringAsync();

                    users = JsonConvert.DeserializeObject<List<User>>(jsonResult);
                }
                else
                {
                    if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));

                    _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                }
            }
            catch (AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex) { throw ex; }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            return users;
        }

        /// <summary>
        /// Accumulates the fields added by AddFieldToRequest, in the order they were added.
        /// </summary>
        private List<TimesheetField> _payrollfields { get; set; }
        /// <summary>
        /// Appends the current PayrollField and replaces it with a new empty one, so a caller can
        /// fill PayrollField, call this, and repeat. PayrollField starts as null, so it must be
        /// assigned before the first call or a null entry is queued.
        /// </summary>
        public void AddFieldToRequest()
        {
            _payrollfields.Add(PayrollField);
            // The new instance stops later edits to PayrollField from changing the entry that was
            // just queued.
            PayrollField = new TimesheetField();
        }
        /// <summary>
        /// The field currently being filled in by the caller, before it is queued.
        /// </summary>
        public TimesheetField PayrollField { get; set; }

        /// <summary>
        /// Is true when the configuration POST in the last run succeeded. It does not depend on
        /// whether any field reconciliation calls were needed.
        /// </summary>
        public bool SendTimesheetConfigurationResult { get; private set; }

        /// <summary>
        /// Runs two steps in order on one worker task: it reconciles the payroll's fields, then
        /// posts the configuration. The order matters, because the configuration is sent with the
        /// field list that ReplacePayrollFieldsAsync has filled with PFIDs.
        /// </summary>
        public void SendTimesheetConfiguration(string pid, TimesheetConfiguration timesheetConfig)
        {
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            var task = Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Uploading Timesheet Configuration...", false);

                var invokeTask = ReplacePayrollFieldsAsync(pid, timesheetConfig.TimesheetFields);
                invokeTask.Wait();

                // The configuration's field list is replaced by whatever reconciliation returned.
                // In event mode a failed reconciliation returns null, and the configuration is
                // then still sent with no field list.
                timesheetConfig.TimesheetFields = invokeTask.Result;

                // Runs only after the reconciled fields are in place. A failure thrown by the
                // first step skips this call entirely.
                var invokeTask1 = SendTimesheetConfigurationAsync(pid, timesheetConfig);
                invokeTask1.Wait();

                SendTimesheetConfigurationResult = invokeTask1.Result;

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () => _eventAggregator.PublishProgress("Uploading Timesheet Configuration Complete", true));

            }, ct).ContinueWith(t =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(t.Exception));
                _eventAggregator.PublishProgress("Uploading Timesheet Configuration Complete", true);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Posts the whole configuration object, fields included, to the payroll's Timesheets
        /// endpoint.
        /// </summary>
        public async Task<bool> SendTimesheetConfigurationAsync(string pid, TimesheetConfiguration timesheetConfig)
        {
            bool sent = false;
            try
            {
                StringContent payrollTimesheetConfig = new StringContent(JsonConvert.SerializeObject(timesheetConfig));
                payrollTimesheetConfig.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                // The configuration is posted without a pay-frequency segment, whereas
                // GetTimesheetConfigAsync reads it back with one. The frequency must therefore
                // come from the serialized body.
                HttpResponseMessage response = await _authContext.PostAsync("Users/{userid}/Payrolls/" + pid + "/v1/Timesheets", payrollTimesheetConfig, Configuration);

                if (response.IsSuccessStatusCode)
                {
                    sent = true;
                }
                else
                {
                    if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));

                    _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                }
            }
            catch (AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex) { throw ex; }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            return sent;
        }

        /// <summary>
        /// Brings the payroll's stored fields in line with the requested ones and returns the
        /// requested list with PFIDs filled in. Two fields match when they have the same Type,
        /// ProductID and ReadOnly, and their FactorIds are equal or both zero or negative. Matched
        /// fields with changed settings are updated, unmatched requested fields are added, and each
        /// requested field then takes the PFID of its stored match.
        /// </summary>
        public async Task<List<TimesheetField>> ReplacePayrollFieldsAsync(string pid, List<TimesheetField> fields)
        {
            try
            {
                // The stored fields are read first. They serve as the baseline for the comparison,
                // and also collect newly added fields for the final id step.
                var fieldsInCloud = await GetPayrollFieldsAsync(pid);
                var fieldsToUpdate = new List<TimesheetField>();
                var fieldsToAdd = new List<TimesheetField>();
                var fieldsToDelete = new List<string>();

                // When the listing failed in event mode, fieldsInCloud is null and the update and
                // delete phases are skipped.
                if (fieldsInCloud != null)
                {
                    foreach (TimesheetField field in fieldsInCloud)
                    {
                        // This quick filter is looser than the match below: it accepts a requested
                        // field that agrees with the stored one on ProductID or on FactorId. The
                        // exact match on the next line then decides.
                        if (fields != null && fields.Count(x => x.Type == field.Type && (x.ProductID == field.ProductID || x.FactorId == field.FactorId) && x.ReadOnly == field.ReadOnly) > 0)
                        {
                            // For example, a requested field with FactorId 0 matches a stored
                            // field with FactorId -1 when Type, ProductID and ReadOnly agree,
                            // because both FactorIds are zero or negative.
                            var fieldInRequest = fields.FirstOrDefault(x => x.Type == field.Type && x.ProductID == field.ProductID && (x.FactorId == field.FactorId || (x.FactorId <= 0 && field.FactorId <= 0)) && x.ReadOnly == field.ReadOnly);
                            if (fieldInRequest != null)
                            {
                                // The stored id is copied onto the requested field. That requested
                                // field then keeps it through the final loop, which only looks at
                                // fields whose PFID is zero or negative.
                                fieldInRequest.PFID = field.PFID;
                                // DisplayNo is copied onto the stored field but not compared. A
                                // change in DisplayNo alone therefore does not queue an update.
                                field.DisplayNo = fieldInRequest.DisplayNo;
                                // A blank alias is filled from the field's ToString before the
                                // comparison, so an empty requested alias is compared against the
                                // generated text rather than an empty string.
                                if (string.IsNullOrWhiteSpace(fieldInRequest.ColumnAlias)) { fieldInRequest.ColumnAlias = fieldInRequest.ToString(); }
                                // Any difference in the compared settings queues the stored field
                                // for an update, after it takes the requested values below.
                                if (field.CanHaveStd != fieldInRequest.CanHaveStd ||
                                    field.Overwrite != fieldInRequest.Overwrite ||
                                    field.CanHaveStd != fieldInRequest.CanHaveStd ||
                                    field.ReadOnly != fieldInRequest.ReadOnly ||
                                    field.Visible != fieldInRequest.Visible ||
                                    field.FixedRate != fieldInRequest.FixedRate ||
                                    field.ColumnAlias != fieldInRequest.ColumnAlias)
                                {
                                    field.Visible = fieldInRequest.Visible;
                                    field.Overwrite = fieldInRequest.Overwrite;
                                    field.ReadOnly = fieldInRequest.ReadOnly;
                                    field.CanHaveStd = fieldInRequest.CanHaveStd;
                                    field.FixedRate = fieldInRequest.FixedRate;
                                    field.ColumnAlias = fieldInRequest.ColumnAlias;
                                    // The stored object is queued rather than the requested one,
                                    // so the PUT carries the stored PFID and every server-side
                                    // value that was not overwritten.
                                    fieldsToUpdate.Add(field);
                                }
                            }
                        }
                    }

                    //update fields
                    if (fieldsToUpdate.Count > 0)
                    {
                        // The returned list is not used. The stored objects already hold the new
                        // values in memory, and nothing later in this method relies on them.
                        await UpdatePayrollFieldsAsync(pid, fieldsToUpdate);
                    }

                    // Ids queued here are removed from the in-memory list before the delete
                    // requests go out, so the id step below cannot match a field that is being
                    // deleted.
                    if (fieldsToDelete.Count > 0)
                    {
                        fieldsInCloud.RemoveAll(x => fieldsToDelete.Contains(x.PFID_VB6));
                        await DeletePayrollFieldsAsync(pid, fieldsToDelete);
                    }
                }

                //add new fields
                if (fields != null)
                {
                    // Any requested field without an exact stored match is treated as new, whether
                    // or not the stored listing succeeded.
                    foreach (TimesheetField field in fields)
                    {
                        if (fieldsInCloud.FirstOrDefault(x => x.Type == field.Type && x.ProductID == field.ProductID && (x.FactorId == field.FactorId || (x.FactorId <= 0 && field.FactorId <= 0)) && x.ReadOnly == field.ReadOnly) == null)
                        {
                            // New fields get the same default alias as matched ones, taken from
                            // ToString, when theirs is blank.
                            if (string.IsNullOrWhiteSpace(field.ColumnAlias)) { field.ColumnAlias = field.ToString(); }
                            fieldsToAdd.Add(field);
                        }
                    }
                }

                if (fieldsToAdd.Count > 0)
                {
                    // The fields the server returns, carrying their new PFIDs, are appended to the
                    // stored list. This is what lets the next loop give ids to the fields just
                    // added.
                    fieldsInCloud.AddRange(await AddPayrollFieldsAsync(pid, fieldsToAdd));
                }

                //Set fields with ids
                foreach (var field in fields.Where(x => x.PFID <= 0))
                {
                    // The same matching rule applies here. A new field therefore receives its id
                    // only if the server echoes back the same Type, ProductID, ReadOnly and
                    // FactorId.
                    var fieldWithId = fieldsInCloud.FirstOrDefault(x => x.Type == field.Type && x.ProductID == field.ProductID && (x.FactorId == field.FactorId || (x.FactorId <= 0 && field.FactorId <= 0)) && x.ReadOnly == field.ReadOnly);
                    if (fieldWithId != null)
                    {
                        // For example, a requested field that had no stored match is posted. If
                        // the server replies with PFID 30 and the same keys, that field leaves
                        // with PFID 30.
                        field.PFID = fieldWithId.PFID;
                    }
                }

                // The caller's own list is returned, modified in place. It is not a copy.
                return fields;
            }
            catch (AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex) { throw ex; }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            // Reached only when an exception was handled in event mode. The caller then receives
            // null instead of the field list.
            return null;
        }

        /// <summary>
        /// Posts every field at once and collects the created fields the server returns. The result
        /// is in request order, and in event mode it leaves out any field whose POST failed.
        /// </summary>
        private async Task<List<TimesheetField>> AddPayrollFieldsAsync(string pid, List<TimesheetField> fields)
        {
            try
            {
                // The token step is awaited once, before any request starts, so the concurrent
                // requests below begin only after it completes.
                await _authContext.AquireToken(false);

                // The tasks are collected before any of them is awaited, so all the POSTs are in
                // flight together.
                List<Task<HttpResponseMessage>> currentTasks = new List<Task<HttpResponseMessage>>();
                if (fields != null)
                {
                    foreach (TimesheetField field in fields)
                    {
                        StringContent payrollFields = new StringContent(JsonConvert.SerializeObject(field));
                        payrollFields.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                        currentTasks.Add(_authContext.PostAsync("Users/{userid}/Payrolls/" + pid + "/v1/Fields", payrollFields, Configuration));
                    }
                }

                // The parameter is reused as the output list. From here on, fields holds server
                // replies, not the input.
                fields = new List<TimesheetField>();
                foreach (var responseTask in currentTasks)
                {
                    // Responses are awaited in the order they were sent, not the order they
                    // finish, so the output order follows the input.
                    HttpResponseMessage response = await responseTask;

                    if (response.IsSuccessStatusCode)
                    {
                        fields.Add(JsonConvert.DeserializeObject<TimesheetField>(await response.Content.ReadAsStringAsync()));
                    }
                    else
                    {
                        if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                            throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));

                        // In event mode a failed POST is published and skipped. The returned list
                        // can then be shorter than the input, with no marker for which field is
                        // missing.
                        _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                    }
                }

                return fields;
            }
            catch (AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex) { throw ex; }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            return null;
        }

        /// <summary>
        /// Sends a PUT for every field at once and returns the server's versions of the fields that
        /// succeeded, in request order.
        /// </summary>
        private async Task<List<TimesheetField>> UpdatePayrollFieldsAsync(string pid, List<TimesheetField> fields)
        {
            try
            {
                await _authContext.AquireToken(false);

                List<Task<HttpResponseMessage>> currentTasks = new List<Task<HttpResponseMessage>>();

                if (fields != null)
                {
                    foreach (TimesheetField field in fields)
                    {
                        StringContent payrollFields = new StringContent(JsonConvert.SerializeObject(field));
                        payrollFields.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                        
                        // The PUT path has no field id, so the PFID inside each serialized field
                        // identifies which stored field to change.
                        currentTasks.Add(_authContext.PutAsync("Users/{userid}/Payrolls/" + pid + "/v1/Fields", payrollFields, Configuration));
                    }
                }

                // As in AddPayrollFieldsAsync, the parameter is reused to hold the server replies.
                fields = new List<TimesheetField>();
                foreach (var responseTask in currentTasks)
                {
                    HttpResponseMessage response = await responseTask;

                    if (response.IsSuccessStatusCode)
                    {
                        fields.Add(JsonConvert.DeserializeObject<TimesheetField>(await response.Content.ReadAsStringAsync()));
                    }
                    else
                    {
                        if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                            throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));

                        _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                    }
                }

                return fields;
            }
            catch (AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex) { throw ex; }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            return null;
        }

        /// <summary>
        /// Sends one DELETE per field id, all at once. It returns true once every response has been
        /// read.
        /// </summary>
        private async Task<bool> DeletePayrollFieldsAsync(string pid, List<string> fieldIds)
        {
            bool deleted = false;
            try
            {
                await _authContext.AquireToken(false);

                List<Task<HttpResponseMessage>> currentTasks = new List<Task<HttpResponseMessage>>();

                if (fieldIds != null)
                {
                    foreach (string fieldId in fieldIds)
                    {
                        StringContent payrollFields = new StringContent(JsonConvert.SerializeObject(fieldId));
                        payrollFields.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                        // The id is added to the path unescaped. Each request gets its own task,
                        // so the deletions run concurrently.
                        currentTasks.Add(_authContext.DeleteAsync("Users/{userid}/Payrolls/" + pid + "/v1/Fields/" + fieldId, Configuration));
                    }
                }

                // In throw mode the first failed response, in send order, ends the method with an
                // RPEException, and the responses after it are not read.
                foreach (var responseTask in currentTasks)
                {
                    HttpResponseMessage response = await responseTask;

                    if (!response.IsSuccessStatusCode)
                    {
                        if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                            throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));

                        _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                    }
                }
                // This is reached even when failures were published in event mode. True here means
                // every response was read, not that every deletion succeeded.
                deleted = true;
            }
            catch (AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex) { throw ex; }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            return deleted;
        }

        /// <summary>
        /// Holds the last successfully read field list. It is not cleared when a run fails.
        /// </summary>
        public ArrayList GetPayrollFieldsResult { get; private set; }

        /// <summary>
        /// Runs GetPayrollFieldsAsync on a worker task and reports its progress.
        /// </summary>
        public void GetPayrollFields(string pid)
        {
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            var task = Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Retrieving Payroll Fields...", false);

                var invokeTask = GetPayrollFieldsAsync(pid);
                invokeTask.Wait();

                // As with the other list results, a null from the async method keeps the earlier
                // ArrayList.
                if (invokeTask.Result != null)
                {
                    GetPayrollFieldsResult = new ArrayList(invokeTask.Result);
                }

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () => _eventAggregator.PublishProgress("Retrieving Payroll Fields Complete", true));

            }, ct).ContinueWith(t =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(t.Exception));
                _eventAggregator.PublishProgress("Retrieving Payroll Fields Complete", true);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Reads all fields defined for a payroll. ReplacePayrollFieldsAsync uses it as the stored
        /// baseline, and it returns null on failure in event mode.
        /// </summary>
        public async Task<List<TimesheetField>> GetPayrollFieldsAsync(string pid)
        {
            List<TimesheetField> payrollFields = null;
            try
            {
                // A JSON null body gives a null list even on success. ReplacePayrollFieldsAsync
                // then handles that the same way as a failed request.
                HttpResponseMessage response = await _authContext.GetAsync("Users/{userid}/Payrolls/" + pid + "/v1/Fields", Configuration);

                if (response.IsSuccessStatusCode)
                {
                    string jsonResult = await response.Content.ReadAsStringAsync();

                    payrollFields = JsonConvert.DeserializeObject<List<TimesheetField>>(jsonResult);
                }
                else
                {
                    if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));

                    _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                }
            }
            catch (AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex) { throw ex; }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            return payrollFields;
        }

        /// <summary>
        /// Holds the configuration from the last run. Unlike the list results, it is overwritten
        /// with null when a run fails in event mode.
        /// </summary>
        public TimesheetConfiguration GetTimesheetConfigResult { get; private set; }

        /// <summary>
        /// Runs GetTimesheetConfigAsync on a worker task and reports its progress.
        /// </summary>
        public void GetTimesheetConfig(string payrollId, string payFrequency)
        {
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            var task = Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Retrieving Timesheet Configuration...", false);

                var invokeTask = GetTimesheetConfigAsync(payrollId, payFrequency);
                invokeTask.Wait();

                // The result is assigned without a null check, so a failed read clears any
                // configuration stored before.
                GetTimesheetConfigResult = invokeTask.Result;

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () => _eventAggregator.PublishProgress("Retrieving Timesheet Configuration Complete", true));

            }, ct).ContinueWith(t =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(t.Exception));
                _eventAggregator.PublishProgress("Retrieve Payroll Fields Failed", true);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Reads the timesheet configuration for one payroll and pay frequency. It returns null on
        /// failure in event mode.
        /// </summary>
        public async Task<TimesheetConfiguration> GetTimesheetConfigAsync(string payrollId, string payFrequency)
        {
            TimesheetConfiguration timesheetConfiguration = null;
            try
            {
                // Both the payroll id and the pay frequency become path segments without escaping.
                // For example, payroll P7 and frequency W1 give
                // Users/{userid}/Payrolls/P7/v1/Timesheets/W1.
                HttpResponseMessage response = await _authContext.GetAsync("Users/{userid}/Payrolls/" + payrollId + "/v1/Timesheets/" + payFrequency, Configuration);

                if (response.IsSuccessStatusCode)
                {
                    string jsonResult = await response.Content.ReadAsStringAsync();

                    timesheetConfiguration = JsonConvert.DeserializeObject<TimesheetConfiguration>(jsonResult);
                }
                else
                {
                    if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));

                    _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                }
            }
            catch (AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex) { throw ex; }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents) throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex));
                
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
            }
            // Is null unless the GET succeeded and its body held a configuration.
            return timesheetConfiguration;
        }
    }
}
