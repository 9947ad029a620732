/*
 * COM-visible, late-bound contract for employee operations keyed by pid, ppid and eid values. Most
 * operations come in two forms: a void method for VBA and VB6 callers, whose outcome is read
 * afterwards from the matching Result property as an ArrayList, and a Task-returning method with
 * typed lists for .NET callers, since generic types such as Task<T> and List<T> cannot be exposed
 * through COM. Split and split analysis operations exist only in async form.
 */
using RemoteEntryWebModels;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using System.Net.Http;

using System.Net.Http.Headers;
using System.IdentityModel.Tokens.Jwt;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RemoteEntryPayrollModule.Helpers;
using System.Runtime.InteropServices;

namespace RemoteEntryPayrollModule
{
    /// <summary>
    /// Interface required for module to expose methods correctly to COM so that we can use this from our VBA code
    /// </summary>
    [ComVisible(true)]
    [GuidAttribute("14886FF9-94AD-42EE-9EC0-EA7A2C1CDA26")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEmployeesAPI
    {
        void AddEmployeeToRequest();

        /// <summary>
        /// A read-write property exchanging a single Employee, which COM callers can set and read
        /// directly.
        /// </summary>
        Employee Employee
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike the async form, takes only pid and no employee list.
        /// </summary>
        void AddEmployees(string pid);
        Task<List<Employee>> AddEmployeesAsync(string pid, List<Employee> employees);

        ArrayList AddEmployeesResult
        {
            get;
        }

        /// <summary>
        /// Takes a frequency but, unlike its async form, no employee list.
        /// </summary>
        void UpdateEmployees(string pid, string frequency);
        Task<List<Employee>> UpdateEmployeesAsync(string pid, List<Employee> employees, string frequency);

        ArrayList UpdateEmployeesResult
        {
            get;
        }

        /// <summary>
        /// Deletion is by a list of eid values; the async form reports the outcome as a bool.
        /// </summary>
        void DeleteEmployees(string pid, List<string> eids);
        Task<bool> DeleteEmployeesAsync(string pid, List<string> eids);

        bool DeleteEmployeesResult
        {
            get;
        }

        /// <summary>
        /// Returns one page per call, chosen by an int page number; GetAllEmployees has no page
        /// parameter.
        /// </summary>
        void GetEmployees(string pid, string payFrequency, int page);
        Task<List<Employee>> GetEmployeesAsync(string pid, string payFrequency, int page);

        ArrayList GetEmployeesResult
        {
            get;
        }

        /// <summary>
        /// Call the webAPI to get a list of all employees for a payroll account
        /// </summary>
        void GetAllEmployees(string pid, string payFrequency);
        Task<List<Employee>> GetAllEmployeesAsync(string pid, string payFrequency);

        /// <summary>
        /// An Array of employees
        /// </summary>
        ArrayList GetAllEmployeesResult
        {
            get;
        }

        void ReplaceEmployees(string pid, string frequency);
        /// <summary>
        /// The void form names its second argument frequency and this one payFrequency; only this
        /// form receives the employee list.
        /// </summary>
        Task<List<Employee>> ReplaceEmployeesAsync(string pid, List<Employee> employees, string payFrequency);

        /// <summary>
        /// Used only for classic VB6 code calls returns ArrayList (PayrollBaseClasses.DLL)
        /// </summary>
        ArrayList ReplaceEmployeesResult
        {
            get;
        }

        //=================================================//
        // Expanded Employees assigned to Payroll Periods  //
        //=================================================//
        #region Expanded Employees assigned to Payroll Periods

        void GetEmployeesExpandedBasicDetails(string pid, string ppid, int page);
        /// <summary>
        /// In this group the void forms take ppid as a string while the async forms take it as a
        /// long.
        /// </summary>
        Task<List<Employee>> GetEmployeesExpandedBasicDetailsAsync(string pid, long ppid, int page);

        ArrayList GetEmployeesExpandedBasicDetailsResult
        {
            get;
        }

        /// <summary>
        /// The COM form takes an untyped ArrayList of employees where the async form takes
        /// List&lt;Employee&gt;.
        /// </summary>
        void AddEmployeesExpandedBasicDetails(ArrayList employees, string pid, string ppid, string frequency);
        Task<List<Employee>> AddEmployeesExpandedBasicDetailsAsync(List<Employee> employees, string pid, long ppid, string frequency);
        ArrayList AddEmployeesExpandedBasicDetailsResult
        {
            get;
        }

        void GetEmployeesExpandedEmploymentDetails(string pid, string ppid, int page);
        Task<List<Employee>> GetEmployeesExpandedEmploymentDetailsAsync(string pid, long ppid, int page);

        /// <summary>
        /// Used only for classic VB6 code calls returns ArrayList (PayrollBaseClasses.DLL)
        /// </summary>
        ArrayList GetEmployeesExpandedEmploymentDetailsResult
        {
            get;
        }

        void AddEmployeesExpandedEmploymentDetails(ArrayList employees, string pid, string ppid, string frequency);
        Task<List<Employee>> AddEmployeesExpandedEmploymentDetailsAsync(List<Employee> employees, string pid, long ppid, string frequency);
        ArrayList AddEmployeesExpandedEmploymentDetailsResult
        {
            get;
        }

        void GetEmployeesExpandedBankDetails(string pid, string ppid, int page);
        Task<List<Employee>> GetEmployeesExpandedBankDetailsAsync(string pid, long ppid, int page);

        /// <summary>
        /// Used only for classic VB6 code calls returns ArrayList (PayrollBaseClasses.DLL)
        /// </summary>
        ArrayList GetEmployeesExpandedBankDetailsResult
        {
            get;
        }

        void AddEmployeesExpandedBankDetails(ArrayList employees, string pid, string ppid, string frequency);
        Task<List<Employee>> AddEmployeesExpandedBankDetailsAsync(List<Employee> employees, string pid, long ppid, string frequency);
        ArrayList AddEmployeesExpandedBankDetailsResult
        {
            get;
        }

        /// <summary>
        /// Same string-versus-long split for ppid as the other expanded calls, with frequency
        /// before ppid in both forms.
        /// </summary>
        void GetAllEmployeesAllExpanded(string pid, string frequency, string ppid);
        Task<List<Employee>> GetAllEmployeesAllExpandedAsync(string pid, string frequency, long ppid);
        /// <summary>
        /// Returns an Employee Object, which will always contain a basic details object.
        /// The Employee object may optionally contain additional expanded objects, which will include the following:
        /// - EmploymentDetails
        /// - BankDetails
        /// </summary>
        ArrayList GetAllEmployeesAllExpandedResult
        {
            get;
        }

        #endregion

        //================================================================//
        // Expanded Employee Details - Employee Split  
        //================================================================//
        #region Expanded Employee Details - Employee Split

        Task<List<EmployeeSplit>> AddEmployeeSplitsAsync(string pid, string ppid, string eid, List<EmployeeSplit> employeeSplits);
        /// <summary>
        /// Each split call is scoped to one employee by pid, ppid and eid; Get pages, GetAll does
        /// not, Replace takes the full list and Delete takes a list of csid values.
        /// </summary>
        Task<List<EmployeeSplit>> UpdateEmployeeSplitsAsync(string pid, string ppid, string eid, List<EmployeeSplit> employeeSplits);
        Task<bool> DeleteEmployeeSplitsAsync(string pid, string ppid, string eid, List<string> csids);
        Task<List<EmployeeSplit>> GetEmployeeSplitsAsync(string pid, string ppid, string eid, int page);
        Task<List<EmployeeSplit>> GetAllEmployeeSplitsAsync(string pid, string ppid, string eid);
        Task<List<EmployeeSplit>> ReplaceEmployeeSplitsAsync(string pid, string ppid, string eid, List<EmployeeSplit> employeeSplits);

        /// <summary>
        /// Analysis calls add csid to scope a single split and delete by a list of alid values.
        /// </summary>
        Task<List<EmployeeSplitAnalysis>> AddEmployeeSplitAnalysisAsync(string pid, string ppid, string eid, string csid, List<EmployeeSplitAnalysis> employeeSplitAnalysiss);
        Task<List<EmployeeSplitAnalysis>> UpdateEmployeeSplitAnalysisAsync(string pid, string ppid, string eid, string csid, List<EmployeeSplitAnalysis> employeeSplitAnalysiss);
        Task<bool> DeleteEmployeeSplitAnalysisAsync(string pid, string ppid, string eid, string csid, List<string> alids);
        Task<List<EmployeeSplitAnalysis>> GetEmployeeSplitAnalysisAsync(string pid, string ppid, string eid, string csid, int page);
        Task<List<EmployeeSplitAnalysis>> GetAllEmployeeSplitAnalysisAsync(string pid, string ppid, string eid, string csid);
        Task<List<EmployeeSplitAnalysis>> ReplaceEmployeeSplitAnalysisAsync(string pid, string ppid, string eid, string csid, List<EmployeeSplitAnalysis> employeeSplitAnalysiss);

        #endregion

        // special operation of replacing in one call
        Task<List<Employee>> ReplaceEmployeesAnalysisEntriesAsync(string pid, string ppid, List<Employee> employees);
        Task<List<Employee>> ExpandEmployeeSplits(string pid, string ppid, List<Employee> allEmployees);

        // Period Deleted Employees
        Task<List<Employee>> GetPeriodDeletedEmployeesAsync(string pid, string ppid, int page);
        /// <summary>
        /// Unlike the paged form, which takes ppid as a string, this takes a long.
        /// </summary>
        Task<List<Employee>> GetAllPeriodDeletedEmployeesAsync(string pid, long ppid);
        /// <summary>
        /// Returns a plain Task with no result value, unlike DeletePeriodDeletedEmployees, which
        /// returns a bool.
        /// </summary>
        Task AddPeriodDeletedEmployees(string pid, string ppid, List<string> eids);
        /// <summary>
        /// Takes no eid list, so it addresses the period's set as a whole by pid and ppid.
        /// </summary>
        Task<bool> DeletePeriodDeletedEmployees(string pid, string ppid);
    }
}
