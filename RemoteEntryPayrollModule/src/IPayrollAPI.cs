/*
 * Declares the payroll-level remote calls for COM and .NET callers: creating and amending a
 * payroll, granting and removing user access, listing payrolls and users, and reading or replacing
 * fields, timesheet configuration, departments, account groups and analysis levels. Nine
 * operations are declared three ways: a void call, a Task-returning Async method and a read-only
 * Result property. The rest exist only as Async methods. Generic types such as Task<T> and List<T>
 * do not carry into COM type libraries, so the void call and its Result property are the shape
 * built from COM-usable types.
 */
using RemoteEntryWebModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Web.Caching;

namespace RemoteEntryPayrollModule
{
    /// <summary>
    /// Provides access to the RPE API's for the Payroll IPA
    /// </summary>
    [ComVisible(true)]
    [Guid("2DD206AD-4EE6-4241-9A39-C1198F6FB5F8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPayrollAPI
    {
        #region Payroll
        /// <summary>
        /// Creation needs productCode, licenseKey and companyRefNo. AmendPayroll instead identifies
        /// the payroll by pid and takes only the name, PAYE reference and the two flags.
        /// </summary>
        void CreatePayroll(string productCode, string licenseKey, int companyRefNo, string name, string payeRef, bool multipleAccountGroupsEnabled, bool useAnalysislevels);
        Task<string> CreatePayrollAsync(string productCode, string licenseKey, int companyRefNo, string name, string payeRef, bool multipleAccountGroupsEnabled, bool useAnalysislevels);
        string CreatePayrollResult { get; }

        void AmendPayroll(string pid, string name, string payeRef, bool multipleAccountGroupsEnabled, bool useAnalysislevels);
        Task<bool> AmendPayrollAsync(string pid, string name, string payeRef, bool multipleAccountGroupsEnabled, bool useAnalysislevels);
        bool AmendPayrollResult { get; }

        void AddUserPayrollAccess(string pid, string email, string payFrequencies);
        Task<bool> AddUserPayrollAccessAsync(string pid, string email, string payFrequencies);
        bool AddUserPayrollAccessResult { get; }

        void RemoveUserPayrollAccess(string pid, string email);
        Task<bool> RemoveUserPayrollAccessAsync(string pid, string email);
        bool RemoveUserPayrollAccessResult { get; }

        void GetPayrolls();
        Task<List<Payroll>> GetPayrollsAsync();
        /// <summary>
        /// This is an untyped ArrayList rather than the List&lt;Payroll&gt; of the Async form,
        /// because a generic list cannot be expressed to COM. Its elements arrive untyped, and the
        /// same holds for the other ArrayList results.
        /// </summary>
        ArrayList GetPayrollsResult { get; }

        void GetPayrollUsers(string pid);
        Task<List<User>> GetPayrollUsersAsync(string pid);
        ArrayList GetPayrollUsersResult { get; }
        #endregion

        #region Fields
        /// <summary>
        /// Takes no arguments, so whatever it adds must come from state rather than parameters. The
        /// settable PayrollField beside it is the field-typed member a late-bound caller can write,
        /// while the list-based ReplacePayrollFieldsAsync has no void or Result counterpart.
        /// </summary>
        void AddFieldToRequest();
        TimesheetField PayrollField { get; set; }
        Task<List<TimesheetField>> ReplacePayrollFieldsAsync(string pid, List<TimesheetField> fields);

        void GetPayrollFields(string pid);
        Task<List<TimesheetField>> GetPayrollFieldsAsync(string pid);
        ArrayList GetPayrollFieldsResult { get; }
        #endregion

        #region Timesheet Config
        void GetTimesheetConfig(string pid, string frequency);
        Task<TimesheetConfiguration> GetTimesheetConfigAsync(string pid, string frequency);
        TimesheetConfiguration GetTimesheetConfigResult { get; }

        void SendTimesheetConfiguration(string pid, TimesheetConfiguration timesheetConfig);
        Task<bool> SendTimesheetConfigurationAsync(string pid, TimesheetConfiguration timesheetConfig);
        bool SendTimesheetConfigurationResult { get; }
        #endregion
         
        #region Department
        /// <summary>
        /// Departments, account groups and analysis levels are exchanged as List&lt;T&gt; through
        /// Task&lt;T&gt;, so these regions declare no void call or Result property.
        /// </summary>
        Task<List<Department>> GetDepartmentsAsync(string pid);
        Task<List<Department>> ReplaceDepartmentsAsync(string pid, List<Department> departments);
        #endregion

        #region Account Groups
        Task<List<AccountGroup>> GetAccountGroupsAsync(string pid);
        Task<List<AccountGroup>> ReplaceAccountGroupsAsync(string pid, List<AccountGroup> accountGroups);
        #endregion

        #region Analysis Levels
        Task<List<AnalysisLevel>> ReplaceAnalysisLevelsAsync(string pid, List<AnalysisLevel> analysisLevels);    
        Task<List<AnalysisLevel>> GetAnalysisLevelsAndEntriesAsync(string pid);
        Task<List<AnalysisLevel>> ReplaceAnalysisLevelsAndEntriesAsync(string pid, List<AnalysisLevel> analysisLevels);
        #endregion
    }
}
