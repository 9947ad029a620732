/*
 * Declares the module's main COM-facing controller. It exposes the six API objects and the
 * Configuration, and loads and saves payrolls, periods, timesheet configurations and settings to
 * files or directories, several with a passphrase. It also handles sign-in tokens and user
 * accounts, and starts workflows such as sending or fetching a timesheet, provisioning users, and
 * exchanging payroll or calendar data with an HR integration. The workflow calls take an
 * IProgressManager and return void or Task<bool>, while WorkflowResult exposes a Receiver, the
 * type IWorkflow also exposes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using RemoteEntryWebModels;
using RemoteEntryPayrollModule.Workflows;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryPayrollModule.Logging;
using System.IdentityModel.Tokens.Jwt;
using HRConfiguration = RemoteEntryWebModels.HRConfiguration;

namespace RemoteEntryPayrollModule
{
    /// <summary>
    /// The interface is dispatch-only, so clients reach members through IDispatch by dispatch id.
    /// The explicit DispId values below pin those ids, and a client that has cached an id breaks if
    /// its value changes. Members without a DispId have no number fixed here.
    /// </summary>
    [ComVisible(true)]
    [Guid("23003F91-6CD3-4966-A020-8366A7AAF2F7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IRemoteEntryPayrollController
    {
        /// <summary>
        /// The six API properties are typed as concrete classes rather than their interfaces, and
        /// their setters let a caller replace an instance.
        /// </summary>
        PayrollAPI PayrollAPI { get; set; }

        AccountAPI AccountAPI { get; set; }

        EmployeesAPI EmployeesAPI { get; set; }

        PayrollPeriodAPI PayrollPeriodAPI { get; set; }

        PayrollPeriodDataAPI PayrollPeriodDataAPI { get; set; }

        SystemAPI SystemAPI { get; set; }

        Configuration Configuration { get; }

        [DispId(1)]
        bool TestMode { get; set; }

        [DispId(2)]
        bool InternetConnectionAvailable();

        PayrollPeriodSettings LoadSchemaFromDirectory(string directory);

        [DispId(5)]
        bool SavePayrollToFile(Payroll payroll, string fileName, string passphrase);
        
        [DispId(6)]
        Payroll LoadPayrollFromFile(string fileName, string passphrase);

        [DispId(3)]
        bool SavePayrollPeriodToFile(PayrollPeriod period, string fileName, string userPhrase);
        
        [DispId(4)]
        PayrollPeriod LoadPayrollPeriodFromFile(string fileName, string passphrase);

        [DispId(7)]
        bool SaveTimesheetConfigurationsToFile(List<TimesheetConfiguration> timesheetConfigurations, string fileName);

        [DispId(8)]
        List<TimesheetConfiguration> LoadTimesheetConfigurationsFromFile(string fileName);

        [DispId(9)]
        bool SaveRPESysSettingsToDirectory(RPESysSettings settings, string directory, string passPhrase);

        [DispId(10)]
        RPESysSettings LoadRPESysSettingsFromDirectory(string directory, string username, string passPhrase);

        /// <summary>
        /// The defaulted parameters are exported as optional, so a COM caller may omit useTestMode
        /// and ignoreCertificateErrors.
        /// </summary>
        [DispId(11)]
        bool SaveRPESettingsToDirectory(Configuration settings, string directory, bool useTestMode = false);
      
        [DispId(12)] 
        bool LoadRPESettingsFromDirectory(string directory, bool useTestMode = false, bool ignoreCertificateErrors = false);

        [DispId(13)]
        void SignOut(bool softSignOutOnly = false);

        [DispId(15)]
        bool ActiveDirectoryTokenExists(string directory);

        [DispId(16)]
        Task<bool> AquireTokenAsync(bool alwaysRequestSignIn);

        [DispId(17)]
        Task<string> GetUserEmail(bool offlineOnly);
        
        [DispId(19)]
        int GetNewEmployeeCountFromFile(string file, string passphrase);

        [DispId(20)]
        int GetLeaverEmployeeCountFromFile(string file, string passphrase);

        /// <summary>
        /// The _VB6 pair works on one TimesheetConfiguration rather than the
        /// List&lt;TimesheetConfiguration&gt; of DispIds 7 and 8. The load and delete calls also
        /// take a frequency.
        /// </summary>
        [DispId(21)]
        bool SaveTimesheetConfigurationToFile_VB6(TimesheetConfiguration timesheetConfigurations, string fileName); 
        
        [DispId(22)]
        TimesheetConfiguration LoadTimesheetConfigurationFromFile_VB6(string fileName, string frequency);

        [DispId(23)]
        void DeleteTimesheetConfiguration(string fileName, string frequency);

        [DispId(24)]
        bool LoadHRIntegrationSettingsFromDirectory(string directory, bool useTestMode);

        [DispId(25)]
        bool SaveHRPayrollToFile(HRPayroll payroll, string fileName, string passphrase);

        /// <summary>
        /// This has no DispId, like UnlockHRPeriod and LoadSchemaFromDirectory. The direction
        /// parameter is the nested HRConfigDirection, resolved through the HRConfiguration alias,
        /// which takes precedence over names from the using directives.
        /// </summary>
        bool SaveHRPayrollToFileWithConfig(HRConfig hrConfig, HRConfiguration.HRConfigDirection direction, HRPayroll payroll, string fileName, string passphrase);

        [DispId(26)]
        bool LoadAuthenticateSilently(string azureSettingsFile);

        [DispId(27)]
        void LoadTEST();

        [DispId(28)]
        void LoadTESTTwo();

        [DispId(29)]
        bool IsASCII(string value);

        [DispId(30)]
        bool IsAuthenticated();

        [DispId(31)]
        Payroll LoadHRPayrollFromFileAsPayroll(string fileName, string passphrase);

        [DispId(32)]
        int GetUnlinkedHREmployeeCountFromPayroll(Payroll payroll);

        /// <summary>
        /// The two LoadUserAccounts overloads carry separate DispIds, 33 and 34, which is how a
        /// dispatch caller tells them apart.
        /// </summary>
        [DispId(33)]
        int LoadUserAccounts(string directory);

        [DispId(34)]
        int LoadUserAccounts(string directory, string filter);

        /// <summary>
        /// Reports four separate checks through out parameters, which COM passes by reference,
        /// rather than one combined result.
        /// </summary>
        [DispId(35)]
        void ValidatePassword(string password, out bool minimumLength, out bool upperChar, out bool lowerChar, out bool numberOrSymbol);

        [DispId(36)]
        void SetLoggedInUser(string username);

        [DispId(37)]
        Receiver WorkflowResult { get; }

        /// <summary>
        /// Receives payroll and period details but no employees, fields, departments, account
        /// groups or analysis levels, which MakeSendTimesheetWorkflow takes as lists. The
        /// SendTimesheetAdd members below take one such item per call. The reminder and due dates
        /// are plain DateTime here but nullable in the factory.
        /// </summary>
        [DispId(38)]
        void SendTimesheet(IProgressManager IProgressManager,
            string pid,
            string frequency,
            int period,
            int taxYear,
            string productCode,
            string licenceKey,
            int companyRefNo,
            string name,
            string payeRef,
            DateTime payrollDate,
            bool multipleAccountGroupsEnabled,
            TimesheetConfiguration tsConfig,
            DateTime timesheetReminderDate,
            DateTime timesheetDueDate,
            bool useAnalysislevels);

        [DispId(39)]
        void SendTimesheetAddEmployee(Employee employee);

        [DispId(40)]
        void SendTimesheetAddPayrollField(TimesheetField field);

        [DispId(41)]
        void SendTimesheetAddDepartment(Department department);

        [DispId(42)]
        void SendTimesheetAddAccountGroup(AccountGroup accountGroup);

        [DispId(43)]
        void SendTimesheetAddAnalysisLevel(AnalysisLevel analysisLevel);

        [DispId(44)]
        void ProvisionUserWorkflow(IProgressManager IProgressManager,
            string pid,
            string productCode,
            string licenceKey,
            int companyRefNo,
            string name,
            string payeRef,
            string emailAddress,
            string payFrequencies,
            bool multipleAccountGroupsEnabled,
            bool useAnalysislevels);

        /// <summary>
        /// The overloads differ in payFrequencies: a string here and a List&lt;PayFrequency&gt; in
        /// DispId 46. The factory's MakeProvisionUserWorkflow accepts only the list form.
        /// </summary>
        [DispId(45)]
        Task<bool> ProvisionUser(IProgressManager IProgressManager,
            string pid,
            string productCode,
            string licenceKey,
            int companyRefNo,
            string name,
            string payeRef,
            string emailAddress,
            string payFrequencies,
            bool multipleAccountGroupsEnabled,
            bool useAnalysislevels);

        [DispId(46)]
        Task<bool> ProvisionUser(IProgressManager IProgressManager,
            string pid,
            string productCode,
            string licenceKey,
            int companyRefNo,
            string name,
            string payeRef,
            string emailAddress,
            List<PayFrequency> payFrequencies,
            bool multipleAccountGroupsEnabled,
            bool useAnalysislevels);

        /// <summary>
        /// Like ProvisionUser, this is offered with string and List&lt;PayFrequency&gt;
        /// frequencies. MakeUnProvisionUserWorkflow is given the payroll API but not the account
        /// API.
        /// </summary>
        [DispId(47)]
        Task<bool> UnProvisionUser(IProgressManager IProgressManager, string pid, string emailAddress, string payFrequenciesUserStillHasAccess);

        [DispId(48)]
        Task<bool> UnProvisionUser(IProgressManager IProgressManager, string pid, string emailAddress, List<PayFrequency> payFrequenciesUserStillHasAccess);

        [DispId(49)]
        void UnProvisionUserWorkflow(IProgressManager IProgressManager, string pid, string emailAddress, string payFrequenciesUserStillHasAccess);

        [DispId(50)]
        Task<bool> ResetUserPassword(IProgressManager IProgressManager, string emailAddress);

        [DispId(51)]
        void ResetUserPasswordWorkflow(IProgressManager IProgressManager, string emailAddress);

        /// <summary>
        /// Takes the HR username, password and company id as parameters. IProgressManager is the
        /// last parameter here, as in SendCalendarToHRIntegration and
        /// SendPayrollToHRIntegrationWithConfig, but comes first in the other workflow calls.
        /// </summary>
        [DispId(52)]
        void SendPayrollToHRIntegration(Payroll payroll, string fileName, string passphrase, string hrUsername, string hrPassword, string hrCompanyID, string payFrequency, string companyName, DateTime periodStartDate, DateTime periodEndDate, IProgressManager IProgressManager);

        [DispId(53)]
        void GetPayrollFromHRIntegration(IProgressManager IProgressManager, string hrUsername, string hrPassword, string hrCompanyID, string payFrequency, DateTime periodStartDate, DateTime periodEndDate, HRRequestType hrRequestType, string companyName);

        [DispId(54)]
        HRReturned GetCompanyListFromHR(string hrUsername, string hrPassword);

        [DispId(55)]
        bool WarnOnAbsenseInPeriod(string fileName, string passphrase, DateTime startDate, DateTime endDate);

        /// <summary>
        /// Has no calendars parameter, while MakeSendCalendarToHRIntegrationWorkflow needs a
        /// List&lt;HRPayrollCalendar&gt;. SendHRCalendarsAddCalendar takes one HRPayrollCalendar
        /// per call.
        /// </summary>
        [DispId(56)]
        void SendCalendarToHRIntegration(string fileName, string passphrase, string hrUsername, string hrPassword, string hrCompanyID, string companyName, IProgressManager IProgressManager);

        [DispId(57)]
        void SendHRCalendarsAddCalendar(HRPayrollCalendar calendar);

        void UnlockHRPeriod(IProgressManager IProgressManager, string hrUsername, string hrPassword, string hrCompanyID, string payFrequency, DateTime periodStartDate, DateTime periodEndDate, string companyName);

        [DispId(58)]
        void UnlockTimesheet(IProgressManager IProgressManager, string pid, string frequency, int period, int taxYear);

        [DispId(59)]
        void GetTimesheet(IProgressManager IProgressManager, string pid, string frequency, int period, int taxYear);

        /// <summary>
        /// Takes no argument, so the workflow to cancel must come from controller state. IWorkflow
        /// offers an Execute overload that accepts a CancellationToken.
        /// </summary>
        [DispId(60)]
        void CancelCurrentWorkflow();

        /// <summary>
        /// Takes the same parameters as SendPayrollToHRIntegration plus a trailing HRConfig, under
        /// its own DispId rather than as an overload.
        /// </summary>
        [DispId(61)]
        void SendPayrollToHRIntegrationWithConfig(Payroll payroll, string fileName, string passphrase, string hrUsername, string hrPassword, string hrCompanyID, string payFrequency, string companyName, DateTime periodStartDate, DateTime periodEndDate, IProgressManager IProgressManager, HRConfig config);
    }
}
