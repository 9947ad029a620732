/*
 * Wraps the payroll service's timesheet-period endpoints for a COM client: it uploads a period's
 * timesheet data, reads that data back page by page, reads per-employee change dates, and joins
 * all of it onto each employee record. Each public void method parses its string ids and starts a
 * background task. That task waits on the matching async method, stores the outcome in a result
 * property and publishes progress text through the shared event aggregator, and the caller reads
 * the property afterwards. All async methods share one error rule: when
 * Configuration.ThrowExceptionsInsteadOfUsingEvents is set they raise RPEException; otherwise they
 * publish the message and return false or null. The aggregator, auth context, cancellation source
 * and configuration come from the four-argument constructor and are handed on to the other API
 * classes this one creates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory;
using Newtonsoft.Json;
using RemoteEntryWebModels;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Environment = System.Environment;


namespace RemoteEntryPayrollModule
{
    /// <summary>
    /// ClassInterfaceType.None means COM clients reach this class only through
    /// IPayrollPeriodDataAPI, with no generated class interface, and the fixed Guid keeps the class
    /// id stable across builds.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1A766DA0-CCA5-4BA1-ACDB-A8EB073CE69B")]
    public class PayrollPeriodDataAPI : IPayrollPeriodDataAPI
    {
        /// <summary>
        /// COM activation needs a public parameterless constructor. An instance made this way has a
        /// null aggregator, auth context and configuration, and only Configuration can be set
        /// afterwards through its public setter.
        /// </summary>
        public PayrollPeriodDataAPI()
        {
        }
        /// <summary>
        /// The same four dependencies are passed unchanged to the EmployeesAPI, PayrollAPI and
        /// PayrollPeriodAPI instances built further down, so all calls share one auth context and
        /// one message channel.
        /// </summary>
        public PayrollPeriodDataAPI(EventAggregator eventAggregator, CancellationTokenSource ts, AuthContext authContext, Configuration configuration)
        {
            _eventAggregator = eventAggregator;
            // The source stored here lasts only until the first wrapper call, because every
            // wrapper replaces _ts with a new one.
            _ts = ts;
            _authContext = authContext;
            Configuration = configuration;
        }

        #region - public methods -

        #region - send timesheet data -

        /// <summary>
        /// Defaults to false and holds the outcome of the most recent upload whose background task
        /// reached its end; a faulted run leaves the earlier value in place.
        /// </summary>
        public bool SendTimesheetPeriodDataResult { get; private set; }


        /// <summary>
        /// Returns at once; the upload runs on a pool thread. Callers learn the outcome from the
        /// progress messages and then read SendTimesheetPeriodDataResult.
        /// </summary>
        public void SendTimesheetPeriodData(string pid, long ppid, TimesheetPeriodData timesheetData)
        {
            // A fresh source per call; its token goes only to StartNew, so it decides whether the
            // body starts at all and is not passed into the HTTP call.
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            Task.Factory.StartNew(() =>
            {
                // The false flag marks this progress message as not final; the completion and
                // failure messages below pass true.
                _eventAggregator.PublishProgress("Uploading Timesheet Data...", false);

                // Wait blocks this worker thread, not the caller. An exception escaping the async
                // method arrives wrapped in an AggregateException, which faults the outer task and
                // triggers the continuation below.
                Task<bool> task = SendTimesheetPeriodDataAsync(pid, ppid, timesheetData);
                task.Wait();

                // Set before the completion message is scheduled, so a listener reacting to
                // "Complete" reads the new value.
                SendTimesheetPeriodDataResult = task.Result;

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Uploading Timesheet Data Complete", true);
                });
            }, ct).ContinueWith(e =>
            {
                // Runs only when the body faulted, which in throwing mode includes any
                // RPEException from the async method; e.Exception is the AggregateException from
                // the outer task.
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.ERR));
                _eventAggregator.PublishProgress("Uploading Timesheet Data Failed", true);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }


      
        /// <summary>
        /// Returns true only for a success status. In event mode every failure is published and the
        /// method returns false, while in throwing mode failures surface as RPEException.
        /// </summary>
        public async Task<bool> SendTimesheetPeriodDataAsync(string pid, long ppid, TimesheetPeriodData timesheetData)
        {
            try
            {
                // The whole TimesheetPeriodData object is serialized in one request, with no
                // paging on upload. The content type is replaced because StringContent defaults to
                // text/plain.
                var content = new StringContent(JsonConvert.SerializeObject(timesheetData));
                content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                // The path is built by concatenation with pid and ppid inserted verbatim; the
                // {userid} segment is passed to AuthContext.PostAsync exactly as written.
                var response = await _authContext.PostAsync("Users/{userid}/Payrolls/" + pid + "/Periods/" + ppid + "/v1/Data", content, Configuration);

                if (response.IsSuccessStatusCode)
                {
                    return true;
                }

                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    // The response body is read here only to build the error text; the success
                    // path never reads it.
                    throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                }

                // In event mode control falls out of the try block to the final return false.
                _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
            }
            catch (AdalException aex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    // Authentication failures carry their own ErrorCode into the message, unlike
                    // the other catches, which use LogType.ERR.
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }

                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
            }
            catch (RPEException)
            {
                throw;
            }
            catch (TaskCanceledException e)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, LogType.ERR));
                }

                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, LogType.ERR));
            }
            catch (Exception e)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, LogType.ERR));
                }

                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, LogType.ERR));
            }
            // Reached only in event mode, after a failure has been published.
            return false;
        }
        #endregion

        #region - get timesheet data -

        /// <summary>
        /// Overwritten by every run that completes, so a failed fetch in event mode sets it back to
        /// null.
        /// </summary>
        public TimesheetPeriodData GetTimesheetPeriodDataResult { get; private set; }

        /// <summary>
        /// ppid and tid arrive as strings from COM and are parsed here; pid goes to the URL
        /// unparsed.
        /// </summary>
        public void GetTimesheetPeriodData(string pid, string ppid, string tid)
        {
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;

            long validPPId;
            // When an id fails to parse, the method returns before any task or progress message
            // exists, so the caller gets no signal and the result property keeps its old value.
            // For example, ppid "12a" returns here.
            if (!long.TryParse(ppid, out validPPId))
            {
                return;
            }
            long validTId;
            if (!long.TryParse(tid, out validTId))
            {
                return;
            }

            Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Retrieving Timesheet Data...", false);

                // Runs the paging loop of GetTimesheetPeriodDataAsync, so the stored result is
                // every page merged into one object.
                Task<TimesheetPeriodData> task = GetTimesheetPeriodDataAsync(pid, validPPId, validTId);
                task.Wait();

                GetTimesheetPeriodDataResult = task.Result;

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Retrieving Timesheet Data Complete", true);
                });
            }, ct).ContinueWith(e =>
            {
                // This fault path publishes the exception and a "Failed" progress message, and it
                // leaves GetTimesheetPeriodDataResult untouched.
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.ERR));
                _eventAggregator.PublishProgress("Retrieving Timesheet Data Failed", true);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        #endregion

        #region - get timesheet data date changed -

        /// <summary>
        /// Fetches one record per employee for the period;
        /// GetAllEmployeesExpandedAndTimesheetPeriodDataAsync uses only their EID and DateChanged.
        /// Returns null on any handled failure, and also when the body deserializes to null.
        /// </summary>
        public async Task<List<TimesheetPeriodData>> GetTimesheetPeriodDateChangedAsync(string pid, long ppid, long tid)
        {
            List<TimesheetPeriodData> employeesTsData = null;

            try
            {
                // Utils builds this URL, unlike the other methods here, which build their paths
                // inline.
                string url = Utils.GetEmployeeDateChangedURL(pid, ppid, tid);

                HttpResponseMessage response = await _authContext.GetAsync(url, Configuration);

                if (response.IsSuccessStatusCode)
                {
                    string responseString = await response.Content.ReadAsStringAsync();
                    // A body of "[]" gives an empty list rather than null, and the merge step
                    // treats both the same way.
                    employeesTsData = JsonConvert.DeserializeObject<List<TimesheetPeriodData>>(responseString);
                }
                else
                {
                    if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                    {
                        throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                    }

                    _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                }
            }
            catch (AdalException aex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }

                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
            }
            catch (RPEException)
            {
                throw;
            }
            catch (TaskCanceledException e)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, LogType.ERR));
                }

                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, LogType.ERR));
            }
            catch (Exception e)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, LogType.ERR));
                }

                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, LogType.ERR));
            }
            return employeesTsData;
        }
        #endregion


        #region - get timesheet period data async -

        /// <summary>
        /// Requests page 1, 2, 3 and so on, appending each page's six lists into one combined
        /// object. It stops once the longest list on the last page no longer equals
        /// Configuration.MaxPageSize.
        /// </summary>
        public async Task<TimesheetPeriodData> GetTimesheetPeriodDataAsync(string pid, long ppid, long tid)
        {
            try
            {
                int page = 1;
                // tsMaster collects the merged result, and ts holds only the latest page, which
                // drives the loop condition.
                TimesheetPeriodData tsMaster = null;
                TimesheetPeriodData ts = null;

                do
                {
                    // The page number is the only part of the URL that changes between iterations.
                    HttpResponseMessage response = await _authContext.GetAsync("Users/{userid}/Payrolls/" + pid + "/Periods/" + ppid + "/timesheets/" + tid + "/v1/data" + string.Format("?page={0}", page), Configuration);

                    if (response.IsSuccessStatusCode)
                    {
                        string responseString = await response.Content.ReadAsStringAsync();
                        ts = JsonConvert.DeserializeObject<TimesheetPeriodData>(responseString);

                        if (ts != null)
                        {
                            // PID and PPID are taken from the first non-null page only; later
                            // pages add list entries but never change them.
                            if (tsMaster == null)
                            {
                                tsMaster = new TimesheetPeriodData();
                                tsMaster.PID = ts.PID;
                                tsMaster.PPID = ts.PPID;
                            }

                            // Empty or missing lists on a page are skipped, so a category that
                            // never appears stays null in tsMaster rather than becoming an empty
                            // list.
                            if (ts.Adjustments != null && ts.Adjustments.Count > 0)
                            {
                                if (tsMaster.Adjustments == null) { tsMaster.Adjustments = new List<EmployeeAdjustment>(); }
                                tsMaster.Adjustments.AddRange(ts.Adjustments);
                            }

                            if (ts.Holidays != null && ts.Holidays.Count > 0)
                            {
                                if (tsMaster.Holidays == null) { tsMaster.Holidays = new List<EmployeeHoliday>(); }
                                tsMaster.Holidays.AddRange(ts.Holidays);
                            }

                            if (ts.Hours != null && ts.Hours.Count > 0)
                            {
                                if (tsMaster.Hours == null) { tsMaster.Hours = new List<EmployeeHour>(); }
                                tsMaster.Hours.AddRange(ts.Hours);
                            }

                            if (ts.Salaries != null && ts.Salaries.Count > 0)
                            {
                                if (tsMaster.Salaries == null) { tsMaster.Salaries = new List<EmployeeSalary>(); }
                                tsMaster.Salaries.AddRange(ts.Salaries);
                            }

                            if (ts.Sickness != null && ts.Sickness.Count > 0)
                            {
                                if (tsMaster.Sickness == null) { tsMaster.Sickness = new List<EmployeeSickness>(); }
                                tsMaster.Sickness.AddRange(ts.Sickness);
                            }

                            if (ts.StatPayments != null && ts.StatPayments.Count > 0)
                            {
                                if (tsMaster.StatPayments == null) { tsMaster.StatPayments = new List<EmployeeStatPayment>(); }
                                tsMaster.StatPayments.AddRange(ts.StatPayments);
                            }
                        }
                    }
                    else
                    {
                        // Clearing ts makes GetCountForTimesheetConfig return -1, which ends the
                        // loop. In event mode the pages merged so far are still returned.
                        ts = null;

                        if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        {
                            throw new RPEException(
                                Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode,
                                    await response.Content.ReadAsStringAsync()));
                        }

                        _eventAggregator.PublishMessage(
                            Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode,
                                await response.Content.ReadAsStringAsync()));
                    }

                    // The loop repeats while the largest list on the last page is exactly
                    // MaxPageSize. With MaxPageSize 100: page 1 has Hours 100 and Salaries 20, so
                    // the max is 100 and page 2 is requested; page 2 has Hours 40, so the max is
                    // 40 and the loop stops.
                    page++;
                } while (Configuration.MaxPageSize == this.GetCountForTimesheetConfig(ts));

                // Null when the first page failed in event mode or deserialized to null, since
                // tsMaster is created only from a non-null page.
                return tsMaster;
            }
            catch (AdalException aex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }

                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
            }
            catch (RPEException)
            {
                throw;
            }
            catch (TaskCanceledException e)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, LogType.ERR));
                }

                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, LogType.ERR));
            }
            catch (Exception e)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, LogType.ERR));
                }

                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, LogType.ERR));
            }

            // Reached only in event mode after a handled exception. Pages merged before the
            // exception are dropped, which differs from the bad-status path.
            return null;
        }

        /// <summary>
        /// Returns the size of the largest of the six lists on one page, or -1 when the page is
        /// null or every list is null.
        /// </summary>
        private int GetCountForTimesheetConfig(TimesheetPeriodData ts)
        {
            // -1 rather than 0 makes a missing page differ from a page whose lists are all present
            // but empty, which count 0.
            int count = -1;

            if (ts != null)
            {
                if (ts.Adjustments != null && ts.Adjustments.Count > count) { count = ts.Adjustments.Count; }
                if (ts.Holidays != null && ts.Holidays.Count > count) { count = ts.Holidays.Count; }
                if (ts.Hours != null && ts.Hours.Count > count) { count = ts.Hours.Count; }
                if (ts.Salaries != null && ts.Salaries.Count > count) { count = ts.Salaries.Count; }
                if (ts.Sickness != null && ts.Sickness.Count > count) { count = ts.Sickness.Count; }
                if (ts.StatPayments != null && ts.StatPayments.Count > count) { count = ts.StatPayments.Count; }
            }

            return count;
        }

        #endregion


        #region - timesheet data -

        /// <summary>
        /// Loads employees without checking the period's status, because it calls the
        /// four-parameter overload directly.
        /// </summary>
        public void GetAllEmployeesExpandedAndTimesheetPeriodData(string pid, string frequency, string ppid, string tid)
        {
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;

            long validPeriodId;
            long validTimesheetId;

            // A bad ppid or tid returns silently here, with no task started and no progress
            // message.
            if (!long.TryParse(ppid, out validPeriodId))
            {
                return;
            }

            if (!long.TryParse(tid, out validTimesheetId))
            {
                return;
            }

            Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Retrieving Timesheet Data...", false);

                Task<List<Employee>> task = GetAllEmployeesExpandedAndTimesheetPeriodDataAsync(pid, frequency, validPeriodId, validTimesheetId);
                task.Wait();

                // A null result is not stored, so the property keeps the list from the previous
                // successful run.
                if (task.Result != null)
                {
                    // Copies the generic list into an ArrayList, the type that
                    // GetAllEmployeesExpandedAndTimesheetPeriodDataResult exposes. The Employee
                    // objects themselves are shared, not cloned.
                    GetAllEmployeesExpandedAndTimesheetPeriodDataResult = new ArrayList(task.Result);
                }

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Retrieving Timesheet Data Complete", true);
                });
            }, ct).ContinueWith(e =>
            {
                // Faults are published here; the result property is left as it was.
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.ERR));
                _eventAggregator.PublishProgress("Retrieving Timesheet Data Complete", true);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// This method returns <see cref="Employee"/> list for a Submitted <see cref="PayrollPeriod"/>
        /// Status = Submitted
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="frequency"></param>
        /// <param name="ppid"></param>
        /// <param name="tid"></param>
        public void GetAllEmployeesExpandedAndTimesheetPeriodDataSubmittedOnly(string pid, string frequency, string ppid, string tid)
        {
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;

            long validPeriodId;
            if (!long.TryParse(ppid, out validPeriodId))
            {
                return;
            }

            long validTimesheetId;
            if (!long.TryParse(tid, out validTimesheetId))
            {
                return;
            }

            Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Retrieving Timesheet Data...", false);

                // The trailing true routes through the status check, so a period that is not
                // Submitted yields null, and the stored list stays unchanged.
                Task<List<Employee>> task = GetAllEmployeesExpandedAndTimesheetPeriodDataAsync(pid, frequency, validPeriodId, validTimesheetId, true);
                task.Wait();

                if (task.Result != null)
                {
                    // Writes the backing field directly, which is the same storage the property's
                    // private setter uses.
                    this._getAllEmployeesExpandedAndTimesheetPeriodDataResult = new ArrayList(task.Result);
                }

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Retrieving Timesheet Data Complete", true);
                });
            }, ct).ContinueWith(e =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.ERR));
                _eventAggregator.PublishProgress("Retrieving Timesheet Data Failed", true);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }



        #region -  get all employees expanded and timesheet period data async -

        /// <summary>
        /// This method returns <see cref="Employee"/> list if the <see cref="PayrollPeriod"/> Status = Submitted
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="frequency"></param>
        /// <param name="ppid"></param>
        /// <param name="tid"></param>
        /// <param name="submittedDataOnly"></param>
        /// <returns></returns>
        public async Task<List<Employee>> GetAllEmployeesExpandedAndTimesheetPeriodDataAsync(string pid, string frequency, long ppid, long tid, bool submittedDataOnly)
        {
            // When false, this overload simply forwards to the four-parameter method.
            if (submittedDataOnly)
            {
                // A PayrollPeriodAPI built from this instance's own dependencies, so its errors
                // follow the same throw-or-publish setting.
                PayrollPeriodAPI payrollperiodAPI = new PayrollPeriodAPI(_eventAggregator, _ts, _authContext, Configuration);
                List<PayrollPeriod> data = await payrollperiodAPI.GetPayrollPeriodsAsync(pid);

                if (data != null)
                {
                    // Matches on PPID among all periods of the payroll; the first match wins.
                    PayrollPeriod period = data.FirstOrDefault(x => x.PPID == ppid);
                    if (period != null && period.Status == PayrollStatus.Submitted)
                    {
                        return await this.GetAllEmployeesExpandedAndTimesheetPeriodDataAsync(pid, frequency, ppid, tid);
                    }
                }
                // The caller gets the same null whether the periods failed to load, the period is
                // absent, or its status is not Submitted.
                return null;
            }

            return await this.GetAllEmployeesExpandedAndTimesheetPeriodDataAsync(pid, frequency, ppid, tid);
        }


        /// <summary>
        /// This is the core <see cref="Employee"/> list method
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="frequency"></param>
        /// <param name="ppid"></param>
        /// <param name="tid"></param>
        /// <returns></returns>
        public async Task<List<Employee>> GetAllEmployeesExpandedAndTimesheetPeriodDataAsync(string pid, string frequency, long ppid, long tid)
        {
            // Makes four calls in sequence: employees, merged period data, timesheet config, then
            // change dates. After that it distributes the period data to each employee by EID.
            try
            {
                // Both helpers are created on every call and share this instance's dependencies.
                EmployeesAPI employeeAPI = new EmployeesAPI(_eventAggregator, _ts, _authContext, Configuration);
                PayrollAPI payrollAPI = new PayrollAPI(_eventAggregator, _ts, _authContext, Configuration);

                // get the employees
                var emps = await employeeAPI.GetAllEmployeesAllExpandedAsync(pid, frequency, ppid);

                // get the employee period data
                var masterData = await GetTimesheetPeriodDataAsync(pid, ppid, tid);

                // get the timesheet config
                var tsConfig = await payrollAPI.GetTimesheetConfigAsync(pid, frequency);

                // get employees ts data
                var employeesTsData = await GetTimesheetPeriodDateChangedAsync(pid, ppid, tid);

                // A null employee list skips all merging and is returned as null. The other three
                // results may each be null on their own, and each merge step checks for that.
                if (emps != null)
                {
                    foreach (var emp in emps)
                    {
                        // last updated by data
                        var employeeTsData = employeesTsData == null ? null : employeesTsData.FirstOrDefault(x => x.EID == emp.EID);

                        // Only DateChanged is copied from the per-employee record. PeriodData is
                        // created on demand, so employees with no matching record keep whatever
                        // PeriodData they arrived with.
                        if (employeeTsData != null)
                        {
                            if (emp.PeriodData == null) { emp.PeriodData = new TimesheetPeriodData(); }

                            emp.PeriodData.DateChanged = employeeTsData.DateChanged;
                        }

                        // adj data
                        if (masterData != null && masterData.Adjustments != null && masterData.Adjustments.Count > 0 && masterData.Adjustments.Count(a => a.EID == emp.EID) > 0)
                        {
                            // PeriodData and the list are created lazily, so an employee with no
                            // matching entries in a category keeps a null list there.
                            if (emp.PeriodData == null) { emp.PeriodData = new TimesheetPeriodData(); }
                            if (emp.PeriodData.Adjustments == null) { emp.PeriodData.Adjustments = new List<EmployeeAdjustment>(); }

                            // Entries are appended, not replaced, so any adjustments already on
                            // the employee stay. If masterData holds 3 adjustments and 2 have EID
                            // 7, employee 7 gains those 2.
                            emp.PeriodData.Adjustments.AddRange(masterData.Adjustments.Where(a => a.EID == emp.EID));

                            // put the timesheet data nested within employeeAdjustment.FieldId into the employeeAdjustment.Field property
                            if (tsConfig != null)
                            {
                                // The loop covers every adjustment on the employee, including ones
                                // that were already there. Field becomes null when no configured
                                // field has a matching PFID.
                                foreach (var adj in emp.PeriodData.Adjustments)
                                {
                                    adj.Field = tsConfig.TimesheetFields.FirstOrDefault(x => x.PFID == adj.PFID);
                                }
                            }
                        }

                        // hour data
                        if (masterData != null && masterData.Hours != null && masterData.Hours.Count > 0 && masterData.Hours.Count(a => a.EID == emp.EID) > 0)
                        {
                            // Hours follow the same append-then-resolve pattern as adjustments,
                            // matched on EID and then PFID.
                            if (emp.PeriodData == null) { emp.PeriodData = new TimesheetPeriodData(); }
                            if (emp.PeriodData.Hours == null) { emp.PeriodData.Hours = new List<EmployeeHour>(); }

                            emp.PeriodData.Hours.AddRange(masterData.Hours.Where(a => a.EID == emp.EID));

                            // put the timesheet data nested within employeeAdjustment.FieldId into the employeeAdjustment.Field property
                            if (tsConfig != null)
                            {
                                foreach (var hour in emp.PeriodData.Hours)
                                {
                                    hour.Field = tsConfig.TimesheetFields.FirstOrDefault(x => x.PFID == hour.PFID);
                                }
                            }
                        }

                        // holiday data
                        if (masterData != null && masterData.Holidays != null && masterData.Holidays.Count > 0 && masterData.Holidays.Count(a => a.EID == emp.EID) > 0)
                        {
                            // Holidays use the same pattern as adjustments: a lazily created list,
                            // entries appended by EID, then Field resolved by PFID.
                            if (emp.PeriodData == null) { emp.PeriodData = new TimesheetPeriodData(); }
                            if (emp.PeriodData.Holidays == null) { emp.PeriodData.Holidays = new List<EmployeeHoliday>(); }

                            emp.PeriodData.Holidays.AddRange(masterData.Holidays.Where(a => a.EID == emp.EID));

                            // put the timesheet data nested within employeeAdjustment.FieldId into the employeeAdjustment.Field property
                            if (tsConfig != null)
                            {
                                foreach (var hol in emp.PeriodData.Holidays)
                                {
                                    hol.Field = tsConfig.TimesheetFields.FirstOrDefault(x => x.PFID == hol.PFID);
                                }
                            }
                        }

                        // salary data
                        if (masterData != null && masterData.Salaries != null && masterData.Salaries.Count > 0 && masterData.Salaries.Count(a => a.EID == emp.EID) > 0)
                        {
                            // Salaries use the same pattern as adjustments: a lazily created list,
                            // entries appended by EID, then Field resolved by PFID.
                            if (emp.PeriodData == null) { emp.PeriodData = new TimesheetPeriodData(); }
                            if (emp.PeriodData.Salaries == null) { emp.PeriodData.Salaries = new List<EmployeeSalary>(); }

                            emp.PeriodData.Salaries.AddRange(masterData.Salaries.Where(a => a.EID == emp.EID));

                            // put the timesheet data nested within employeeAdjustment.FieldId into the employeeAdjustment.Field property
                            if (tsConfig != null)
                            {
                                foreach (var sal in emp.PeriodData.Salaries)
                                {
                                    sal.Field = tsConfig.TimesheetFields.FirstOrDefault(x => x.PFID == sal.PFID);
                                }
                            }
                        }

                        // sickness data
                        if (masterData != null && masterData.Sickness != null && masterData.Sickness.Count > 0 && masterData.Sickness.Count(a => a.EID == emp.EID) > 0)
                        {
                            // Sickness uses the same pattern as adjustments: a lazily created
                            // list, entries appended by EID, then Field resolved by PFID.
                            if (emp.PeriodData == null) { emp.PeriodData = new TimesheetPeriodData(); }
                            if (emp.PeriodData.Sickness == null) { emp.PeriodData.Sickness = new List<EmployeeSickness>(); }

                            emp.PeriodData.Sickness.AddRange(masterData.Sickness.Where(a => a.EID == emp.EID));

                            // put the timesheet data nested within employeeAdjustment.FieldId into the employeeAdjustment.Field property
                            if (tsConfig != null)
                            {
                                foreach (var sick in emp.PeriodData.Sickness)
                                {
                                    sick.Field = tsConfig.TimesheetFields.FirstOrDefault(x => x.PFID == sick.PFID);
                                }
                            }
                        }

                        // statepayment data
                        if (masterData != null && masterData.StatPayments != null && masterData.StatPayments.Count > 0 && masterData.StatPayments.Count(a => a.EID == emp.EID) > 0)
                        {
                            // Statutory payments use the same pattern as adjustments: a lazily
                            // created list, entries appended by EID, then Field resolved by PFID.
                            if (emp.PeriodData == null) { emp.PeriodData = new TimesheetPeriodData(); }
                            if (emp.PeriodData.StatPayments == null) { emp.PeriodData.StatPayments = new List<EmployeeStatPayment>(); }

                            emp.PeriodData.StatPayments.AddRange(masterData.StatPayments.Where(a => a.EID == emp.EID));

                            // put the timesheet data nested within employeeAdjustment.FieldId into the employeeAdjustment.Field property
                            if (tsConfig != null)
                            {
                                foreach (var stat in emp.PeriodData.StatPayments)
                                {
                                    stat.Field = tsConfig.TimesheetFields.FirstOrDefault(x => x.PFID == stat.PFID);
                                }
                            }
                        }
                    }
                }

                // Returns the same Employee objects the employees call produced, now carrying the
                // merged period data.
                return emps;
            }
            catch (AdalException aex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }

                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
            }
            catch (RPEException)
            {
                throw;
            }
            catch (TaskCanceledException e)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, LogType.ERR));
                }

                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, LogType.ERR));
            }
            catch (Exception e)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(e, LogType.ERR));
                }

                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e, LogType.ERR));
            }

            // Reached only in event mode after a published exception; the employees loaded before
            // the failure are discarded.
            return null;
        }

        #endregion

        /// <summary>
        /// Holds the list from the most recent successful load by either employee wrapper. It is
        /// null until one completes, and a later null result does not clear it.
        /// </summary>
        public ArrayList GetAllEmployeesExpandedAndTimesheetPeriodDataResult
        {
            get
            {
                try
                {
                    return _getAllEmployeesExpandedAndTimesheetPeriodDataResult;
                }
                catch
                {
                    return null;
                }
            }

            // Private, so only the background tasks in this class can change the stored list.
            private set
            {
                _getAllEmployeesExpandedAndTimesheetPeriodDataResult = value;
            }
        }


        #endregion
        #endregion

        #region - private properties -

        /// <summary>
        /// Shared by every request this instance makes and by every helper API it creates.
        /// </summary>
        private AuthContext _authContext;
        private EventAggregator _eventAggregator { get; set; }
        /// <summary>
        /// Replaced by each wrapper call; the helper APIs created in the core employee method
        /// receive whichever source is current at that moment.
        /// </summary>
        private CancellationTokenSource _ts { get; set; }

        /// <summary>
        /// Backing store for GetAllEmployeesExpandedAndTimesheetPeriodDataResult. Both employee
        /// wrappers write it: one through the setter, the other directly.
        /// </summary>
        private ArrayList _getAllEmployeesExpandedAndTimesheetPeriodDataResult;

        #endregion

        /// <summary>
        /// Read on every call for ThrowExceptionsInsteadOfUsingEvents and MaxPageSize, and passed
        /// to each HTTP call, so a change takes effect on the next request.
        /// </summary>
        public Configuration Configuration { get; set; }
    }
}
