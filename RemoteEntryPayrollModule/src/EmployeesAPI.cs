/*
 * Wraps a remote payroll service's employee endpoints for a COM-visible client. It reads, adds,
 * updates, replaces and deletes employees, and handles their basic, employment, bank and statutory
 * details, cost splits, split analyses and per-period deleted-employee lists. Most async methods
 * send requests through the auth context's HTTP helpers and, on failure, either throw RPEException
 * or publish a message through the event aggregator, depending on
 * Configuration.ThrowExceptionsInsteadOfUsingEvents; on the publishing path they return null,
 * false or nothing. Many operations also have a void twin that runs the async method on a
 * background task, stores its result in an ArrayList property and reports progress. Callers build
 * a batch by setting Employee and calling AddEmployeeToRequest before AddEmployees,
 * ReplaceEmployees or UpdateEmployees, and paged reads continue while a page comes back exactly
 * Configuration.MaxPageSize long.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using RemoteEntryWebModels;
using Newtonsoft.Json;

namespace RemoteEntryPayrollModule
{
    /// <summary>
    /// Contains methods for getting, updating, adding and deleting employees from a payroll.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C0A55A23-AD21-4C29-BAED-486D4B16B82A")]
    public class EmployeesAPI : BaseAPI, IEmployeesAPI
    {
        /// <summary>
        /// Get/Set the employee object to add.
        /// </summary>
        public Employee Employee { get; set; }
        /// <summary>
        /// Employees to be added to the request.
        /// </summary>
        private List<Employee> _employeesToAddToRequest { get; set; }

        /// <summary>
        /// Employees API Contructor
        /// </summary>
        /// <param name="authContext">The Azure authentication context to the cloud.the account belongs in.</param>
        public EmployeesAPI(EventAggregator eventAggregator, CancellationTokenSource ts, AuthContext authContext, Configuration configuration)
        {
            // Sets the state every method here reads. The event aggregator receives progress and
            // error messages. The cancellation source is replaced by each void wrapper before it
            // starts work. The auth context carries every HTTP request and token acquisition.
            // Configuration's ThrowExceptionsInsteadOfUsingEvents flag chooses throwing over
            // publishing, and its MaxPageSize ends every paged loop.
            _eventAggregator = eventAggregator;
            _ts = ts;
            _authContext = authContext;
            Configuration = configuration;
            // Starts the batch empty. AddEmployeeToRequest is the only member that appends to it,
            // and AddEmployees, ReplaceEmployees and UpdateEmployees each send the whole list as
            // it stands when their background task runs.
            _employeesToAddToRequest = new List<Employee>();
        }

        /// <summary>
        /// Adds an employee to the request collection.
        /// </summary>
        public void AddEmployeeToRequest()
        {
            // Appends the current Employee object itself, not a copy. Replacing Employee with a
            // fresh instance afterwards is what stops later edits through the property from
            // changing an entry already queued. A COM caller fills Employee's properties, calls
            // this method, and repeats for each employee in the batch.
            _employeesToAddToRequest.Add(Employee);
            Employee = new Employee();
        }

        /// <summary>
        /// Gets all employees from the specified URL and returns it as a list of employees.
        /// </summary>
        public async Task<List<Employee>> GenericGetEmployeesAsync(string service)
        {
            // Stays null unless a successful response is deserialized, so a failed status with
            // events enabled, or any handled exception, yields null. GenericGetAllEmployeesAsync
            // and GetAllPeriodDeletedEmployeesAsync treat that null as the end of paging.
            List<Employee> employees = null;
            try
            {
                // The relative route, which may still hold the literal {userid} segment, is handed
                // with Configuration to the auth context, and that call performs the GET.
                HttpResponseMessage response = await _authContext.GetAsync(service, Configuration);
                if (response.IsSuccessStatusCode)
                {
                    var data = await response.Content.ReadAsStringAsync();

                    // The body is read as a JSON array of employees. An empty array gives an empty
                    // list, which ends any paging loop because its count of 0 differs from
                    // MaxPageSize. A literal null body deserializes to a null list.
                    employees = JsonConvert
                                          .DeserializeObject<List<Employee>>(
                                              data
                                          );
                }
                else
                {
                    // With the flag set, the RPEException thrown here is caught by the
                    // RPEException clause below and rethrown unchanged, so the general Exception
                    // clause does not wrap it a second time. Otherwise the same message, built
                    // from the status code and the response body, is published, and the method
                    // falls through to return null.
                    if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                    {
                        throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                    }
                    _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                }

            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                // Failures from the identity library keep their own ErrorCode in the generated
                // message, while the other handlers tag their message with LogType.Error instead.
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException)
            {
                // Passes an RPEException on untouched, so one raised by the status check above
                // reaches the caller instead of being caught by the Exception clause and wrapped
                // again.
                throw;
            }
            catch (TaskCanceledException ex)
            {
                // Cancellation is reported with LogType.Error, just like other unexpected
                // exceptions. With events enabled the method then returns null instead of
                // surfacing the cancellation to the caller.
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }
            catch (Exception ex)
            {
                // Anything else, such as a deserialization failure on a malformed body, is turned
                // into an RPEException or a published message, depending on the flag.
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            // Either the deserialized list, which may be empty, or null when a failure was
            // published as an event.
            return employees;
        }

        /// <summary>
        /// Update employees to a payroll at the specified string URL.
        /// </summary>
        public async Task<List<Employee>> GenericUpdateEmployeesAsync(List<Employee> employees, string service, bool add = true)
        {
            List<Employee> updatedEmployees;

            try
            {
                // Collects the request tasks without awaiting them, so all POSTs or PUTs are in
                // flight together. The responses are awaited afterwards, in the order the
                // employees were given.
                List<Task<HttpResponseMessage>> tasks = new List<Task<HttpResponseMessage>>();

                // A null employees list throws a NullReferenceException here. The bare catch below
                // passes it on to the calling method's handlers.
                foreach (Employee employee in employees)
                {
                    //Store the logged in user id so we have a handle for notifications.
                    employee.SID = (await _authContext.GetUserObjectID());

                    // Each employee, with the SID just stamped on it, is serialized as its own
                    // JSON body. The user object id is fetched once per employee, sequentially,
                    // before that employee's request is started.
                    StringContent content = new StringContent(JsonConvert.SerializeObject(employee));
                    content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                    // add defaults to true, which gives POST for the add and detail routes.
                    // UpdateEmployeesAsync passes false, which sends PUT to the same employees
                    // route instead.
                    if (add)
                    {
                        tasks.Add(_authContext.PostAsync(service, content, Configuration));
                    }
                    else
                    {
                        tasks.Add(_authContext.PutAsync(service, content, Configuration));
                    }

                }

                // Only successful responses contribute, so with events enabled the result can be
                // shorter than the input and its positions no longer line up with it. For example,
                // three employees whose second request returns 400 give a two-item list holding
                // the first and third.
                updatedEmployees = new List<Employee>();

                foreach (Task<HttpResponseMessage> responseTask in tasks)
                {
                    // Because responses are awaited in list order, a later request that has
                    // already failed is not noticed until every earlier one has completed.
                    var response = await responseTask;
                    if (response.IsSuccessStatusCode)
                    {
                        // Each success body is deserialized as one Employee, and that new object
                        // goes into the result. The objects that were sent are not updated from
                        // the response, apart from the SID already stamped on them.
                        updatedEmployees.Add(JsonConvert
                                          .DeserializeObject<Employee>(
                                              await response.Content.ReadAsStringAsync()
                                          ));
                    }
                    else
                    {
                        // With the flag set, the first failed response in list order throws, and
                        // the remaining responses are never read, even though their requests were
                        // already sent.
                        if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        {
                            throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                        _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                    }
                }


            }
            catch
            {
                // The bare rethrow leaves every exception unwrapped, so the public method that
                // called this one decides whether it becomes an RPEException or a published
                // message.
                throw;
            }

            return updatedEmployees;
        }

        /// <summary>
        /// Gets all employees into a list of employees from the specified payroll ID.
        /// </summary>
        /// <param name="pid">The string ID of the payroll.</param>
        /// <returns>Returns a list of employees.</returns>
        public async Task<List<Employee>> GenericGetAllEmployeesAsync(string pid, string frequency, long ppid, bool basicDetails, bool employmentDetails, bool bankDetails, bool startTracking, bool employeeSplits, bool statutoryDetails)
        {
            try
            {
                // The base employee list is built first. Each optional detail section below only
                // attaches data to employees already in this list, matched by EID.
                List<Employee> allEmployees = new List<Employee>();
                List<Employee> employees;

                // Pages are numbered from 1, and the loop stops after a short page. With
                // MaxPageSize 100 and 250 employees, pages 1 and 2 return 100 each and page 3
                // returns 50, which ends the loop. With exactly 200 employees, page 3 is still
                // requested, and its empty list ends the loop.
                int page = 1;

                //Employees
                do
                {
                    employees = await GetEmployeesAsync(pid, frequency, page);

                    // A null page means a failed read with events enabled. It stops paging but
                    // keeps whatever earlier pages already added, so the result can be a partial
                    // list rather than null.
                    if (employees == null)
                        break;

                    allEmployees.AddRange(employees);

                    page++;
                } while (Configuration.MaxPageSize == employees.Count);

                //Basic Details
                if (basicDetails)
                {
                    // The counter must go back to 1 because it was left one past the last employee
                    // page.
                    page = 1;
                    do
                    {
                        // Basic details are fetched per pay period (ppid), while the base list
                        // above is filtered by pay frequency.
                        employees = await GetEmployeesExpandedBasicDetailsAsync(pid, ppid, page);

                        if (employees == null)
                            break;

                        foreach (var basicDetailsEmployee in employees)
                        {
                            // This is a linear lookup per detail row, so merging n rows into n
                            // employees takes about n squared comparisons. If EIDs repeat in the
                            // base list, only the first match is updated, and detail rows whose
                            // EID is not in the base list are dropped.
                            var employee = allEmployees.FirstOrDefault(ee => ee.EID == basicDetailsEmployee.EID);

                            if (employee != null)
                                employee.BasicDetails = basicDetailsEmployee.BasicDetails;
                        }

                        page++;
                    } while (Configuration.MaxPageSize == employees.Count);
                }

                //Employment Details
                if (employmentDetails)
                {
                    page = 1;
                    do
                    {
                        // Uses the same paging and EID merge as basic details, but copies only the
                        // EmploymentDetails property, so any other properties on these rows are
                        // ignored.
                        employees = await GetEmployeesExpandedEmploymentDetailsAsync(pid, ppid, page);

                        if (employees == null)
                            break;

                        foreach (var employmentDetailsEmployee in employees)
                        {
                            var employee = allEmployees.FirstOrDefault(ee => ee.EID == employmentDetailsEmployee.EID);

                            if (employee != null)
                                employee.EmploymentDetails = employmentDetailsEmployee.EmploymentDetails;
                        }

                        page++;
                    } while (Configuration.MaxPageSize == employees.Count);
                }

                //Bank Details
                if (bankDetails)
                {
                    page = 1;
                    do
                    {
                        // Bank details follow the same pattern. Each detail section walks its own
                        // pages, so enabling all three adds three further paged reads after the
                        // base list.
                        employees = await GetEmployeesExpandedBankDetailsAsync(pid, ppid, page);

                        if (employees == null)
                            break;

                        foreach (var bankEmployee in employees)
                        {
                            var employee = allEmployees.FirstOrDefault(ee => ee.EID == bankEmployee.EID);

                            if (employee != null)
                                employee.BankDetails = bankEmployee.BankDetails;
                        }

                        page++;
                    } while (Configuration.MaxPageSize == employees.Count);
                }

                //Statutory Details
                if (statutoryDetails)
                {
                    //Expanded Statutory Details
                    employees = await GetEmployeesExpandedAllStatutoryDetailsAsync(allEmployees, pid, ppid);

                    // Statutory details are not paged.
                    // GetEmployeesExpandedAllStatutoryDetailsAsync makes six requests per
                    // employee, fills the StatutoryDetails of the objects in allEmployees in place
                    // and returns that same list. It returns null if one of its passes fails with
                    // events enabled, and this merge is then skipped.
                    if (employees != null)
                    {
                        foreach (var statEmployee in employees)
                        {
                            var employee = allEmployees.FirstOrDefault(ee => ee.EID == statEmployee.EID);

                            if (employee != null)
                                employee.StatutoryDetails = statEmployee.StatutoryDetails;
                        }
                    }
                }

                //Tracking
                if (startTracking)
                {
                    //Track orignal copy of objects
                    foreach (Employee employee in allEmployees)
                    {
                        // Tracking starts only after every requested section has been merged, so
                        // whatever it records includes the attached details. GetAllEmployeesAsync
                        // is the only caller in this class that asks for it.
                        employee.StartTrackingObjects();
                    }
                }

                // The list is returned even if a detail section stopped early on a null page, in
                // which case some employees lack that detail.
                return allEmployees;
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException)
            {
                throw;
            }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            // Reached only when a handler published a message instead of throwing.
            return null;
        }

        #region Employees

        #region Add Employees

        /// <summary>
        /// The result set from the AddEmployees Task
        /// </summary>
        public ArrayList AddEmployeesResult { get; private set; }

        /// <summary>
        /// Adds the list of employees to the payroll at the specified pid.
        /// </summary>
        /// <param name="pid">The string id of the payroll to add the employees to.</param>
        public void AddEmployees(string pid)
        {
            // Each void wrapper replaces the shared cancellation source with a fresh one. The
            // token goes only to StartNew, so cancelling it can keep the task from starting, but
            // it is not passed to the HTTP calls made inside.
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            // The body blocks its worker thread on task.Wait(). An exception from the async method
            // arrives as an AggregateException, faults this task and triggers the OnlyOnFaulted
            // continuation, which publishes the error and a final progress message.
            Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Adding Employees...");

                // Sends the whole queued batch, as it stands when this task runs, to the payroll's
                // employees route by POST.
                Task<List<Employee>> task = AddEmployeesAsync(pid, _employeesToAddToRequest);
                task.Wait();
                // When the async method returns null because its failure was published as an
                // event, AddEmployeesResult keeps whatever an earlier call stored there instead of
                // being cleared.
                if (task.Result != null)
                {
                    AddEmployeesResult = new ArrayList(task.Result);
                }

                // Completion progress, with the same true flag that the failure path passes, is
                // handed to Utils.ExecuteWithDelay together with a 500 ms span.
                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Adding Employees Complete", true);
                });
            }, ct).ContinueWith(e =>
            {
                // e.Exception is the faulted task's AggregateException, which wraps the exception
                // thrown by task.Wait(); that exception is itself an AggregateException around the
                // async method's failure.
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.Error));
                _eventAggregator.PublishProgress("Adding Employee Failed", true);

            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Adds the list of employees to the payroll at the specified pid.
        /// </summary>
        /// <param name="pid">The string id of the payroll to add the employees to.</param>
        public async Task<List<Employee>> AddEmployeesAsync(string pid, List<Employee> employees)
        {
            try
            {
                //Aquire token silently
                await _authContext.AquireToken();

                // Adding targets the payroll route without the Users/{userid} prefix used by the
                // read and detail routes, and uses POST because add keeps its default of true. The
                // token is acquired first, so token problems surface before any employee is sent.
                return await GenericUpdateEmployeesAsync(employees, "Payrolls/" + pid + "/v1/Employees");
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                // Rethrown so that an RPEException coming from GenericUpdateEmployeesAsync is not
                // wrapped again by the general clause below.
                throw ex;
            }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            return null;
        }

        #endregion

        #region Replace Employees

        /// <summary>
        /// The result set from the ReplaceEmployees Task
        /// </summary>
        public ArrayList ReplaceEmployeesResult { get; private set; }

        /// <summary>
        /// Replaces ALL employees in a payroll from the specified payroll ID with the list of employees.
        /// </summary>
        /// <param name="pid">The string ID of the payroll to delete all employees from.</param>
        public void ReplaceEmployees(string pid, string frequency)
        {
            // Follows the same wrapper pattern as AddEmployees. The frequency decides which cloud
            // employees missing from the batch are deleted.
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Updating Employees...");

                Task<List<Employee>> task = ReplaceEmployeesAsync(pid, _employeesToAddToRequest, frequency);
                task.Wait();
                if (task.Result != null)
                {
                    // Holds the updated and added employees returned by ReplaceEmployeesAsync.
                    // Unchanged and deleted employees do not appear in it.
                    ReplaceEmployeesResult = new ArrayList(task.Result);
                }

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Updating Employees Complete", true);
                });
            }, ct).ContinueWith(e =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.Error));
                _eventAggregator.PublishProgress("Updating Employee Failed.", true);

            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Replaces ALL employees in a payroll from the specified payroll ID with the list of employees.
        /// </summary>
        /// <param name="pid">The string ID of the payroll to delete all employees from.</param>
        public async Task<List<Employee>> ReplaceEmployeesAsync(string pid, List<Employee> employees, string frequency)
        {
            try
            {
                //Field to hold list of updated employees
                List<Employee> updatedEmployees = new List<Employee>();

                //Get all of the employees in the cloud
                List<Employee> allEmployees = await GetAllEmployeesAsync(pid, "");

                // A null cloud list means the read failed with events enabled. In that case the
                // update and delete steps are skipped, and only the add step below runs, sending
                // every incoming employee whose EID is 0 or less.
                if (allEmployees != null)
                {
                    //Field to hold employees to update
                    List<Employee> employeesToUpdate = new List<Employee>();
                    // Deletions are collected as EID strings because DeleteEmployeesAsync builds
                    // one route per id from them.
                    List<string> employeesToDelete = new List<string>();

                    //Iterate employees - partition array
                    foreach (Employee existingEmployee in allEmployees)
                    {
                        //Check if the employee in the cloud exists in the list sent from Pa
                        if (employees != null && employees.Count(ee => ee.ProductEID == existingEmployee.ProductEID || ee.EID == existingEmployee.EID) > 0)
                        {
                            //Employee may have been updated type 2 add employee
                            var newEmployee = employees.FirstOrDefault(ee => ee.ProductEID == existingEmployee.ProductEID || ee.EID == existingEmployee.EID);

                            // Copies the cloud EID onto the incoming object. This addresses the
                            // later PUT and stops the add step below from treating a ProductEID
                            // match as new. For example, an incoming employee with ProductEID A
                            // and EID 0 that matches cloud EID 5 leaves this loop with EID 5. The
                            // caller's object is mutated, and when several incoming employees
                            // match one cloud employee, only the first found gets the EID.
                            newEmployee.EID = existingEmployee.EID;

                            //Employee Exists - Check for changes to see if we need and update, add to update collection if so.
                            if (!Utils.PublicInstancePropertiesEqual(existingEmployee, newEmployee, new string[] { "SID", "EmployeeSplits", "EmployeeSplitList", "PID" }))
                            {
                                // An employee is queued only when its public properties differ
                                // from the cloud copy, ignoring SID, EmployeeSplits,
                                // EmployeeSplitList and PID. An unchanged employee therefore costs
                                // no request and is absent from the returned list.
                                employeesToUpdate.Add(newEmployee);
                            }
                        }
                        else //Employee doesn't exist in Pa - remove it if in the appropriate pay frequency
                        {
                            // An unmatched cloud employee is deleted only when the description
                            // attribute of its PaymentFrequency equals the frequency argument. A
                            // replace run for one frequency leaves employees of other frequencies
                            // in place, even though they are missing from the batch.
                            if (existingEmployee.PaymentFrequency.DescriptionAttr<PayFrequency?>() == frequency)
                            {
                                employeesToDelete.Add(existingEmployee.EID.ToString());
                            }
                        }
                    }

                    //Update changes
                    if (employeesToUpdate.Count > 0)
                    {
                        // Updates go through UpdateEmployeesAsync, which reads the cloud list
                        // again and runs conflict resolution before the PUTs. The third argument
                        // is its frequency parameter.
                        List<Employee> uEmployees = await UpdateEmployeesAsync(pid, employeesToUpdate, "");
                        updatedEmployees = uEmployees;
                    }

                    //Delete Employees that were removed from Pa
                    if (employeesToDelete.Count > 0)
                    {
                        // Runs after the updates and before the adds. Its bool result is not used
                        // here, because DeleteEmployeesAsync reports failures itself.
                        await DeleteEmployeesAsync(pid, employeesToDelete);
                    }
                }

                //Then iterate the employees to see if there is any to add
                if (employees != null)
                {
                    // An EID of 0 or less marks an employee that matched no cloud employee above
                    // and arrived without an id, so it is sent by POST. Matched employees now
                    // carry the cloud EID and are left out as long as that EID is positive.
                    if (employees.Count(ee => ee.EID <= 0) > 0)
                    {
                        var emps = await AddEmployeesAsync(pid, employees.Where(ee => ee.EID <= 0).ToList());

                        if (emps != null)
                        {
                            // Added employees are appended after the updated ones. A null from
                            // AddEmployeesAsync, meaning its failure was published, simply adds
                            // nothing.
                            updatedEmployees.AddRange(emps);
                        }
                    }
                }

                return updatedEmployees;
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            return null;
        }

        #endregion

        #region Update Employees

        /// <summary>
        /// The result set from the UpdateEmployees Task
        /// </summary>
        public ArrayList UpdateEmployeesResult { get; private set; }

        /// <summary>
        /// Updates the list of employees to the payroll at the specified pid.
        /// </summary>
        /// <param name="pid">The string id of the payroll to add the employees to.</param>
        public void UpdateEmployees(string pid, string frequency)
        {
            // Unlike ReplaceEmployees, this sends every queued employee by PUT after conflict
            // resolution, and nothing is deleted or added.
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Updating Employees...");

                Task<List<Employee>> task = UpdateEmployeesAsync(pid, _employeesToAddToRequest, frequency);
                task.Wait();
                if (task.Result != null)
                {
                    // Receives the employees whose PUT succeeded. A null result leaves the
                    // previous value in place.
                    UpdateEmployeesResult = new ArrayList(task.Result);
                }

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Updating Employees Complete", true);
                });
            }, ct).ContinueWith(e =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.Error));
                _eventAggregator.PublishProgress("Updating Employees Failed", true);

            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Updates the list of employees to the payroll at the specified pid.
        /// </summary>
        /// <param name="pid">The string id of the payroll to add the employees to.</param>
        public async Task<List<Employee>> UpdateEmployeesAsync(string pid, List<Employee> employees, string frequency)
        {
            try
            {
                //Aquire token silently
                await _authContext.AquireToken();

                //Get all of the employees in the cloud
                List<Employee> allEmployees = await GetAllEmployeesAsync(pid, frequency);

                // The cloud list, read with the given frequency and with tracking started, is
                // passed with the batch to ConflictManagement.ResolveEmployeeConflicts, and
                // whatever list that returns is what gets sent. A null cloud list from a failed
                // read is passed on to the resolver unchanged.
                employees = ConflictManagement.ResolveEmployeeConflicts(allEmployees, employees);

                // false selects PUT in GenericUpdateEmployeesAsync, sent to the same route that
                // AddEmployeesAsync posts to.
                return await GenericUpdateEmployeesAsync(employees, "Payrolls/" + pid + "/v1/Employees", false);

            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            return null;
        }

        #endregion

        #region Delete Employees

        /// <summary>
        /// The result set from the DeleteEmployees Task
        /// </summary>
        public bool DeleteEmployeesResult { get; private set; }

        /// <summary>
        /// Deletes the specified list of employees from the payroll with the specified pid.
        /// </summary>
        /// <param name="pid">The string payroll ID from which to delete the employees.</param>
        /// <param name="eids">The list of employee ids to delete.</param>
        public void DeleteEmployees(string pid, List<string> eids)
        {
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Deleting Employees...");

                Task<bool> task = DeleteEmployeesAsync(pid, eids);
                task.Wait();
                // Assigned unconditionally, unlike the ArrayList results, so a run that fails with
                // events enabled overwrites an earlier true with false.
                DeleteEmployeesResult = task.Result;

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Deleting Employees Complete", true);
                });
            }, ct).ContinueWith(e =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.Error));
                _eventAggregator.PublishProgress("Deleting Employee Failed", true);

            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Deletes the specified list of employees from the payroll with the specified pid.
        /// </summary>
        /// <param name="pid">The string payroll ID from which to delete the employees.</param>
        /// <param name="eids">The list of employee ids to delete.</param>
        public async Task<bool> DeleteEmployeesAsync(string pid, List<string> eids)
        {
            // Starts false, so any handled exception returns false. It becomes true only after
            // every response has been awaited.
            bool deleted = false;
            try
            {
                await _authContext.AquireToken();

                List<Task<HttpResponseMessage>> tasks = new List<Task<HttpResponseMessage>>();

                // A null id list sends no requests, and the method still returns true.
                if (eids != null)
                {
                    foreach (string id in eids)
                    {
                        // One DELETE per id is started without awaiting, so they run together.
                        // With pid P and ids 12 and 15, the routes are Payrolls/P/v1/Employees/12
                        // and Payrolls/P/v1/Employees/15.
                        tasks.Add(_authContext.DeleteAsync("Payrolls/" + pid + "/v1/Employees/" + id, Configuration));
                    }
                }

                foreach (Task<HttpResponseMessage> responseTask in tasks)
                {
                    var response = await responseTask;
                    // With events enabled, a failed status is published and the loop moves on, so
                    // the method still returns true. With the flag set, the first failure in list
                    // order throws and later responses are not inspected.
                    if (!response.IsSuccessStatusCode)
                    {
                        if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        {
                            throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                        _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                    }
                }

                deleted = true;
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            return deleted;
        }

        #endregion

        #region Get Employees

        /// <summary>
        /// The result set from the GetEmployees Task
        /// </summary>
        public ArrayList GetEmployeesResult { get; private set; }

        /// <summary>
        /// Gets all employees from the payroll at the specified SID. Getting 1 page at a time.
        /// </summary>
        /// <param name="pid">The SID of the payroll from which to get the employees.</param>
        /// <param name="page">The page to get at a time. Starts at 1.</param>
        public void GetEmployees(string pid, string payFrequency, int page)
        {
            // Fetches one page only, so GetEmployeesResult holds just that page's employees.
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Retrieving Employees...");

                Task<List<Employee>> task = GetEmployeesAsync(pid, payFrequency, page);
                task.Wait();
                if (task.Result != null)
                {
                    GetEmployeesResult = new ArrayList(task.Result);
                }

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Retrieving Employees Complete", true);
                });
            }, ct).ContinueWith(e =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.Error));
                _eventAggregator.PublishProgress("Retrieving Employees Failed", true);

            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Gets all employees from the payroll at the specified SID. Getting 1 page at a time.
        /// </summary>
        /// <param name="pid">The SID of the payroll from which to get the employees.</param>
        /// <param name="page">The page to get at a time. Starts at 1.</param>
        public async Task<List<Employee>> GetEmployeesAsync(string pid, string payFrequency, int page)
        {
            // Builds Users/{userid}/Payrolls/{pid}/v1/Employees?payFrequency=...&page=...,
            // inserting the frequency as given. For pid P, frequency F and page 2, the route is
            // Users/{userid}/Payrolls/P/v1/Employees?payFrequency=F&page=2. The literal {userid}
            // segment is passed on unchanged.
            return await GenericGetEmployeesAsync("Users/{userid}/Payrolls/" + pid + "/v1/Employees?payFrequency=" + payFrequency + "&page=" + page);
        }

        #endregion

        #region Get Employees Expanded Basic Details

        /// <summary>
        /// The result set from the GetEmployeesExpandedBasicDetails Task
        /// </summary>
        public ArrayList GetEmployeesExpandedBasicDetailsResult { get; private set; }

        /// <summary>
        /// Gets all employees from the payroll at the specified SID. Getting 1 page at a time.
        /// </summary>
        /// <param name="pid">The SID of the payroll from which to get the employees.</param>
        /// <param name="page">The page to get at a time. Starts at 1.</param>
        public void GetEmployeesExpandedBasicDetails(string pid, string ppid, int page)
        {
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Retrieving Employees...");

                // An unparsable ppid is not rejected. TryParse leaves ppidlong at 0 and the
                // request goes to period 0, so "12a" gives 0 while "12" gives 12.
                long.TryParse(ppid, out long ppidlong);
                Task<List<Employee>> task = GetEmployeesExpandedBasicDetailsAsync(pid, ppidlong, page);
                task.Wait();
                if (task.Result != null)
                {
                    GetEmployeesExpandedBasicDetailsResult = new ArrayList(task.Result);
                }

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Retrieving Employees Complete", true);
                });
            }, ct).ContinueWith(e =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.Error));
                _eventAggregator.PublishProgress("Retrieving Employees Failed", true);

            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Gets all employees from the payroll at the specified SID. Getting 1 page at a time.
        /// </summary>
        /// <param name="pid">The SID of the payroll from which to get the employees.</param>
        /// <param name="page">The page to get at a time. Starts at 1.</param>
        public async Task<List<Employee>> GetEmployeesExpandedBasicDetailsAsync(string pid, long ppid, int page)
        {
            // Detail routes are scoped to a pay period and take no frequency filter, unlike the
            // employee list route. The page is appended as ?page=N.
            return await GenericGetEmployeesAsync("Users/{userid}/Payrolls/" + pid + "/Periods/" + ppid + "/Employees/v1/Basic?page=" + page);
        }

        #endregion

        #region Add Employees Expanded Basic Details

        /// <summary>
        /// Registers a changed date for one employee in a pay period. It returns nothing, so with
        /// events enabled a caller can tell failure from success only through the published
        /// message.
        /// </summary>
        public async Task AddEmployeeDateChangedAsync(string pid, long ppid, long eid, DateTime? dateChanged)
        {
            try
            {
                // A null date sends nothing and returns normally, so callers can pass an optional
                // date without checking it first.
                if (dateChanged != null)
                {
                    // Utils.GetEmployeeDateChangedURL builds the route from the payroll, period,
                    // employee and date. The POST carries no body, so everything the request
                    // conveys is in that route.
                    string service = Utils.GetEmployeeDateChangedURL(pid, ppid, eid, (DateTime)dateChanged);

                    HttpResponseMessage response = await _authContext.PostAsync(service, null, Configuration);
                    if (!response.IsSuccessStatusCode)
                    {
                        if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        {
                            throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                        _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                    }
                }
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }
        }

        /// <summary>
        /// The result set from the AddEmployeesExpandedBasicDetails Task
        /// </summary>
        public ArrayList AddEmployeesExpandedBasicDetailsResult { get; private set; }

        /// <summary>
        /// COM-facing wrapper for the basic-details add. The employees arrive as an ArrayList and
        /// the period id as a string, and both are converted inside the background task.
        /// </summary>
        public void AddEmployeesExpandedBasicDetails(ArrayList employees, string pid, string ppid, string frequency)
        {
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Adding Employees...");

                long.TryParse(ppid, out long ppidlong);
                // Each ArrayList element is cast to Employee. An element of another type throws
                // InvalidCastException inside the task, which faults it and runs the continuation
                // that publishes the error.
                Task<List<Employee>> task = AddEmployeesExpandedBasicDetailsAsync(employees.Cast<Employee>().ToList(), pid, ppidlong, frequency);
                task.Wait();
                if (task.Result != null)
                {
                    AddEmployeesExpandedBasicDetailsResult = new ArrayList(task.Result);
                }
                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Adding Employees Complete", true);
                });
            }, ct).ContinueWith(e =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.Error));
                _eventAggregator.PublishProgress("Adding Employees Complete", true);

            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Reads the period's cloud employees with basic details, lets ConflictManagement reconcile
        /// the incoming list against them, and POSTs the outcome to the Basic route. Returns the
        /// saved employees, or null after a published failure.
        /// </summary>
        public async Task<List<Employee>> AddEmployeesExpandedBasicDetailsAsync(List<Employee> employees, string pid, long ppid, string frequency)
        {
            try
            {
                //Aquire token silently
                await _authContext.AquireToken();


                //Get all of the employees in the cloud
                List<Employee> allEmployees = await GenericGetAllEmployeesAsync(pid, frequency, ppid, true, false, false, false, false, false);

                // The cloud list is read with only the first flag, basic details, set and passed
                // to ResolveEmployeeBasicDetailsConflicts. The list it returns is what gets POSTed
                // to the period's Basic route under Users/{userid}.
                employees = ConflictManagement.ResolveEmployeeBasicDetailsConflicts(allEmployees, employees);

                return await GenericUpdateEmployeesAsync(employees, "Users/{userid}/Payrolls/" + pid + "/Periods/" + ppid + "/Employees/v1/Basic");
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            return null;
        }

        #endregion

        #region Get Employees Expanded Employment Details

        /// <summary>
        /// The result set from the GetEmployeesExpandedEmploymentDetails Task
        /// </summary>
        public ArrayList GetEmployeesExpandedEmploymentDetailsResult { get; private set; }

        /// <summary>
        /// Gets all employees from the payroll at the specified SID. Getting 1 page at a time.
        /// </summary>
        /// <param name="pid">The SID of the payroll from which to get the employees.</param>
        /// <param name="page">The page to get at a time. Starts at 1.</param>
        public void GetEmployeesExpandedEmploymentDetails(string pid, string ppid, int page)
        {
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Retrieving Employees...");

                long.TryParse(ppid, out long ppidlong);
                // Requests one page of employment details. The ppid string is parsed as for basic
                // details, giving period 0 when parsing fails.
                Task<List<Employee>> task = GetEmployeesExpandedEmploymentDetailsAsync(pid, ppidlong, page);
                task.Wait();
                if (task.Result != null)
                {
                    GetEmployeesExpandedEmploymentDetailsResult = new ArrayList(task.Result);
                }

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Retrieving Employees Complete", true);
                });
            }, ct).ContinueWith(e =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.Error));
                _eventAggregator.PublishProgress("Retrieving Employees Complete", true);

            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Gets all employees from the payroll at the specified SID. Getting 1 page at a time.
        /// </summary>
        /// <param name="pid">The SID of the payroll from which to get the employees.</param>
        /// <param name="page">The page to get at a time. Starts at 1.</param>
        public async Task<List<Employee>> GetEmployeesExpandedEmploymentDetailsAsync(string pid, long ppid, int page)
        {
            // Same route shape as basic details, with Employment as the last segment.
            return await GenericGetEmployeesAsync("Users/{userid}/Payrolls/" + pid + "/Periods/" + ppid + "/Employees/v1/Employment?page=" + page);
        }

        #endregion

        #region Add Employees Expanded Employment Details

        /// <summary>
        /// The result set from the AddEmployeesExpandedEmploymentDetails Task
        /// </summary>
        public ArrayList AddEmployeesExpandedEmploymentDetailsResult { get; private set; }

        /// <summary>
        /// Employment-details counterpart of AddEmployeesExpandedBasicDetails, using the same
        /// ArrayList cast and ppid parsing inside the background task.
        /// </summary>
        public void AddEmployeesExpandedEmploymentDetails(ArrayList employees, string pid, string ppid, string frequency)
        {
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Adding Employees...");

                long.TryParse(ppid, out long ppidlong);
                Task<List<Employee>> task = AddEmployeesExpandedEmploymentDetailsAsync(employees.Cast<Employee>().ToList(), pid, ppidlong, frequency);
                task.Wait();
                if (task.Result != null)
                {
                    AddEmployeesExpandedEmploymentDetailsResult = new ArrayList(task.Result);
                }
                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Adding Employees Complete", true);
                });
            }, ct).ContinueWith(e =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.Error));
                _eventAggregator.PublishProgress("Adding Employees Complete", true);

            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Employment-details counterpart of AddEmployeesExpandedBasicDetailsAsync, following the
        /// same sequence of token, read, resolve and POST.
        /// </summary>
        public async Task<List<Employee>> AddEmployeesExpandedEmploymentDetailsAsync(List<Employee> employees, string pid, long ppid, string frequency)
        {
            try
            {
                //Aquire token silently
                await _authContext.AquireToken();

                //Get all of the employees in the cloud
                List<Employee> allEmployees = await GenericGetAllEmployeesAsync(pid, frequency, ppid, false, true, false, false, false, false);

                // Reads the cloud list with only the second flag, employment details, set,
                // resolves conflicts for that section and POSTs the result to the Employment
                // route. An empty resolved list sends nothing and returns an empty list.
                employees = ConflictManagement.ResolveEmployeeEmploymentDetailsConflicts(allEmployees, employees);

                return await GenericUpdateEmployeesAsync(employees, "Users/{userid}/Payrolls/" + pid + "/Periods/" + ppid + "/Employees/v1/Employment");
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            return null;
        }

        #endregion

        #region Get Employees Expanded Bank Details

        /// <summary>
        /// The result set from the GetEmployeesExpandedBankDetails Task
        /// </summary>
        public ArrayList GetEmployeesExpandedBankDetailsResult { get; private set; }

        /// <summary>
        /// Gets all employees from the payroll at the specified SID. Getting 1 page at a time.
        /// </summary>
        /// <param name="pid">The SID of the payroll from which to get the employees.</param>
        /// <param name="page">The page to get at a time. Starts at 1.</param>
        public void GetEmployeesExpandedBankDetails(string pid, string ppid, int page)
        {
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Retrieving Employees...");

                long.TryParse(ppid, out long ppidlong);
                Task<List<Employee>> task = GetEmployeesExpandedBankDetailsAsync(pid, ppidlong, page);
                task.Wait();
                if (task.Result != null)
                {
                    GetEmployeesExpandedBankDetailsResult = new ArrayList(task.Result);
                }

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Retrieving Employees Complete", true);
                });
            }, ct).ContinueWith(e =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.Error));
                _eventAggregator.PublishProgress("Retrieving Employees Failed", true);

            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Gets all employees from the payroll at the specified SID. Getting 1 page at a time.
        /// </summary>
        /// <param name="pid">The SID of the payroll from which to get the employees.</param>
        /// <param name="page">The page to get at a time. Starts at 1.</param>
        public async Task<List<Employee>> GetEmployeesExpandedBankDetailsAsync(string pid, long ppid, int page)
        {
            // Bank route, paged like the others. GenericGetAllEmployeesAsync copies only
            // BankDetails from these rows.
            return await GenericGetEmployeesAsync("Users/{userid}/Payrolls/" + pid + "/Periods/" + ppid + "/Employees/v1/Bank?page=" + page);
        }

        #endregion

        #region Employee Statutory Details

        /// <summary>
        /// Replace Employee Stututory details.
        /// </summary>
        /// <param name="pid">The SID of the payroll.</param>
        /// <param name="ppid">The SID of the pay period.</param>
        /// <param name="employees">The employees.</param>
        public async Task ReplaceEmployeeStatutoryDetailsAsync(string pid, long ppid, List<Employee> employees)
        {
            try
            {
                //Aquire token silently
                await _authContext.AquireToken();
                // Each employee gets six sequential requests, in the order adoption, maternity,
                // paternity adoption, paternity, working patterns and shared parental. A thrown
                // exception leaves the loop, so employees after the failing one are not processed.
                // A null list throws before any request is sent.
                foreach (Employee employee in employees)
                {
                    await ReplaceEmployeeStatutoryAdoptionDetailsAsync(pid, ppid, employee);
                    await ReplaceEmployeeStatutoryMaternityDetailsAsync(pid, ppid, employee);
                    await ReplaceEmployeeStatutoryPaternityAdoptionDetailsAsync(pid, ppid, employee);
                    await ReplaceEmployeeStatutoryPaternityDetailsAsync(pid, ppid, employee);
                    await ReplaceEmployeeStatutoryWorkingPatternsAsync(pid, ppid, employee);
                    await ReplaceEmployeeStatutorySharedParentalDetailsAsync(pid, ppid, employee);
                }
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // There is no TaskCanceledException clause in this method, so cancellation is
                // reported by this general branch with a LogType.Error message.
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }
        }

        #region Maternity

        /// <summary>
        /// Writes one employee's maternity section back to the period's SMP route.
        /// </summary>
        private async Task ReplaceEmployeeStatutoryMaternityDetailsAsync(string pid, long ppid, Employee employee)
        {
            //Statutory Maternity Details
            string statMatService = Utils.GetEmployeeStatuatoryServiceURL(pid, ppid, employee.EID, "SMP");

            // The null-conditional access passes null instead of throwing when the employee has no
            // StatutoryDetails. The route is built from the payroll, period, employee EID and the
            // SMP section code.
            await GenericReplaceSingularAsync(employee.StatutoryDetails?.MaternityDetails, "ESMPID", "ESMPID", new string[] { "SID", "PID", "PPID", "EID" }, statMatService);
        }

        #endregion

        #region Adoption

        /// <summary>
        /// Writes one employee's adoption section back to the period's SAP route.
        /// </summary>
        private async Task ReplaceEmployeeStatutoryAdoptionDetailsAsync(string pid, long ppid, Employee employee)
        {
            //Statutory Adoption Details
            string statAdoService = Utils.GetEmployeeStatuatoryServiceURL(pid, ppid, employee.EID, "SAP");

            // Same call shape as maternity, with the SAP section code and ESAPID given as both key
            // names.
            await GenericReplaceSingularAsync(employee.StatutoryDetails?.AdoptionDetails, "ESAPID", "ESAPID", new string[] { "SID", "PID", "PPID", "EID" }, statAdoService);
        }

        #endregion

        #region PaternityAdoption

        private async Task ReplaceEmployeeStatutoryPaternityAdoptionDetailsAsync(string pid, long ppid, Employee employee)
        {
            //Statutory Paternity Adoption Details
            string statPatAdoService = Utils.GetEmployeeStatuatoryServiceURL(pid, ppid, employee.EID, "SAPP");

            // Uses the SAPP section code and ESAPPID for both key names, reading
            // PaternityAdoptionDetails.
            await GenericReplaceSingularAsync(employee.StatutoryDetails?.PaternityAdoptionDetails, "ESAPPID", "ESAPPID", new string[] { "SID", "PID", "PPID", "EID" }, statPatAdoService);
        }

        #endregion

        #region NewBaby

        private async Task ReplaceEmployeeStatutoryPaternityDetailsAsync(string pid, long ppid, Employee employee)
        {
            //Statutory Paternity Details Object
            string statPatService = Utils.GetEmployeeStatuatoryServiceURL(pid, ppid, employee.EID, "SPP");

            // Uses the SPP section code and ESPPID for both key names, reading PaternityDetails.
            await GenericReplaceSingularAsync(employee.StatutoryDetails?.PaternityDetails, "ESPPID", "ESPPID", new string[] { "SID", "PID", "PPID", "EID" }, statPatService);
        }

        #endregion

        #region WorkingPatterns

        private async Task ReplaceEmployeeStatutoryWorkingPatternsAsync(string pid, long ppid, Employee employee)
        {
            //Employee Working Pattern Details Object
            string statWPService = Utils.GetEmployeeStatuatoryServiceURL(pid, ppid, employee.EID, "WP");

            // Working patterns use the WP code and the WDID key name.
            await GenericReplaceSingularAsync(employee.StatutoryDetails?.WorkingPatterns, "WDID", "WDID", new string[] { "SID", "PID", "PPID", "EID" }, statWPService);
        }

        #endregion

        #region SharedParental

        private async Task ReplaceEmployeeStatutorySharedParentalDetailsAsync(string pid, long ppid, Employee employee)
        {
            //StatShared Parental Details Object
            string statShService = Utils.GetEmployeeStatuatoryServiceURL(pid, ppid, employee.EID, "ShPP");

            // Shared parental details are read with GenericGetAllAsync and written here with
            // GenericReplaceAsync, rather than the singular variants used for the other five
            // sections.
            await GenericReplaceAsync(employee.StatutoryDetails?.SharedParentalDetails, "ESSHPID", "ESSHPID", new string[] { "SID", "PID", "PPID", "EID" }, statShService);
        }

        #endregion

        #endregion

        /// <summary>
        /// Gets employee statutory detail objects - generic
        /// </summary>
        /// <param name="pid">The string ID of the payroll.</param>
        private async Task<List<Employee>> AddEmployeesExpandedStatutoryDetailsAsync(List<Employee> allEmployees, Func<Employee, string, long, Task<EmployeeStatutoryDetails>> statutoryAction, string pid, long ppid)
        {
            try
            {
                // Runs statutoryAction once per employee, one after another. Each action writes
                // one section into the employee's StatutoryDetails and returns that same object,
                // so assigning it back keeps the sections written by earlier passes.
                foreach (Employee employee in allEmployees)
                {
                    //Employee Statutory Details Object
                    EmployeeStatutoryDetails addition = await statutoryAction(employee, pid, ppid);
                    // A null return leaves the employee's existing StatutoryDetails untouched.
                    if (addition != null)
                    {
                        if (employee.StatutoryDetails == null)
                        {
                            employee.StatutoryDetails = new EmployeeStatutoryDetails(pid, ppid, employee.EID);
                        }

                        employee.StatutoryDetails = addition;
                    }
                }

                // Returns the same list instance that came in, with its employees modified in
                // place.
                return allEmployees;
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            // With events enabled, a failure for any employee returns null for the whole pass.
            // Sections already written to employee objects stay on them.
            return null;
        }

        /// <summary>
        /// Gets employee statutory detail objects
        /// </summary>
        /// <param name="pid">The string ID of the payroll.</param>
        private async Task<List<Employee>> GetEmployeesExpandedAllStatutoryDetailsAsync(List<Employee> allEmployees, string pid, long ppid)
        {

            // Makes six passes over the list, one per section, each sending one request per
            // employee, so 50 employees cost 300 sequential requests. Each pass receives the list
            // returned by the previous pass.
            allEmployees = await AddEmployeesExpandedStatutoryDetailsAsync(allEmployees, GetEmployeeExpandedAllStatutoryAdoptionAsync, pid, ppid);
            allEmployees = await AddEmployeesExpandedStatutoryDetailsAsync(allEmployees, GetEmployeeExpandedAllStatutorySharedParentalAsync, pid, ppid);
            allEmployees = await AddEmployeesExpandedStatutoryDetailsAsync(allEmployees, GetEmployeeExpandedAllStatutoryMaternityAsync, pid, ppid);
            allEmployees = await AddEmployeesExpandedStatutoryDetailsAsync(allEmployees, GetEmployeeExpandedAllStatutoryPaternityBirthAsync, pid, ppid);
            allEmployees = await AddEmployeesExpandedStatutoryDetailsAsync(allEmployees, GetEmployeeExpandedAllStatutoryPaternityAdoptionAsync, pid, ppid);
            allEmployees = await AddEmployeesExpandedStatutoryDetailsAsync(allEmployees, GetEmployeeExpandedAllStatutoryWorkingPatternsAsync, pid, ppid);

            return allEmployees;
        }

        /// <summary>
        /// Section getter handed to AddEmployeesExpandedStatutoryDetailsAsync. Like the five
        /// others, it mutates the employee and returns the same StatutoryDetails instance.
        /// </summary>
        private async Task<EmployeeStatutoryDetails> GetEmployeeExpandedAllStatutoryMaternityAsync(Employee employee, string pid, long ppid)
        {
            // Creates the container, keyed by payroll, period and EID, on first use, so that each
            // section getter can fill its own property of one shared object.
            if (employee.StatutoryDetails == null)
            {
                employee.StatutoryDetails = new EmployeeStatutoryDetails(pid, ppid, employee.EID);
            }

            EmployeeStatutoryDetails statutoryDetails = employee.StatutoryDetails;


            // The maternity section is read as a single object from the SMP route and replaces any
            // maternity data already present.
            statutoryDetails.MaternityDetails = await GenericGetSingularAsync<EmployeeStatutoryMaternityDetails>(Utils.GetEmployeeStatuatoryServiceURL(pid, ppid, employee.EID, "SMP"));

            return employee.StatutoryDetails;
        }

        private async Task<EmployeeStatutoryDetails> GetEmployeeExpandedAllStatutoryWorkingPatternsAsync(Employee employee, string pid, long ppid)
        {
            if (employee.StatutoryDetails == null)
            {
                employee.StatutoryDetails = new EmployeeStatutoryDetails(pid, ppid, employee.EID);
            }

            EmployeeStatutoryDetails statutoryDetails = employee.StatutoryDetails;


            // Working patterns are read as one object from the WP route.
            statutoryDetails.WorkingPatterns = await GenericGetSingularAsync<EmployeeWorkingPatterns>(Utils.GetEmployeeStatuatoryServiceURL(pid, ppid, employee.EID, "WP"));

            return employee.StatutoryDetails;
        }

        private async Task<EmployeeStatutoryDetails> GetEmployeeExpandedAllStatutoryPaternityBirthAsync(Employee employee, string pid, long ppid)
        {
            if (employee.StatutoryDetails == null)
            {
                employee.StatutoryDetails = new EmployeeStatutoryDetails(pid, ppid, employee.EID);
            }

            EmployeeStatutoryDetails statutoryDetails = employee.StatutoryDetails;


            // Paternity details come from the SPP route and fill PaternityDetails.
            statutoryDetails.PaternityDetails = await GenericGetSingularAsync<EmployeeStatutoryPaternityDetails>(Utils.GetEmployeeStatuatoryServiceURL(pid, ppid, employee.EID, "SPP"));

            return employee.StatutoryDetails;
        }

        private async Task<EmployeeStatutoryDetails> GetEmployeeExpandedAllStatutoryPaternityAdoptionAsync(Employee employee, string pid, long ppid)
        {
            if (employee.StatutoryDetails == null)
            {
                employee.StatutoryDetails = new EmployeeStatutoryDetails(pid, ppid, employee.EID);
            }

            EmployeeStatutoryDetails statutoryDetails = employee.StatutoryDetails;


            // Paternity adoption details come from the SAPP route.
            statutoryDetails.PaternityAdoptionDetails = await GenericGetSingularAsync<EmployeeStatutoryPaternityAdoptionDetails>(Utils.GetEmployeeStatuatoryServiceURL(pid, ppid, employee.EID, "SAPP"));

            return employee.StatutoryDetails;
        }

        private async Task<EmployeeStatutoryDetails> GetEmployeeExpandedAllStatutoryAdoptionAsync(Employee employee, string pid, long ppid)
        {
            if (employee.StatutoryDetails == null)
            {
                employee.StatutoryDetails = new EmployeeStatutoryDetails(pid, ppid, employee.EID);
            }

            EmployeeStatutoryDetails statutoryDetails = employee.StatutoryDetails;


            // Adoption details come from the SAP route.
            statutoryDetails.AdoptionDetails = await GenericGetSingularAsync<EmployeeStatutoryAdoptionDetails>(Utils.GetEmployeeStatuatoryServiceURL(pid, ppid, employee.EID, "SAP"));

            return employee.StatutoryDetails;
        }

        private async Task<EmployeeStatutoryDetails> GetEmployeeExpandedAllStatutorySharedParentalAsync(Employee employee, string pid, long ppid)
        {
            if (employee.StatutoryDetails == null)
            {
                employee.StatutoryDetails = new EmployeeStatutoryDetails(pid, ppid, employee.EID);
            }

            EmployeeStatutoryDetails statutoryDetails = employee.StatutoryDetails;


            // Passes true as an extra final argument to the URL builder and reads the shared
            // parental section with GenericGetAllAsync, the only section here fetched as a list.
            statutoryDetails.SharedParentalDetails = await GenericGetAllAsync<EmployeeStatutorySharedParentalDetails>(Utils.GetEmployeeStatuatoryServiceURL(pid, ppid, employee.EID, "ShPP", true));

            return employee.StatutoryDetails;
        }

        #endregion

        #region Employee Bank Details

        /// <summary>
        /// The result set from the AddEmployeesExpandedBankDetails Task
        /// </summary>
        public ArrayList AddEmployeesExpandedBankDetailsResult { get; private set; }

        /// <summary>
        /// Bank-details wrapper. Its progress and failure messages name bank details, and the
        /// result is stored in AddEmployeesExpandedBankDetailsResult only when it is not null.
        /// </summary>
        public void AddEmployeesExpandedBankDetails(ArrayList employees, string pid, string ppid, string frequency)
        {
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Adding Employees Bank Details...");

                long.TryParse(ppid, out long ppidlong);
                Task<List<Employee>> task = AddEmployeesExpandedBankDetailsAsync(employees.Cast<Employee>().ToList(), pid, ppidlong, frequency);
                task.Wait();
                if (task.Result != null)
                {
                    AddEmployeesExpandedBankDetailsResult = new ArrayList(task.Result);
                }
                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Adding Employees Bank Details Complete", true);
                });
            }, ct).ContinueWith(e =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.Error));
                _eventAggregator.PublishProgress("Adding Employees Bank Details Failed", true);

            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        public async Task<List<Employee>> AddEmployeesExpandedBankDetailsAsync(List<Employee> employees, string pid, long ppid, string frequency)
        {
            try
            {
                //Aquire token silently
                await _authContext.AquireToken();

                //Get all of the employees in the cloud
                List<Employee> allEmployees = await GenericGetAllEmployeesAsync(pid, frequency, ppid, false, false, true, false, false, false);

                // Bank details follow the same read, resolve and POST sequence, with only the
                // third flag, bank details, set on the read.
                employees = ConflictManagement.ResolveEmployeeBankDetailsConflicts(allEmployees, employees);

                return await GenericUpdateEmployeesAsync(employees, "Users/{userid}/Payrolls/" + pid + "/Periods/" + ppid + "/Employees/v1/Bank");
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            return null;
        }

        #endregion

        #region Get Employees Expanded All

        /// <summary>
        /// The result set from the GetAllEmployeesAllExpanded Task
        /// </summary>
        public ArrayList GetAllEmployeesAllExpandedResult { get; private set; }

        /// <summary>
        /// Gets all employees from the payroll at the specified SID with all details expanded.
        /// </summary>
        /// <param name="pid">The SID of the payroll from which to get the employees.</param>
        /// <param name="ppid">The string Pay Period ID of the pay period.</param>
        public void GetAllEmployeesAllExpanded(string pid, string frequency, string ppid)
        {
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Retrieving All Employees Expanded...");

                // A ppid that fails to parse becomes 0, and every detail route is then requested
                // for period 0.
                long.TryParse(ppid, out long ppidlong);
                Task<List<Employee>> task = GetAllEmployeesAllExpandedAsync(pid, frequency, ppidlong);
                task.Wait();
                if (task.Result != null)
                {
                    GetAllEmployeesAllExpandedResult = new ArrayList(task.Result);
                }

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Retrieving All Employees Expanded Complete", true);
                });
            }, ct).ContinueWith(e =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.Error));
                _eventAggregator.PublishProgress("Retrieving All Employees Expanded Failed", true);

            }, TaskContinuationOptions.OnlyOnFaulted);
        }


        /// <summary>
        /// Gets all employees from the payroll at the specified payroll ID. Get all employees expanded.
        /// </summary>
        /// <param name="pid">The string ID of the payroll.</param>
        /// <param name="ppid">The string Pay Period ID of the pay period.</param>
        /// <returns>Returns a list of employees.</returns>
        public async Task<List<Employee>> GetAllEmployeesAllExpandedAsync(string pid, string frequency, long ppid)
        {
            // Flags in order: basic, employment and bank details on, tracking off, splits on,
            // statutory details on. This is the heaviest read in the class, because the statutory
            // pass alone adds six sequential requests per employee.
            return await GenericGetAllEmployeesAsync(pid, frequency, ppid, true, true, true, false, true, true);
        }

        #endregion

        #region Get All Employees

        /// <summary>
        /// The result set from the GetAllEmployees Task
        /// </summary>
        public ArrayList GetAllEmployeesResult { get; private set; }

        /// <summary>
        /// Gets all employees from the payroll at the specified SID.
        /// </summary>
        /// <param name="pid">The SID of the payroll from which to get the employees.</param>
        public void GetAllEmployees(string pid, string frequency)
        {
            _ts = new CancellationTokenSource();
            CancellationToken ct = _ts.Token;
            Task.Factory.StartNew(() =>
            {
                _eventAggregator.PublishProgress("Retrieving All Employees...");

                Task<List<Employee>> task = GetAllEmployeesAsync(pid, frequency);
                task.Wait();
                if (task.Result != null)
                {
                    GetAllEmployeesResult = new ArrayList(task.Result);
                }

                Utils.ExecuteWithDelay(TimeSpan.FromMilliseconds(500), () =>
                {
                    _eventAggregator.PublishProgress("Retrieving All Employees Complete", true);
                });
            }, ct).ContinueWith(e =>
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(e.Exception, LogType.Error));
                _eventAggregator.PublishProgress("Retrieving All Employees Failed", true);

            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Gets all employees from the payroll at the specified payroll ID.
        /// </summary>
        /// <param name="pid">The string ID of the payroll.</param>
        /// <returns>Returns a list of employees.</returns>
        public async Task<List<Employee>> GetAllEmployeesAsync(string pid, string frequency)
        {
            // Passes pay period 0, which is never used in a route because every detail flag is
            // off. The one true flag starts tracking, so tracking also starts on the employees
            // that ReplaceEmployeesAsync and UpdateEmployeesAsync read through this method.
            return await GenericGetAllEmployeesAsync(pid, frequency, 0, false, false, false, true, false, false);
        }

        #endregion

        #region Employee Splits

        /// <summary>
        /// Adds employee splits.
        /// </summary>
        public async Task<List<EmployeeSplit>> AddEmployeeSplitsAsync(string pid, string ppid, string eid, List<EmployeeSplit> employeeSplits)
        {
            try
            {
                //Aquire token silently
                await _authContext.AquireToken();

                // The two trailing flags are true, false here and in the update, replace and
                // delete paths, and true, true in the read paths, which then append a page number
                // or page through the results.
                string service = Utils.GetEmployeeSplitsServiceURL(pid, ppid, eid, true, false);

                // The whole list goes through GenericAddUpdateAsync with POST. The update method
                // is identical apart from using PUT.
                return await GenericAddUpdateAsync(employeeSplits, service, HttpMethod.Post);
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            return null;
        }

        /// <summary>
        /// Updates employee splits.
        /// </summary>
        public async Task<List<EmployeeSplit>> UpdateEmployeeSplitsAsync(string pid, string ppid, string eid, List<EmployeeSplit> employeeSplits)
        {
            try
            {
                //Aquire token silently
                await _authContext.AquireToken();

                string service = Utils.GetEmployeeSplitsServiceURL(pid, ppid, eid, true, false);

                return await GenericAddUpdateAsync(employeeSplits, service, HttpMethod.Put);
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            return null;

        }

        /// <summary>
        /// Deletes employee splits.
        /// </summary>
        public async Task<bool> DeleteEmployeeSplitsAsync(string pid, string ppid, string eid, List<string> csids)
        {
            bool deleted = false;
            try
            {
                // Unlike the add, update and read paths, no token is acquired first. The csids are
                // handed to GenericDeleteAsync together with the splits route.
                deleted = await GenericDeleteAsync(Utils.GetEmployeeSplitsServiceURL(pid, ppid, eid, true, false), csids);
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            return deleted;

        }

        /// <summary>
        /// Get employee splits.
        /// </summary>
        public async Task<List<EmployeeSplit>> GetEmployeeSplitsAsync(string pid, string ppid, string eid, int page)
        {
            try
            {
                //Aquire token silently
                await _authContext.AquireToken();


                string service = Utils.GetEmployeeSplitsServiceURL(pid, ppid, eid, true, true);
                // page.ToString() is appended directly to the URL built with the final flag true,
                // and no separator is added here, so page 3 appends the character 3.
                return await GenericGetAsync<EmployeeSplit>(service + page.ToString());
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            return null;

        }

        /// <summary>
        /// Get employee splits.
        /// </summary>
        public async Task<List<EmployeeSplit>> GetAllEmployeeSplitsAsync(string pid, string ppid, string eid)
        {
            try
            {
                //Aquire token silently
                await _authContext.AquireToken();


                string service = Utils.GetEmployeeSplitsServiceURL(pid, ppid, eid, true, true);
                // GenericGetAllAsync receives the same URL without a page number.
                return await GenericGetAllAsync<EmployeeSplit>(service);
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            return null;

        }

        /// <summary>
        /// Replaces all employee splits. Intersects the list passed in with the exsisting list.
        /// </summary>
        public async Task<List<EmployeeSplit>> ReplaceEmployeeSplitsAsync(string pid, string ppid, string eid, List<EmployeeSplit> employeeSplits)
        {
            try
            {
                //Aquire token silently
                await _authContext.AquireToken();

                //Service URL
                string service = Utils.GetEmployeeSplitsServiceURL(pid, ppid, eid, true, false);

                // The list is reconciled against the splits route, with ESID and SplitNo as the
                // two key names and SID, AccountGroup, EmployeeSplitAnalyses and
                // EmployeeSplitAnalysisList as the listed property names. The same URL is supplied
                // for all four route arguments.
                return await GenericReplaceAsync(employeeSplits, "ESID", "SplitNo", new string[] { "SID", "AccountGroup", "EmployeeSplitAnalyses", "EmployeeSplitAnalysisList" }, service, service, service, service);
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            return null;

        }

        #endregion

        #region Employee Split Analysis

        /// <summary>
        /// Adds employee split analysis.
        /// </summary>
        public async Task<List<EmployeeSplitAnalysis>> AddEmployeeSplitAnalysisAsync(string pid, string ppid, string eid, string csid, List<EmployeeSplitAnalysis> employeeSplitAnalysiss)
        {
            try
            {
                //Aquire token silently
                await _authContext.AquireToken();

                // Analysis routes add the split's csid to the payroll, period and employee, using
                // the same true, false flags as the split write routes.
                string service = Utils.GetEmployeeSplitAnalysisServiceURL(pid, ppid, eid, csid, true, false);

                return await GenericAddUpdateAsync(employeeSplitAnalysiss, service, HttpMethod.Post);
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            return null;
        }

        /// <summary>
        /// Updates employee split analysis.
        /// </summary>
        public async Task<List<EmployeeSplitAnalysis>> UpdateEmployeeSplitAnalysisAsync(string pid, string ppid, string eid, string csid, List<EmployeeSplitAnalysis> employeeSplitAnalysiss)
        {
            try
            {
                //Aquire token silently
                await _authContext.AquireToken();

                string service = Utils.GetEmployeeSplitAnalysisServiceURL(pid, ppid, eid, csid, true, false);

                return await GenericAddUpdateAsync(employeeSplitAnalysiss, service, HttpMethod.Put);
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            return null;

        }

        /// <summary>
        /// Deletes employee split analysis.
        /// </summary>
        public async Task<bool> DeleteEmployeeSplitAnalysisAsync(string pid, string ppid, string eid, string csid, List<string> alids)
        {
            bool deleted = false;
            try
            {
                // As with the splits delete, no token is acquired first. The alids name the
                // analysis rows to remove under this split.
                deleted = await GenericDeleteAsync(Utils.GetEmployeeSplitAnalysisServiceURL(pid, ppid, eid, csid, true, false), alids);
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            return deleted;

        }

        /// <summary>
        /// Get employee split analysis.
        /// </summary>
        public async Task<List<EmployeeSplitAnalysis>> GetEmployeeSplitAnalysisAsync(string pid, string ppid, string eid, string csid, int page)
        {
            try
            {
                //Aquire token silently
                await _authContext.AquireToken();


                string service = Utils.GetEmployeeSplitAnalysisServiceURL(pid, ppid, eid, csid, true, true);
                // The page number is appended to the URL in the same way as for split reads.
                return await GenericGetAsync<EmployeeSplitAnalysis>(service + page.ToString());
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            return null;

        }

        /// <summary>
        /// Get employee split analysis.
        /// </summary>
        public async Task<List<EmployeeSplitAnalysis>> GetAllEmployeeSplitAnalysisAsync(string pid, string ppid, string eid, string csid)
        {
            try
            {
                //Aquire token silently
                await _authContext.AquireToken();


                string service = Utils.GetEmployeeSplitAnalysisServiceURL(pid, ppid, eid, csid, true, true);
                return await GenericGetAllAsync<EmployeeSplitAnalysis>(service);
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            return null;

        }

        /// <summary>
        /// Replaces all employee splits. Intersects the list passed in with the exsisting list.
        /// </summary>
        public async Task<List<EmployeeSplitAnalysis>> ReplaceEmployeeSplitAnalysisAsync(string pid, string ppid, string eid, string csid, List<EmployeeSplitAnalysis> employeeSplitAnalysiss)
        {
            try
            {
                //Aquire token silently
                await _authContext.AquireToken();

                //Service URL
                string service = Utils.GetEmployeeSplitAnalysisServiceURL(pid, ppid, eid, csid, true, false);

                // Analyses are reconciled with ALID as both key names and only SID in the
                // property-name array, against a single analysis route passed four times.
                return await GenericReplaceAsync(employeeSplitAnalysiss, "ALID", "ALID", new string[] { "SID" }, service, service, service, service);
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            return null;

        }

        /// <summary>
        /// Replaces employee analysis entries.
        /// </summary>
        public async Task<List<Employee>> ReplaceEmployeesAnalysisEntriesAsync(string pid, string ppid, List<Employee> employees)
        {
            //Get necessary lookups
            List<AccountGroup> accGrps = await GetAllAccountGroupsAsync(pid);
            // The lookups are loaded once for the whole batch. They are then matched by ProductID
            // to stamp cloud ids onto splits and analyses that do not have them yet.
            List<AnalysisLevel> analysisLevels = await GetAllAnalysisLevelsAsync(pid);
            List<Department> departments = await GetAllDepartmentsAsync(pid);

            // A null or empty list returns right after the lookups, with nothing sent.
            if (employees != null && employees.Count > 0)
            {
                foreach (Employee emp in employees)
                {
                    if (emp.EmployeeSplits != null && emp.EmployeeSplits.Count > 0)
                    {
                        foreach (EmployeeSplit empSplit in emp.EmployeeSplits)
                        {
                            //Stamp mapping ids on employee split
                            if (empSplit.AGID <= 0)
                            {
                                // An AGID of 0 or less means the split has no cloud account group
                                // yet. Its AccountGroup.ProductID is matched against the lookup,
                                // and when nothing matches, AGID stays as it was.
                                AccountGroup ag = accGrps.FirstOrDefault(x => x.ProductID == empSplit.AccountGroup.ProductID);

                                if (ag != null)
                                {
                                    empSplit.AGID = ag.AGID;
                                }
                            }

                            if (empSplit.EmployeeSplitAnalyses != null && empSplit.EmployeeSplitAnalyses.Count() > 0)
                            {
                                foreach (EmployeeSplitAnalysis splitAnalysis in empSplit.EmployeeSplitAnalyses)
                                {
                                    //Stamp mapping ids on employee split analysis
                                    if (splitAnalysis.ALID <= 0)
                                    {
                                        // Uses the same ProductID match for the analysis level
                                        // when ALID is 0 or less.
                                        AnalysisLevel al = analysisLevels.FirstOrDefault(x => x.ProductID == splitAnalysis.AnalysisLevel.ProductID);

                                        if (al != null)
                                        {
                                            splitAnalysis.ALID = al.ALID;
                                        }
                                    }

                                    // The branch follows LevelUse on the incoming AnalysisLevel
                                    // object, not on the looked-up one. A department level gets a
                                    // PDID from the department lookup when PDID is null or 0 or
                                    // less, and a generic level gets an AEID instead.
                                    if (splitAnalysis.AnalysisLevel != null && splitAnalysis.AnalysisLevel.LevelUse == AnalysisLevelUse.Department
                                        && splitAnalysis.Department != null && (splitAnalysis.PDID == null || splitAnalysis.PDID <= 0))
                                    {
                                        Department dept = departments.FirstOrDefault(x => x.ProductID == splitAnalysis.Department.ProductID);

                                        if (dept != null)
                                        {
                                            splitAnalysis.PDID = dept.PDID;
                                        }
                                    }
                                    else if (splitAnalysis.AnalysisLevel != null && splitAnalysis.AnalysisLevel.LevelUse == AnalysisLevelUse.Generic
                                        && (splitAnalysis.AEID == null || splitAnalysis.AEID <= 0))
                                    {
                                        // Entries are fetched per analysis line, so a split with
                                        // three generic analyses makes three entry requests, even
                                        // when they share an ALID. The ALID used is the one that
                                        // may have just been stamped above.
                                        List<AnalysisLevelEntry> entries = await GetAllAnalysisLevelEntriesAsync(pid, splitAnalysis.ALID.ToString());

                                        AnalysisLevelEntry entry = entries.FirstOrDefault(x => x.ProductID == splitAnalysis.AnalysisLevelEntry.ProductID);

                                        if (entry != null)
                                        {
                                            splitAnalysis.AEID = entry.AEID;
                                        }
                                    }
                                }
                            }
                        }

                        //Update employee splits
                        List<EmployeeSplit> employeeSplits = await ReplaceEmployeeSplitsAsync(pid, ppid, emp.EID.ToString(), emp.EmployeeSplits);

                        //Stamp on returned splits so we have the IDs
                        employeeSplits = await GetAllEmployeeSplitsAsync(pid, ppid, emp.EID.ToString());

                        // The replace's own return value is discarded, and the splits are read
                        // back so that ESIDs come from the stored records. Each incoming split is
                        // matched to its stored copy by SplitNo, and when there is no match its
                        // analyses are left as they are.
                        foreach (EmployeeSplit empSplit in emp.EmployeeSplits)
                        {
                            EmployeeSplit empSplitInCloud = employeeSplits.FirstOrDefault(x => x.SplitNo == empSplit.SplitNo);

                            if (empSplitInCloud != null)
                            {
                                // All existing analyses of the stored split are read so they can
                                // be removed by ALID before the incoming set is posted. For
                                // example, a stored split with ESID 40 and analyses ALID 3 and 7
                                // has both deleted, and then the incoming analyses are added.
                                List<EmployeeSplitAnalysis> empSplitAnalysis = await GetAllEmployeeSplitAnalysisAsync(pid, ppid, emp.EID.ToString(), empSplitInCloud.ESID.ToString());

                                // The add runs only when the delete reports true. When the delete
                                // fails with events enabled, the split keeps its old analyses and
                                // the new ones are not sent.
                                if (await DeleteEmployeeSplitAnalysisAsync(pid, ppid, emp.EID.ToString(), empSplitInCloud.ESID.ToString(), empSplitAnalysis.Select(x => x.ALID.ToString()).ToList()))
                                {
                                    if (empSplit.EmployeeSplitAnalyses != null)
                                    {
                                        await AddEmployeeSplitAnalysisAsync(pid, ppid, emp.EID.ToString(), empSplitInCloud.ESID.ToString(), empSplit.EmployeeSplitAnalyses);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Returns the input list, whose splits and analyses now carry any ids stamped above.
            // The ESIDs read back from the server are not copied onto it.
            return employees;
        }

        /// <summary>
        /// Expands the employee splits.
        /// </summary>
        /// <returns>The employee splits.</returns>
        /// <param name="allEmployees">All employees.</param>
        public async Task<List<Employee>> ExpandEmployeeSplits(string pid, string ppid, List<Employee> allEmployees)
        {
            // Works in the opposite direction to the method above: cloud ids on each split and
            // analysis are resolved back to their lookup objects. The three lookups are read once
            // per call.
            List<AnalysisLevel> anLevels = await GetAllAnalysisLevelsAsync(pid);
            List<Department> departments = await GetAllDepartmentsAsync(pid);
            List<AccountGroup> accountGroups = await GetAllAccountGroupsAsync(pid);

            foreach (Employee emp in allEmployees)
            {
                // Makes one splits read per employee, then one analysis read per split and one
                // entry read per analysis line, all sequential. An employee with 2 splits of 3
                // analyses each costs 1 + 2 + 6 = 9 calls to the read methods.
                List<EmployeeSplit> empSplits = await GetAllEmployeeSplitsAsync(pid, ppid.ToString(), emp.EID.ToString());

                // A null splits result leaves the employee's EmployeeSplits untouched instead of
                // clearing it.
                if (empSplits != null)
                {
                    foreach (EmployeeSplit empSplit in empSplits)
                    {
                        // AccountGroup becomes null when the AGID is not in the lookup.
                        empSplit.AccountGroup = accountGroups.FirstOrDefault(x => x.AGID == empSplit.AGID);

                        List<EmployeeSplitAnalysis> empSplitAnalysis = await GetAllEmployeeSplitAnalysisAsync(pid, ppid.ToString(), emp.EID.ToString(), empSplit.ESID.ToString());

                        if (empSplitAnalysis != null)
                        {
                            foreach (EmployeeSplitAnalysis empSplitAnEntry in empSplitAnalysis)
                            {
                                // Entries are fetched for every analysis line before its level is
                                // known, including lines that end up with a department or with
                                // nothing attached.
                                var entries = await GetAllAnalysisLevelEntriesAsync(pid, empSplitAnEntry.ALID.ToString());

                                empSplitAnEntry.AnalysisLevel = anLevels.FirstOrDefault(x => x.ALID == empSplitAnEntry.ALID);

                                // An ALID missing from the level lookup leaves the level null, and
                                // neither the entry nor the department is looked up.
                                if (empSplitAnEntry.AEID != null && empSplitAnEntry.AnalysisLevel?.LevelUse == AnalysisLevelUse.Generic)
                                {
                                    empSplitAnEntry.AnalysisLevelEntry = entries.FirstOrDefault(x => x.AEID == empSplitAnEntry.AEID);

                                }

                                // Departments are matched on PDID only for levels used as
                                // departments, so a PDID on a generic level is left without a
                                // Department object.
                                if (empSplitAnEntry.PDID != null && empSplitAnEntry.AnalysisLevel?.LevelUse == AnalysisLevelUse.Department)
                                {
                                    empSplitAnEntry.Department = departments.FirstOrDefault(x => x.PDID == empSplitAnEntry.PDID);

                                }

                                if (empSplitAnEntry.AnalysisLevel != null)
                                {
                                    // A LevelNo of 0 on the looked-up level is replaced with its
                                    // ProductID. This writes to the shared lookup object, so every
                                    // later analysis pointing at the same level sees the change.
                                    if (empSplitAnEntry.AnalysisLevel.LevelNo == 0) { empSplitAnEntry.AnalysisLevel.LevelNo = empSplitAnEntry.AnalysisLevel.ProductID; }
                                }
                            }

                            // Assigned only when the analysis read returned a list.
                            empSplit.EmployeeSplitAnalyses = empSplitAnalysis;
                        }
                    }

                    emp.EmployeeSplits = empSplits;
                }
            }

            return allEmployees;
        }

        #endregion

        #region PayPeriod Deleted Employees

        /// <summary>
        /// Gets pay period deleted employees from the payroll at the specified SID. Getting 1 page at a time.
        /// </summary>
        /// <param name="pid">The SID of the payroll from which to get the employees.</param>
        /// <param name="page">The page to get at a time. Starts at 1.</param>
        public async Task<List<Employee>> GetPeriodDeletedEmployeesAsync(string pid, string ppid, int page)
        {
            //Service Route
            string pidServiceRoute = string.Format("Payrolls/{0}/Periods/{1}/Employees/v1/Deleted", pid, ppid);

            // Deleted employees for a period are read from
            // Users/{userid}/Payrolls/{pid}/Periods/{ppid}/Employees/v1/Deleted, one page at a
            // time.
            string service = "Users/{userid}/" + pidServiceRoute;
            return await GenericGetEmployeesAsync(service + "?page=" + page);
        }

        /// <summary>
        /// Gets all pay period deleted employees from the payroll at the specified SID.
        /// </summary>
        /// <param name="pid">The SID of the payroll from which to get the employees.</param>
        public async Task<List<Employee>> GetAllPeriodDeletedEmployeesAsync(string pid, long ppid)
        {
            try
            {
                List<Employee> allEmployees = new List<Employee>();
                List<Employee> employees;

                // Uses the same stop rule as the main employee paging: continue while a page holds
                // exactly MaxPageSize entries, and stop on a short or null page.
                int page = 1;

                //Pay Period Deleted Employees
                do
                {
                    employees = await GetPeriodDeletedEmployeesAsync(pid, ppid.ToString(), page);

                    if (employees == null)
                        break;

                    allEmployees.AddRange(employees);

                    page++;
                } while (Configuration.MaxPageSize == employees.Count);

                // When a page read fails midway with events enabled, the pages read so far are
                // returned.
                return allEmployees;
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException)
            {
                throw;
            }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            return null;
        }

        /// <summary>
        /// Adds employees to the updated period deleted employees collection.
        /// </summary>
        /// <param name="pid">The string ID of the payroll.</param>
        public async Task AddPeriodDeletedEmployees(string pid, string ppid, List<string> eids)
        {
            try
            {
                // A null id list does nothing. Each id is posted and awaited before the next, so
                // with the flag set, a failure stops the remaining ids.
                if (eids != null)
                {
                    foreach (var eid in eids)
                    {
                        //Service Route
                        string pidServiceRoute = string.Format("Payrolls/{0}/Periods/{1}/Employees/{2}/v1/Deleted", pid, ppid, eid);

                        string service = "Users/{userid}/" + pidServiceRoute;

                        // POSTs with no body to the employee's own Deleted route. For pid P,
                        // period 9 and eid 12, the route is
                        // Users/{userid}/Payrolls/P/Periods/9/Employees/12/v1/Deleted.
                        HttpResponseMessage response = await _authContext.PostAsync(service, null, Configuration);
                        if (!response.IsSuccessStatusCode)
                        {
                            if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                            {
                                throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                            }
                            _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                    }

                    return;
                }
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (TaskCanceledException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }
        }

        /// <summary>
        /// Deletes all employees from the collection of updated employees.
        /// </summary>
        /// <param name="pid">The string ID of the payroll.</param>
        /// <returns>Returns true if the employees were deleted.</returns>
        public async Task<bool> DeletePeriodDeletedEmployees(string pid, string ppid)
        {
            bool deleted = false;
            try
            {
                //Service Route
                string pidServiceRoute = string.Format("Payrolls/{0}/Periods/{1}/Employees/v1/Deleted", pid, ppid);

                string service = "Users/{userid}/" + pidServiceRoute;
                // The single-argument GenericDeleteAsync targets the period's Deleted collection
                // route with no ids, unlike the split and analysis deletes, which pass an id list.
                deleted = await GenericDeleteAsync(service);
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, ex.ErrorCode));
            }
            catch (RPEException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Error));
            }

            return deleted;
        }



        #endregion
    }
}
