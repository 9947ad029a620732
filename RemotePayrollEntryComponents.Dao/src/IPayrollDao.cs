/*
 * Declares the data-access contract for remote payroll entry: the signed-in account's settings,
 * its payrolls and pay periods, timesheet configurations, and department or account group
 * assignments on employees. Synchronous members cover local load and save work and take
 * passphrases or file names, while the members that return Task are the asynchronous ones, several
 * of them named for cloud retrieval, saving and state checks. Callers learn of completed saves
 * through PayrollsSaved and of failures through ErrorMessage.
 */
using System;
using System.Collections.Generic;
using RemoteEntryPayrollModule;
using RemoteEntryWebModels;
using System.Threading.Tasks;

namespace RemotePayrollEntryComponents.Dao {
    public interface IPayrollDao {
        /// <summary>
        /// Each PayrollsSavedEventArgs exposes the very List&lt;Payroll&gt; given to its
        /// constructor, not a copy, so handlers that change it change the sender's list.
        /// </summary>
        event EventHandler<PayrollsSavedEventArgs> PayrollsSaved;
        RPESysSettings AccountSettings { get; set; }
        PayrollPeriod SelectedPayrollPeriod { get; set; }
        Configuration RPESettings { get; set; }
        string FileStorageDir { get; set; }
        /// <summary>
        /// Only a getter, so callers can read the mode but cannot switch it through this interface.
        /// </summary>
        bool FileOnlyMode { get; }

        bool InternetConnectionAvailable();
        bool CompanyLocked(PayrollPeriod payrollPeriod);
        string OpenFileName { get; set; }
        string AmendFileName { get; set; }

        int GetUserAccounts();
        int GetUserAccounts(string filter);
        void SignOut(bool softSignOutOnly = false);

        //Payroll Entry
        bool SaveAccount(string password = null);
        void LoadAccount();
        bool SaveSystemSettings();
        bool SavePayrollPeriod(PayrollPeriod selectedPeriod);
        void SavePayrollToFile(PayrollPeriod selectedPayrollPeriod, string passphrase, string customFileName = null);
        /// <summary>
        /// Each rule gets its own out flag rather than one combined bool, so a caller can report
        /// every unmet rule separately.
        /// </summary>
        void ValidatePassword(string password, out bool minimumLength, out bool upperChar, out bool lowerChar, out bool numberOrSymbol);
        Payroll LoadPayrollFromFile(string fileName, string passphrase);
        Employee ExpandEmployeeSplitsClasses(Employee employee, Payroll payroll);
        void ExpandEmployeeSplit(Payroll payroll, EmployeeSplit empSplit);        
        void LoadPayrollPeriod(PayrollPeriod selectedPeriod); 
        void AddPayrollPeriodToAccount(PayrollPeriod period, bool selectPeriod = true);
        Task DeletePayrollPeriods(string pid, PayrollPeriod[] periods);
        Task<PayrollPeriod> GetPayrollPeriodWithNewTimesheetAvailableFromCloud(PayrollPeriod selectedPayrollPeriod);
        Task<List<PayrollPeriod>> RefreshAccountPayrollsAndPeriods();
        Task<PayrollPeriod> RetrievePayrollPeriodDataFromCloud(PayrollPeriod selectedPeriod);
        Task<bool> SavePayrollPeriodDataToCloud(PayrollPeriod selectedPeriod, bool submit);
        Task<bool> SignIn(bool alwaysRequestSignIn);
        void AddPayrollToAccount(Payroll p, bool fullwrite);
        Task<string> LoadUserEmail();
        Task ActivatePayrollPeriod(PayrollPeriod payrollPeriod);
        void UpdatePayrollDepartmentsAndCostingInAccount(string pid, List<AccountGroup> accountGroups, List<Department> departments, List<AnalysisLevel> analysisLevelAndEntries);
        Task<PayrollPeriodSettings> LoadPayrollPeriodSettings(PayrollPeriod payrollPeriod);
        List<TimesheetConfiguration> LoadAvailableTimesheetConfigurationsForSelectedPeriod(PayrollPeriod payrollPeriod);
        void SaveTimesheetConfigToFile(PayrollPeriod payrollPeriod, TimesheetConfiguration config);
        void DeleteTimesheetConfig(PayrollPeriod payrollPeriod, TimesheetConfiguration config);
        event EventHandler<ErrorMessageEventArgs> ErrorMessage;
        Task<bool> PayrollPeriodIsClosedState(PayrollPeriod selectedPayrollPeriod);
        Task<bool> PayrollPeriodIsSubmittedState(PayrollPeriod selectedPayrollPeriod);
        /// <summary>
        /// Overload of LoadAccount for settings the caller already holds, together with the session
        /// password.
        /// </summary>
        void LoadAccount(RPESysSettings user, string sessionPassword);
        void SetLoggedInUser(string username);
        void ResetAccount();
        /// <summary>
        /// Employee is passed by ref, so an implementation may replace the caller's instance
        /// outright, not just change its fields.
        /// </summary>
        void UpdateDepartmentOnEmployee(ref Employee _employee, string pid, string selectedDepartmentText);
        void UpdateDepartmentOnEmployeeByName(ref Employee _employee, string pid, string selectedDepartmentText);
        void UpdateAccountGroupOnEmployee(ref Employee _employee, string pid, string selectedAccountGroupText);
        void UpdateAccountGroupOnEmployeeByName(ref Employee _employee, string pid, string selectedAccountGroupText);
        /// <summary>
        /// Returns the concrete PayrollDao rather than IPayrollDao, so every implementation is tied
        /// to that class.
        /// </summary>
        PayrollDao CreateDAOFromFile(string fileName, string fileNameMod, bool readOnly);
        /// <summary>
        /// ppid is a string here, while FileManager builds period file names from a long ppid.
        /// </summary>
        Task AddPeriodDeletedEmployees(string pid, string ppid, List<string> eids);
    }        
}
