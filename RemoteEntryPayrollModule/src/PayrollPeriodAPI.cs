/*
 * Wraps a payroll web service for payroll periods, period settings and timesheet reminders,
 * sending JSON through the authenticated context's Get, Post, Put and Delete calls. Each void
 * COM-facing method starts a background task. That task publishes progress, blocks on the matching
 * async method, stores its value in a result property and then publishes a final progress message,
 * while failures go to the event aggregator. Most async methods share one error rule: when
 * Configuration.ThrowExceptionsInsteadOfUsingEvents is set they throw RPEException, otherwise they
 * publish a message and return a default such as -1, null or false. Timesheet notification fetches
 * payroll users, posts notifications for the administrative ones and then reconciles the period's
 * reminders so the server holds exactly the wanted set.
 */
using Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory;
using Newtonsoft.Json;
using RemoteEntryWebModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Utils = RemoteEntryPayrollModule.Utils;

namespace RemoteEntryPayrollModule
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated for COM, so COM clients reach
    /// this object only through IPayrollPeriodAPI under the fixed GUID; members absent from that
    /// interface are visible only to .NET callers.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [GuidAttribute("7F894E14-EF20-4C45-BC9C-7A523A6A1B6E")]
    public class PayrollPeriodAPI : BaseAPI, IPayrollPeriodAPI
    {
        #region Constructors

        /// <summary>
        /// Stores the shared aggregator, token source, auth context and configuration;
        /// SubmitTimesheetNotificationAsync and ReplaceRemindersAsync pass these same four objects
        /// on to a new PayrollAPI.
        /// </summary>
        public PayrollPeriodAPI(EventAggregator eventAggregator, CancellationTokenSource ts, AuthContext authContext, Configuration configuration)
        {
            _eventAggregator = eventAggregator;
            // This source is only a starting value, because every void wrapper below replaces _ts
            // with a fresh source before it starts its task.
            _ts = ts;
            _authContext = authContext;
            this.Configuration = configuration;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Holds the PPID as text once a CreatePayrollPeriod run succeeds, for example "42", or
        /// "-1" when the async call hit an error in event mode; a faulted run leaves the previous
        /// value in place.
        /// </summary>
        public string CreatePayrollPeriodResult { get; private set; }

        /// <summary>
        /// Fire-and-forget wrapper: it returns at once, and the caller learns of completion from
        /// the final progress message published with true, after which CreatePayrollPeriodResult is
        /// current. The cutOffDate argument becomes the new period's PayrollDate.
        /// </summary>
        public void CreatePayrollPeriod(string pid, int taxYear, int periodNo, string payFrequency, DateTime cutOffDate)
        {
            // Replacing the field means only the most recent operation's source is reachable
            // through _ts; earlier tasks keep the token they captured here.
            _ts = new CancellationTokenSource();
            CancellationToken token = _ts.Token;
            // Start the creating of payroll periods
            Task task = Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Creating Payroll Period...");

                // Wait blocks the pool thread until the HTTP work finishes, and an RPEException
                // thrown by the async method surfaces here wrapped in an AggregateException, which
                // faults the outer task and routes control to the continuation.
                Task<long> createPayrollPeriodTask = CreatePayrollPeriodAsync(pid, taxYear, periodNo, payFrequency, cutOffDate);
                createPayrollPeriodTask.Wait();
                // The result is assigned before the completion message is scheduled, so a listener
                // that reads the property on the final progress event sees this run's value.
                CreatePayrollPeriodResult = createPayrollPeriodTask.Result.ToString();

                // The completion progress is handed to Utils.ExecuteWithDelay with a 500
                // millisecond delay rather than published directly.
                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Creating Payroll Period Complete", true);
                });
            }, token)
            .ContinueWith(e =>
            {
                // OnlyOnFaulted means this runs just when the background task threw, so
                // e.Exception is the AggregateException holding the original error; on success, or
                // when the token is cancelled before the task starts, the continuation does not
                // run.
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.LogFile));
                _eventAggregator.PublishProgress("Creating Payroll Period Failed", true);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Returns the PPID of an existing period that matches the tax year, period number and
        /// frequency, or creates one and returns the server's PPID. For example, asking twice for
        /// tax year 5, period 3 of the same frequency posts only once, and the second call returns
        /// the first call's PPID. In event mode any error yields -1.
        /// </summary>
        public async Task<long> CreatePayrollPeriodAsync(string pid, int taxYear, int periodNo, string payFrequency, DateTime payrollDate)
        {
            try
            {
                // A null list means the lookup failed in event mode and its message was already
                // published; creation still goes ahead in that case.
                List<PayrollPeriod> periods = await GetPayrollPeriodsAsync(pid);
                if (periods != null)
                {
                    // Frequency is matched by comparing the enum's description text with the
                    // caller's string, so payFrequency must be passed in that same text form or an
                    // existing period will be missed and a duplicate posted.
                    PayrollPeriod payrollPeriod = periods.FirstOrDefault(p => p.TaxYear == taxYear && p.PeriodNo == periodNo && p.PayFrequency.DescriptionAttr() == payFrequency);

                    if (payrollPeriod != null)
                    {
                        return payrollPeriod.PPID;
                    }
                }

                // A new period always starts in status New; the PPID is left unset because the
                // server assigns it and returns it in the response body.
                PayrollPeriod pPeriod = new PayrollPeriod { PayrollDate = payrollDate };

                pPeriod.SetPayFrequency(payFrequency);
                pPeriod.PeriodNo = periodNo;
                pPeriod.PID = pid;
                pPeriod.TaxYear = taxYear;
                pPeriod.Status = PayrollStatus.New;

                StringContent content = new StringContent(JsonConvert.SerializeObject(pPeriod));
                content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                // The create route carries no payroll id; the period's PID in the JSON body ties
                // it to the payroll.
                using (HttpResponseMessage response = await _authContext.PostAsync("Payrolls/v1/Periods", content, this.Configuration))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        // If request was successful return the id of the created period
                        return JsonConvert.DeserializeObject<PayrollPeriod>(await response.Content.ReadAsStringAsync()).PPID;
                    }
                    else
                    {
                        // In event mode the error body is published and control falls out of the
                        // using block to the -1 return.
                        if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        {
                            throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                        else
                        {
                            _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                    }
                }
            }
            catch (AdalException e)
            {
                // Authentication failures report the ADAL error code in the message, while the
                // other branches tag theirs with LogType.LogFile.
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, e.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, e.ErrorCode));
                }
            }
            catch (RPEException ex)
            {
                // This branch precedes the general Exception branch so that RPEExceptions thrown
                // inside the try, such as the HTTP error above, propagate instead of being wrapped
                // a second time.
                throw ex;
            }
            catch (TaskCanceledException e)
            {
                // Cancelled HTTP work is handled separately, but in the same way as any other
                // exception.
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
            }
            catch (Exception e)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
            }

            // Reached only in event mode after an error has been published; -1 is the failure
            // value that CreatePayrollPeriod stores as "-1".
            return -1;
        }

        /// <summary>
        /// Exposes the last fetched periods as an ArrayList; it is assigned only when the fetch
        /// returned a list, so after a failed fetch it still holds the earlier periods, or null if
        /// none were ever fetched.
        /// </summary>
        public ArrayList GetParollPeriodsResult { get; private set; }

        /// <summary>
        /// Fire-and-forget fetch with the same flow as CreatePayrollPeriod; read
        /// GetParollPeriodsResult after the final progress event.
        /// </summary>
        public void GetPayrollPeriods(string payrollId)
        {
            _ts = new CancellationTokenSource();
            CancellationToken token = _ts.Token;
            Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Retrieving Payroll Periods...");

                Task<List<PayrollPeriod>> getPayrollPeriodsTask = GetPayrollPeriodsAsync(payrollId);
                getPayrollPeriodsTask.Wait();

                // A null result means the async call failed in event mode, and skipping the
                // assignment keeps the previous list rather than clearing it.
                if (getPayrollPeriodsTask.Result != null)
                {
                    GetParollPeriodsResult = new ArrayList(getPayrollPeriodsTask.Result);
                }

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Retrieving Payroll Periods Complete", true);
                });
            }, token)
            .ContinueWith(e =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.LogFile));
                // The failure path publishes the same "Complete" text as success, so listeners can
                // tell the two apart only by the error message published just before.
                _eventAggregator.PublishProgress("Retrieving Payroll Periods Complete", true);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Fetches every period of one payroll. It returns the deserialized list on success and
        /// null when the request failed in event mode.
        /// </summary>
        public async Task<List<PayrollPeriod>> GetPayrollPeriodsAsync(string payrollId)
        {
            List<PayrollPeriod> payrollPeriods = null;
            try
            {
                // The path contains the literal text {userid}, which this class passes unchanged
                // to the auth context; only the payroll id is inserted here.
                using (HttpResponseMessage response = await _authContext.GetAsync("Users/{userid}/Payrolls/" + payrollId + "/v1/Periods", this.Configuration))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        string json = await response.Content.ReadAsStringAsync();
                        // A JSON empty array gives an empty list, which callers such as
                        // CreatePayrollPeriodAsync treat as "no match" rather than as a failure.
                        payrollPeriods = JsonConvert.DeserializeObject<List<PayrollPeriod>>(json);
                    }
                    else
                    {
                        if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        {
                            throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                        else
                        {
                            _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                    }
                }
            }
            catch (AdalException e)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, e.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, e.ErrorCode));
                }
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (TaskCanceledException e)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
            }
            catch (Exception e)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
            }

            // Still null here unless the success branch ran.
            return payrollPeriods;
        }

        /// <summary>
        /// Sends a PUT that sets a period's status and DateChanged in one request, returning true
        /// only for a success status code; in event mode a failure returns false after publishing
        /// the message.
        /// </summary>
        public async Task<bool> UpdatePayrollPeriodDateChangedAsync(DateTime? dateChanged, PayrollStatus status, string payrollId, long ppid, string frequency)
        {
            try
            {
                // Only the identifying fields, the status and the frequency are filled in; other
                // period fields stay at their defaults in the JSON body.
                PayrollPeriod pPeriod = new PayrollPeriod { PPID = ppid, Status = status, PID = payrollId };
                pPeriod.SetPayFrequency(frequency);
                // A null dateChanged is written as a JSON null under Newtonsoft's default
                // settings, so the request does not drop the field.
                pPeriod.DateChanged = dateChanged;

                StringContent content = new StringContent(JsonConvert.SerializeObject(pPeriod));
                content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                // Unlike the status routes used by UpdatePayrollPeriodAsync, this targets the
                // period resource itself by payroll id and PPID, with a trailing slash, for
                // example "Payrolls/P1/v1/Periods/42/".
                using (HttpResponseMessage response = await _authContext.PutAsync("Payrolls/" + payrollId + "/v1/Periods/" + ppid.ToString() + "/", content, this.Configuration))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        {
                            throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                        else
                        {
                            _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                    }

                    // When the status is not a success and throwing is on, this line is never
                    // reached; otherwise it reports the outcome to the caller.
                    return response.IsSuccessStatusCode;
                }
            }
            catch (AdalException e)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, e.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, e.ErrorCode));
                }
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (TaskCanceledException e)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
            }
            catch (Exception e)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
            }

            return false;
        }

        /// <summary>
        /// Result of the latest SubmitPayrollPeriod run: true only if the server accepted the
        /// Submitted status.
        /// </summary>
        public bool SubmitPayrollPeriodResult { get; private set; }

        /// <summary>
        /// COM-friendly wrapper taking the period id as a string; it moves the period to Submitted
        /// on a background task and stores the outcome in SubmitPayrollPeriodResult.
        /// </summary>
        public void SubmitPayrollPeriod(string payrollId, string payPeriodId, string frequency)
        {
            _ts = new CancellationTokenSource();
            CancellationToken token = _ts.Token;
            Task task = Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Updating Payroll Period...");

                long ppid = 0;
                // The TryParse result is not checked, so an id such as "abc" leaves ppid at 0 and
                // the request is still sent with PPID 0.
                long.TryParse(payPeriodId, out ppid);

                Task<bool> updatePayrollPeriodTask = UpdatePayrollPeriodAsync(PayrollStatus.Submitted, payrollId, ppid, frequency);
                updatePayrollPeriodTask.Wait();

                SubmitPayrollPeriodResult = updatePayrollPeriodTask.Result;

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Payroll Period Updated", true);
                });
            }, token)
            .ContinueWith(e =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.LogFile));
                _eventAggregator.PublishProgress("Payroll Period Updated", true);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Awaitable form of the submit, taking a numeric id and so skipping the string parsing
        /// done by the wrapper.
        /// </summary>
        public async Task<bool> SubmitPayrollPeriodAsync(string payrollId, long payPeriodId, string frequency)
        {
            return await UpdatePayrollPeriodAsync(PayrollStatus.Submitted, payrollId, payPeriodId, frequency);
        }

        /// <summary>
        /// Result of the latest ResetPayrollPeriod run, true when the period was set back to New.
        /// </summary>
        public bool ResetPayrollPeriodResult { get; private set; }

        /// <summary>
        /// Same flow as SubmitPayrollPeriod, but it posts status New, which
        /// UpdatePayrollPeriodAsync routes to the newperiods endpoint.
        /// </summary>
        public void ResetPayrollPeriod(string payrollId, string payPeriodId, string frequency)
        {
            _ts = new CancellationTokenSource();
            CancellationToken token = _ts.Token;
            Task task = Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Updating Payroll Period...");

                long ppid = 0;
                long.TryParse(payPeriodId, out ppid);

                Task<bool> updatePayrollPeriodTask = UpdatePayrollPeriodAsync(PayrollStatus.New, payrollId, ppid, frequency);
                updatePayrollPeriodTask.Wait();

                ResetPayrollPeriodResult = updatePayrollPeriodTask.Result;

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Payroll Period Updated", true);
                });
            }, token)
            .ContinueWith(e =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.LogFile));
                _eventAggregator.PublishProgress("Payroll Period Updated", true);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        public async Task<bool> ResetPayrollPeriodAsync(string payrollId, long payPeriodId, string frequency)
        {
            return await UpdatePayrollPeriodAsync(PayrollStatus.New, payrollId, payPeriodId, frequency);
        }

        /// <summary>
        /// Result of the latest ApprovePayrollPeriod run.
        /// </summary>
        public bool ApprovePayrollPeriodResult { get; private set; }

        /// <summary>
        /// Same flow as the other status wrappers; it differs in its progress text and in
        /// publishing "Approve Payroll Period Failed" on error.
        /// </summary>
        public void ApprovePayrollPeriod(string payrollId, string payPeriodId, string frequency)
        {
            _ts = new CancellationTokenSource();
            CancellationToken token = _ts.Token;
            Task task = Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Approving Payroll Period...");

                long ppid = 0;
                long.TryParse(payPeriodId, out ppid);

                // Approval posts status Closed, the same status and endpoint that
                // ClosePayrollPeriod uses.
                Task<bool> updatePayrollPeriodTask = UpdatePayrollPeriodAsync(PayrollStatus.Closed, payrollId, ppid, frequency);
                updatePayrollPeriodTask.Wait();

                ApprovePayrollPeriodResult = updatePayrollPeriodTask.Result;

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Payroll Period Approved", true);
                });
            }, token)
            .ContinueWith(e =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.LogFile));
                _eventAggregator.PublishProgress("Approve Payroll Period Failed", true);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        public async Task<bool> ApprovePayrollPeriodAsync(string payrollId, long payPeriodId, string frequency)
        {
            return await UpdatePayrollPeriodAsync(PayrollStatus.Closed, payrollId, payPeriodId, frequency);
        }

        /// <summary>
        /// Result of the latest ClosePayrollPeriod run.
        /// </summary>
        public bool ClosePayrollPeriodResult { get; private set; }

        /// <summary>
        /// Same flow as the other status wrappers, posting status Closed.
        /// </summary>
        public void ClosePayrollPeriod(string payrollId, string payPeriodId, string frequency)
        {
            _ts = new CancellationTokenSource();
            CancellationToken token = _ts.Token;
            Task task = Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Closing Payroll Period...");

                long ppid = 0;
                long.TryParse(payPeriodId, out ppid);

                Task<bool> updatePayrollPeriodTask = UpdatePayrollPeriodAsync(PayrollStatus.Closed, payrollId, ppid, frequency);
                updatePayrollPeriodTask.Wait();

                ClosePayrollPeriodResult = updatePayrollPeriodTask.Result;

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Payroll Period Updated", true);
                });
            }, token)
            .ContinueWith(e =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.LogFile));
                _eventAggregator.PublishProgress("Payroll Period Updated", true);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        public async Task<bool> ClosePayrollPeriodAsync(string payrollId, long payPeriodId, string frequency)
        {
            return await UpdatePayrollPeriodAsync(PayrollStatus.Closed, payrollId, payPeriodId, frequency);
        }

        /// <summary>
        /// Result of the latest ActivatePayrollPeriod run.
        /// </summary>
        public bool ActivatePayrollPeriodResult { get; private set; }

        /// <summary>
        /// Same flow as the other status wrappers, posting status Active.
        /// </summary>
        public void ActivatePayrollPeriod(string payrollId, string payPeriodId, string frequency)
        {
            _ts = new CancellationTokenSource();
            CancellationToken token = _ts.Token;
            Task task = Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Updating Payroll Period...");

                long ppid = 0;
                long.TryParse(payPeriodId, out ppid);

                Task<bool> updatePayrollPeriodTask = UpdatePayrollPeriodAsync(PayrollStatus.Active, payrollId, ppid, frequency);
                updatePayrollPeriodTask.Wait();

                ActivatePayrollPeriodResult = updatePayrollPeriodTask.Result;

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Payroll Period Updated", true);
                });
            }, token)
            .ContinueWith(e =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.LogFile));
                _eventAggregator.PublishProgress("Payroll Period Updated", true);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        public async Task<bool> ActivatePayrollPeriodAsync(string payrollId, long payPeriodId, string frequency)
        {
            return await UpdatePayrollPeriodAsync(PayrollStatus.Active, payrollId, payPeriodId, frequency);
        }

        /// <summary>
        /// Shared worker for every status change: it picks an endpoint from the status, posts a
        /// minimal period body and returns whether the server answered with a success code.
        /// </summary>
        private async Task<bool> UpdatePayrollPeriodAsync(PayrollStatus status, string payrollId, long ppid, string frequency)
        {
            try
            {
                // The body carries only PPID, status and frequency; the payroll is identified
                // through the path, not through PID.
                PayrollPeriod pPeriod = new PayrollPeriod();
                pPeriod.PPID = ppid;
                pPeriod.Status = status;
                pPeriod.SetPayFrequency(frequency);

                string updateStatusPath = "";
                // Each handled status has its own collection route; for payrollId "P1" and Active
                // the request goes to "Users/{userid}/Payrolls/P1/v1/activeperiods".
                switch (status)
                {
                    case PayrollStatus.Active:
                        updateStatusPath = "v1/activeperiods";
                        break;
                    case PayrollStatus.Closed:
                        updateStatusPath = "v1/closedperiods";
                        break;
                    case PayrollStatus.New:
                        updateStatusPath = "v1/newperiods";
                        break;
                    case PayrollStatus.Submitted:
                        updateStatusPath = "v1/submittedperiods";
                        break;
                    default:
                        break;
                }

                // Any status outside the four cases leaves the path empty, and the method returns
                // false without sending a request or publishing a message.
                if (string.IsNullOrWhiteSpace(updateStatusPath))
                {
                    return false;
                }

                StringContent content = new StringContent(JsonConvert.SerializeObject(pPeriod));
                content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                using (HttpResponseMessage response = await _authContext.PostAsync("Users/{userid}/Payrolls/" + payrollId + "/" + updateStatusPath, content, this.Configuration))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        {
                            throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                        else
                        {
                            _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                    }

                    // Reached in event mode even on failure, so false here means the error message
                    // was already published.
                    return response.IsSuccessStatusCode;
                }
            }
            catch (AdalException e)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, e.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, e.ErrorCode));
                }
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (TaskCanceledException e)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
            }
            catch (Exception e)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
            }

            return false;
        }

        /// <summary>
        /// Downloads one named settings object, returning null when the request failed in event
        /// mode.
        /// </summary>
        public async Task<PayrollPeriodSettings> DownloadPayrollSettingsAsync(string name)
        {
            // The name "nopeip" is requested as "ip", so both names yield the same settings
            // object.
            if (name == "nopeip")
            {
                name = "ip";
            }

            try
            {
                using (HttpResponseMessage response = await _authContext.GetAsync("Payrolls/v1/Settings/" + name, this.Configuration))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        string json = await response.Content.ReadAsStringAsync();
                        // The deserialized object is returned straight from inside the using
                        // block; the response is disposed on the way out.
                        return JsonConvert.DeserializeObject<PayrollPeriodSettings>(json);
                    }
                    else
                    {
                        if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        {
                            throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                        else
                        {
                            _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                    }
                }
            }
            catch (AdalException e)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, e.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, e.ErrorCode));
                }
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (TaskCanceledException e)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
            }
            catch (Exception e)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
            }

            // Only reached after a published error in event mode.
            return null;
        }

        /// <summary>
        /// Posts a whole settings object and returns true only on a success status; the flag stays
        /// false on every error path in event mode.
        /// </summary>
        public async Task<bool> UploadPayrollSettingsAsync(PayrollPeriodSettings settings)
        {
            bool uploaded = false;

            try
            {
                StringContent content = new StringContent(JsonConvert.SerializeObject(settings));
                content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                // The settings go to the collection route; the JSON body identifies which settings
                // object is being sent.
                using (HttpResponseMessage response = await _authContext.PostAsync("Payrolls/v1/Settings/", content, this.Configuration))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        uploaded = true;
                    }
                    else
                    {
                        if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        {
                            throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                        else
                        {
                            _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                    }
                }
            }
            catch (AdalException e)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, e.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, e.ErrorCode));
                }
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (TaskCanceledException e)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
            }
            catch (Exception e)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
            }

            return uploaded;
        }

        public async Task DeletePayrollPeriod(string payrollId, string periodId)
        {
            // Composite format filled with the two ids, for example payroll "P1" and period "42"
            // give "Payrolls/P1/v1/Periods/42/Permanently".
            const string SERVICE = @"Payrolls/{0}/v1/Periods/{1}/Permanently";

            try
            {
                // There is no return value, so in event mode a failed delete is visible only
                // through the published message.
                using (HttpResponseMessage response = await _authContext.DeleteAsync(string.Format(SERVICE, payrollId, periodId), this.Configuration))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        {
                            throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                        else
                        {
                            _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                    }
                }
            }
            catch
            {
                // The bare rethrow keeps the original exception and stack; this method does not
                // convert errors into RPEException as the other methods do.
                throw;
            }
        }

        /// <summary>
        /// Notifies the payroll's administrative users that timesheets were submitted for one
        /// period, then clears that period's reminders.
        /// </summary>
        public async Task SubmitTimesheetNotificationAsync(string pid, string companyName, PayrollPeriod payrollPeriod)
        {
            // A separate PayrollAPI is built on the same aggregator, token source, auth context
            // and configuration, so its errors follow the same throw-or-publish setting.
            PayrollAPI payrollAPI = new PayrollAPI(_eventAggregator, _ts, _authContext, this.Configuration);
            // Keeps users with a role list containing the Administrator or Rapidfire description;
            // the query is lazy and is enumerated again inside SendTimesheetNotificationAsync.
            IEnumerable<User> accounts = (await payrollAPI.GetPayrollUsersAsync(pid)).Where(x => x.Roles != null && (x.Roles.Contains(Roles.Administrator.DescriptionAttr()) || x.Roles.Contains(Roles.Rapidfire.DescriptionAttr())));

            // The loop changes the User objects held by the fetched list, so the later enumeration
            // of the same query yields these same users with their Payroll attached.
            foreach (User account in accounts)
            {
                account.Payroll = new Payroll();
                account.Payroll.PID = pid;
                account.Payroll.Name = companyName;
                account.Payroll.Periods = new List<PayrollPeriod>();
                // Each user's payroll carries just this one period, which is the data serialized
                // as the notification body.
                account.Payroll.Periods.Add(payrollPeriod);
            }

            await SendTimesheetNotificationAsync(@"Email/Payroll/v1/TimesheetSubmit", accounts);
            // Passing null for both dates creates no reminders, so the wanted set is empty and the
            // sweep in ReplaceRemindersAsync deletes every existing reminder of this period for
            // the matching employees.
            await ReplaceRemindersAsync(null, null, payrollPeriod, companyName, pid);
        }

        /// <summary>
        /// Posts one notification per account to the given service, starting all requests before
        /// awaiting any of them.
        /// </summary>
        public async Task SendTimesheetNotificationAsync(string service, IEnumerable<User> accounts)
        {
            try
            {
                // The token is acquired once before the parallel posts begin.
                await _authContext.AquireToken();

                List<Task<HttpResponseMessage>> list = new List<Task<HttpResponseMessage>>();
                foreach (User account in accounts)
                {
                    StringContent content = new StringContent(JsonConvert.SerializeObject(account));
                    content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                    // Each PostAsync task starts immediately, so all requests are in flight at the
                    // same time.
                    list.Add(_authContext.PostAsync(service, content, this.Configuration));
                }

                foreach (Task<HttpResponseMessage> item in list)
                {
                    // Responses are awaited in list order; in throwing mode the first failed
                    // response throws and the rest of the list is not awaited.
                    HttpResponseMessage response = await item;

                    if (!response.IsSuccessStatusCode)
                    {
                        if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        {
                            throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                        else
                        {
                            _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Selects the employees who should receive reminders for this period and hands them to the
        /// reconciling overload.
        /// </summary>
        public async Task ReplaceRemindersAsync(DateTime? timesheetReminderDate, DateTime? timesheetDueDate, PayrollPeriod period, string companyName, string pid)
        {
            PayrollAPI payrollAPI = new PayrollAPI(_eventAggregator, _ts, _authContext, this.Configuration);

            List<User> accounts;
            // When the user fetch returns null or no users, nothing is changed on the server, not
            // even the deletion of stale reminders.
            if ((accounts = await payrollAPI.GetPayrollUsersAsync(pid)) != null && accounts.Count() > 0)
            {
                // An employee qualifies when their PayrollAccess lists no frequencies at all,
                // meaning all of them, or lists this period's frequency description; users whose
                // PayrollAccess is null are excluded.
                IEnumerable<User> remoteAccounts = accounts.Where(x => x.Roles != null && x.Roles.Contains(Roles.Employee.DescriptionAttr()) && x.PayrollAccess != null && (x.PayrollAccess.PayFrequencies.Count() == 0 || x.PayrollAccess.PayFrequencies.Contains(period.PayFrequency.DescriptionAttr())));

                // With no qualifying employees the reconciling overload is skipped, so existing
                // reminders are left as they are.
                if (remoteAccounts.Count() > 0)
                {
                    await ReplaceRemindersAsync(remoteAccounts, timesheetReminderDate, timesheetDueDate, period, companyName, pid);
                }
            }
        }

        /// <summary>
        /// Makes the server's reminders for one period match the wanted set built from the given
        /// users and dates. It creates or replaces one reminder per user and type, then deletes
        /// every fetched reminder that has no counterpart in that set.
        /// </summary>
        public async Task ReplaceRemindersAsync(IEnumerable<User> remoteAccounts, DateTime? timesheetReminderDate, DateTime? timesheetDueDate, PayrollPeriod period, string companyName, string pid)
        {
            try
            {
                // Reminders live under the period, for example
                // "Payrolls/P1/Periods/42/v1/Reminders", and every later get, post and delete uses
                // this same base.
                string service = @"Payrolls/" + pid + "/Periods/" + period.PPID.ToString() + "/v1/Reminders";

                List<Reminder> existingReminders = await GetReminders(service);
                // Collects every reminder that should exist after this call; the deletion sweep
                // below keys off this list.
                List<Reminder> masterReminders = new List<Reminder>();

                if (remoteAccounts != null && remoteAccounts.Count() > 0)
                {
                    foreach (User user in remoteAccounts)
                    {
                        if (timesheetDueDate.HasValue)
                        {
                            // Only dates after today's midnight count: a due date of today at
                            // 17:00 is later than today 00:00 and is kept, while any date from
                            // yesterday or earlier adds nothing, so its stale reminder is removed
                            // by the sweep.
                            if (timesheetDueDate.Value > DateTime.Now.Date)
                            {
                                // A due-type reminder uses the due date both as the date it fires
                                // and as its due date.
                                Reminder reminder = CreateReminder(timesheetDueDate, timesheetDueDate, period, companyName, user);
                                reminder.Type = ReminderType.TimesheetDue;

                                // The reminder is posted or replaced first and then recorded as
                                // wanted, so the sweep will not delete its matching entry.
                                await ReplaceReminder(service, existingReminders, reminder);
                                masterReminders.Add(reminder);
                            }
                        }

                        if (timesheetReminderDate.HasValue)
                        {
                            if (timesheetReminderDate.Value > DateTime.Now.Date)
                            {
                                // A reminder-type entry fires on the reminder date but still
                                // carries the due date, which may be null and then leaves DueDate
                                // unset.
                                Reminder reminder = CreateReminder(timesheetReminderDate, timesheetDueDate, period, companyName, user);
                                reminder.Type = ReminderType.TimesheetReminder;

                                await ReplaceReminder(service, existingReminders, reminder);
                                masterReminders.Add(reminder);
                            }
                        }
                    }
                }

                // A null list means the fetch failed in event mode, and the sweep is skipped so
                // nothing is deleted on incomplete information.
                if (existingReminders != null && existingReminders.Count > 0)
                {
                    // Walking backwards lets items be removed from the list without shifting the
                    // indexes still to visit.
                    for (int i = existingReminders.Count - 1; i >= 0; i--)
                    {
                        Reminder reminder = existingReminders[i];
                        // An existing reminder survives only if a wanted reminder has the same
                        // PPID, address and type. For example, if the server holds user A's due
                        // reminder and user B's reminder-type entry, and only user A's due
                        // reminder is wanted, then user B's entry is deleted.
                        if (MatchReminder(masterReminders, reminder) == null)
                        {
                            await DeleteReminder(service, reminder.RID);
                            existingReminders.Remove(reminder);
                        }
                    }

                    // Second pass over what remains, removing any reminder whose address appears
                    // in no wanted reminder.
                    if (existingReminders.Count > 0)
                    {
                        for (int i = existingReminders.Count - 1; i >= 0; i--)
                        {
                            Reminder reminder = existingReminders[i];
                            if (masterReminders.Select<Reminder, string>(x => x.ToEmailAddress).Count<string>((x => x == reminder.ToEmailAddress)) == 0)
                            {
                                await DeleteReminder(service, reminder.RID);
                                existingReminders.Remove(reminder);
                            }
                        }
                    }
                }
            }
            catch (AdalException e)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, e.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, e.ErrorCode));
                }
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (TaskCanceledException e)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
            }
            catch (Exception e)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, LogType.LogFile));
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Fetches the reminders of one period, requesting page 1 only, so any reminders beyond
        /// that page take no part in matching or deletion.
        /// </summary>
        private async Task<List<Reminder>> GetReminders(string service)
        {
            using (HttpResponseMessage response = await _authContext.GetAsync(service + @"?page=1", this.Configuration))
            {
                if (response.IsSuccessStatusCode)
                {
                    string json = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<List<Reminder>>(json);
                }
                else
                {
                    if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                    {
                        throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                    }
                    else
                    {
                        _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                    }
                }
            }

            // Null after a published error in event mode; MatchReminder and the sweep both treat
            // null as "no existing reminders".
            return null;
        }

        /// <summary>
        /// Posts the reminder if no existing one has its PPID, address and type; otherwise replaces
        /// it only when its dates moved.
        /// </summary>
        private async Task ReplaceReminder(string service, List<Reminder> reminders, Reminder reminder)
        {
            Reminder existing = MatchReminder(reminders, reminder);
            if (existing != null)
            {
                // Only the date parts are compared, so an existing reminder whose times differ but
                // whose days match is left untouched and no request is sent.
                if (existing.ReminderDate.Date != reminder.ReminderDate.Date || existing.DueDate.Date != reminder.DueDate.Date)
                {
                    // The old reminder is deleted before the new one is posted; the fetched list
                    // still holds the old entry, which then matches the wanted reminder in the
                    // sweep and is not deleted a second time.
                    await DeleteReminder(service, existing.RID);
                    await PostReminder(service, reminder);
                }
            }
            else
            {
                await PostReminder(service, reminder);
            }
        }

        /// <summary>
        /// Posts one reminder as JSON to the period's reminder collection and applies the
        /// throw-or-publish rule to error responses.
        /// </summary>
        private async Task PostReminder(string service, Reminder reminder)
        {
            try
            {
                StringContent content = new StringContent(JsonConvert.SerializeObject(reminder));
                content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                using (HttpResponseMessage response = await _authContext.PostAsync(service, content, this.Configuration))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        {
                            throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                        else
                        {
                            _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes one reminder by appending its id to the collection path, for example
        /// ".../v1/Reminders/R7".
        /// </summary>
        private async Task DeleteReminder(string service, string rID)
        {
            try
            {
                using (HttpResponseMessage response = await _authContext.DeleteAsync(service + @"/" + rID, this.Configuration))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        {
                            throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                        else
                        {
                            _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Looks up a reminder by identity rather than by id, so freshly built reminders, which
        /// have no RID yet, can be matched against fetched ones.
        /// </summary>
        private static Reminder MatchReminder(List<Reminder> reminders, Reminder reminder)
        {
            if (reminders == null)
            {
                return null;
            }

            // Identity is PPID, destination address and type together, and the first match wins if
            // the list holds duplicates.
            return reminders.FirstOrDefault(x => x.PPID == reminder.PPID && x.ToEmailAddress == reminder.ToEmailAddress && x.Type == reminder.Type);
        }

        /// <summary>
        /// Builds an unsaved reminder for one user and period, filling in the display text from the
        /// period and copying the dates only when they are present.
        /// </summary>
        private static Reminder CreateReminder(DateTime? timesheetReminderDate, DateTime? timesheetDueDate, PayrollPeriod period, string companyName, User user)
        {
            Reminder reminder = new Reminder();
            reminder.CompanyName = companyName;
            reminder.ToEmailAddress = user.EmailAddress;
            reminder.PPID = period.PPID;
            // The payroll year is shown as the previous tax year and the tax year, so TaxYear 100
            // gives "99/100".
            reminder.PayrollYear = (period.TaxYear - 1).ToString() + @"/" + period.TaxYear;
            // The period label is the full frequency description from Utils, a space and the
            // period number, for example the description followed by " 7" for period 7.
            reminder.PayrollPeriod = Utils.PayFrequencyFullDescription(period.PayFrequency.DescriptionAttr()) + " " + period.PeriodNo.ToString();

            // A null date leaves the property at whatever value a new Reminder holds.
            if (timesheetReminderDate.HasValue)
            {
                reminder.ReminderDate = timesheetReminderDate.Value;
            }

            if (timesheetDueDate.HasValue)
            {
                reminder.DueDate = timesheetDueDate.Value;
            }

            return reminder;
        }

        #endregion
    }
}
