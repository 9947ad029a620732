/*
 * Loads one environment's settings from JSON files in a host-given directory and builds six API
 * clients that share one event aggregator, one cancellation source, one AuthContext and one
 * Configuration object. Local payroll, period, account and timesheet files go through WriteFile
 * and ReadFile, which encrypt when given a passphrase and report failures as aggregator messages
 * instead of throwing. Workflows come from the factory and run either blocking (RunWorkflow) or as
 * tasks (RunWorkflowAsync); each run replaces the workflow cancellation source and publishes its
 * Receiver as WorkflowResult. The SendTimesheetAdd and SendHRCalendarsAdd methods stage items that
 * the next send consumes and then resets. LoadRPESettingsFromDirectory must run before any
 * workflow, because it creates Configuration and the API clients.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows;
using RemoteEntryPayrollModule.Workflows.Commands;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using HRConfiguration = RemoteEntryWebModels.HRConfiguration;

namespace RemoteEntryPayrollModule
{
    /// <summary>
    /// Signature of ProgressChangedEvent, raised once for each ProgressMessage published on the
    /// aggregator.
    /// </summary>
    public delegate void ProgressChangedEventHandler(ProgressMessage message);

    /// <summary>
    /// Signature of MessageEvent, raised once for each RemoteEntryMessage published on the
    /// aggregator.
    /// </summary>
    public delegate void MessageEventHandler(RemoteEntryMessage message);

    /// <summary>
    /// The entry class the host creates: loads the settings of one environment, holds the API
    /// clients on one sign-in, runs the workflows and keeps the local encrypted files.
    /// </summary>
    [ComVisible(true)]
    [Guid("ED81B9DC-CE4D-4BAE-9C92-5642EFB1E192")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IRemoteEntryPayrollEvents))]
    public class RemoteEntryPayrollController : IRemoteEntryPayrollController
    {
        /// <summary>Key of the encrypted AzureSettings.json, handed to AuthContext.</summary>
        private const string AzureSettingsKey = "RemoteEntryPayrollModule";
        /// <summary>
        /// Plain JSON: read by LoadRPESettingsFromDirectory and written by
        /// SaveRPESettingsToDirectory, neither of which encrypts it.
        /// </summary>
        private const string RPESettingsFile = "RPESettings.json";
        private const string AzureSettingsFile = "AzureSettings.json";
        /// <summary>
        /// Read without a passphrase by LoadHRIntegrationSettingsFromDirectory.
        /// </summary>
        private const string HRIntegrationSettingsFile = "HRIntegrationSettings.json";
        /// <summary>
        /// Read without a passphrase by LoadSchemaFromDirectory.
        /// </summary>
        private const string SchemaFile = "Schema.json";

        /// <summary>
        /// Relays messages to the COM events, is handed to every API client and to the default
        /// progress manager, and carries the errors caught by WriteFile, ReadFile and the settings
        /// loads.
        /// </summary>
        private readonly EventAggregator _eventAggregator = new EventAggregator();
        private readonly IWorkflowFactory _workflowFactory = new WorkflowFactory();
        /// <summary>
        /// One source shared by all six API clients; it is kept for the object's life and is
        /// distinct from _workflowCancellation.
        /// </summary>
        private readonly CancellationTokenSource _ts = new CancellationTokenSource();
        /// <summary>
        /// Replaced at the start of each RunWorkflowAsync, so CancelCurrentWorkflow reaches only
        /// the latest run; a cancel made before any run hits this first source, which the next run
        /// then drops.
        /// </summary>
        private CancellationTokenSource _workflowCancellation = new CancellationTokenSource();
        /// <summary>
        /// Null until LoadRPESettingsFromDirectory, ActiveDirectoryTokenExists or
        /// LoadAuthenticateSilently creates it; AquireTokenAsync and GetUserEmail use it without a
        /// null check, so one of those must come first.
        /// </summary>
        private AuthContext _authContext;
        /// <summary>
        /// Null until LoadHRIntegrationSettingsFromDirectory reads the file; the HR workflows and
        /// the company check receive it as it stands.
        /// </summary>
        private HRIntegrationSettings _hrIntegrationSettings;
        /// <summary>
        /// Held apart from Configuration so a TestMode set before any settings load is still
        /// applied when Configuration is later created.
        /// </summary>
        private bool _testMode;

        /// <summary>
        /// Staging lists: SendTimesheetAdd calls append items without removing duplicates, and
        /// SendTimesheet hands them to its workflow and then replaces them with new empty lists.
        /// </summary>
        private List<Employee> _employees = new List<Employee>();
        private List<TimesheetField> _timesheetFields = new List<TimesheetField>();
        private List<Department> _departments = new List<Department>();
        private List<AccountGroup> _accountGroups = new List<AccountGroup>();
        private List<AnalysisLevel> _analysisLevels = new List<AnalysisLevel>();
        /// <summary>
        /// Staged by SendHRCalendarsAddCalendar and emptied after SendCalendarToHRIntegration runs.
        /// </summary>
        private List<HRPayrollCalendar> _calendars = new List<HRPayrollCalendar>();

        public event ProgressChangedEventHandler ProgressChangedEvent;

        public event MessageEventHandler MessageEvent;

        public RemoteEntryPayrollController()
        {
            // The null-conditional invoke means a message published while no COM client is
            // subscribed is simply dropped.
            _eventAggregator.Subscribe<ProgressMessage>(m => ProgressChangedEvent?.Invoke(m));
            _eventAggregator.Subscribe<RemoteEntryMessage>(m => MessageEvent?.Invoke(m));
        }

        #region Properties

        public PayrollAPI PayrollAPI { get; set; }

        public AccountAPI AccountAPI { get; set; }

        public EmployeesAPI EmployeesAPI { get; set; }

        public PayrollPeriodAPI PayrollPeriodAPI { get; set; }

        public PayrollPeriodDataAPI PayrollPeriodDataAPI { get; set; }

        public SystemAPI SystemAPI { get; set; }

        public Configuration Configuration { get; set; }

        public bool TestMode
        {
            get { return _testMode; }
            set
            {
                _testMode = value;
                // With no Configuration yet, only _testMode keeps the value, and the next
                // LoadRPESettingsFromDirectory ORs it in.
                if (Configuration != null) Configuration.TestMode = value;
            }
        }

        /// <summary>
        /// Set when a run starts, so during a run it already holds that run's Receiver, and a later
        /// run or company check replaces it.
        /// </summary>
        public Receiver WorkflowResult { get; private set; }

        #endregion Properties

        #region Settings

        public bool LoadRPESettingsFromDirectory(string directory, bool useTestMode = false, bool ignoreCertificateErrors = false)
        {
            try
            {
                // A missing file or invalid JSON throws here and ends in the catch below, which
                // returns false.
                Configuration = JsonConvert.DeserializeObject<Configuration>(File.ReadAllText(Path.Combine(directory, RPESettingsFile)));
                // Test mode is on if either source asks for it, so for example useTestMode false
                // with TestMode set earlier to true still gives true.
                Configuration.TestMode = useTestMode || _testMode;
                Configuration.IgnoreCertificateErrors = ignoreCertificateErrors;
                // Each load makes a new AuthContext, and all six clients below share it, so a
                // reload drops the sign-in state of the previous context.
                _authContext = new AuthContext(Path.Combine(directory, AzureSettingsFile), AzureSettingsKey);

                // Every client gets the same Configuration instance, so a later TestMode change
                // alters the object they were given.
                PayrollAPI = new PayrollAPI(_eventAggregator, _ts, _authContext, Configuration);
                AccountAPI = new AccountAPI(_eventAggregator, _ts, _authContext, Configuration);
                EmployeesAPI = new EmployeesAPI(_eventAggregator, _ts, _authContext, Configuration);
                PayrollPeriodAPI = new PayrollPeriodAPI(_eventAggregator, _ts, _authContext, Configuration);
                PayrollPeriodDataAPI = new PayrollPeriodDataAPI(_eventAggregator, _ts, _authContext, Configuration);
                SystemAPI = new SystemAPI(_eventAggregator, _ts, _authContext, Configuration);
                return true;
            }
            catch (Exception ex)
            {
                // The caller only learns of the failure through false; the details go to
                // MessageEvent through the aggregator.
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
                return false;
            }
        }

        public bool SaveRPESettingsToDirectory(Configuration settings, string directory, bool useTestMode = false)
        {
            // Written without a passphrase, matching the plain read in
            // LoadRPESettingsFromDirectory.
            return WriteFile(Path.Combine(directory, RPESettingsFile), settings, null);
        }

        public bool LoadHRIntegrationSettingsFromDirectory(string directory, bool useTestMode)
        {
            // Null when the file is missing, unreadable or holds a JSON null; ReadFile has already
            // published the error.
            _hrIntegrationSettings = ReadFile<HRIntegrationSettings>(Path.Combine(directory, HRIntegrationSettingsFile), null);
            return _hrIntegrationSettings != null;
        }

        public PayrollPeriodSettings LoadSchemaFromDirectory(string directory)
        {
            // Returns null on any read or parse failure, with the error already published.
            return ReadFile<PayrollPeriodSettings>(Path.Combine(directory, SchemaFile), null);
        }

        public bool SaveRPESysSettingsToDirectory(RPESysSettings settings, string directory, string passPhrase)
        {
            // A path with an extension is taken as the full file name; otherwise the file is
            // RPESys_ plus the settings' Username plus .json inside the directory, the same name
            // the load below builds.
            var fileName = Path.HasExtension(directory) ? directory : Path.Combine(directory, "RPESys_" + settings.Username + ".json");
            // A null passPhrase writes plain JSON, which the load reads back only with a null
            // passPhrase too.
            return WriteFile(fileName, settings, passPhrase);
        }

        public RPESysSettings LoadRPESysSettingsFromDirectory(string directory, string username, string passPhrase)
        {
            // A file that does not load (none kept for this user, or another pass phrase) throws: the
            // account load then starts the account empty apart from the username.
            var text = File.ReadAllText(Path.Combine(directory, "RPESys_" + username + ".json"));
            // Unlike ReadFile, nothing is caught here, so a wrong pass phrase or a bad file
            // reaches the caller as an exception.
            var settings = JsonConvert.DeserializeObject<RPESysSettings>(passPhrase == null ? text : Utils.Decrypt(text, passPhrase));
            // The account file holds its payrolls without their periods: each period was saved to a
            // file of its own, "<user>_<pid>_<ppid>[frequency].json", and is put back here.
            foreach (var payroll in settings?.Payrolls?.Where(p => p.Periods == null) ?? Enumerable.Empty<Payroll>())
            {
                // For username u1 and PID P7 the prefix is "u1_P7_"; the file u1_P7_3Weekly.json
                // is taken because the character right after the prefix is a digit, while
                // u1_P7_x.json is skipped.
                var prefix = username + "_" + payroll.PID + "_";
                // The glob ensures each name starts with the prefix and ends in .json, so the
                // index is at most the dot of an empty middle, which is not a digit; period files
                // that fail to load come back null and are dropped.
                var periods = Directory.GetFiles(directory, prefix + "*.json").Where(f => char.IsDigit(Path.GetFileName(f)[prefix.Length]))
                    .Select(f => LoadPayrollPeriodFromFile(f, passPhrase)).Where(p => p != null).ToList();
                // A payroll for which no period file loads keeps null Periods rather than an empty
                // list.
                if (periods.Count > 0)
                    payroll.Periods = periods;
            }
            return settings;
        }

        public int LoadUserAccounts(string directory)
        {
            // An empty filter counts every RPESys_*.json file.
            return LoadUserAccounts(directory, "");
        }

        public int LoadUserAccounts(string directory, string filter)
        {
            // Only counts matching file names and parses none; the filter may match anywhere after
            // "RPESys_", so filter "abc" also counts RPESys_xabcx.json, and a missing directory
            // gives 0.
            return Directory.Exists(directory) ? Directory.GetFiles(directory, "RPESys_*" + filter + "*.json").Length : 0;
        }

        #endregion Settings

        #region Files

        public bool SavePayrollToFile(Payroll payroll, string fileName, string passphrase)
        {
            // A null passphrase writes plain JSON; failures give false with the error published.
            return WriteFile(fileName, payroll, passphrase);
        }

        public Payroll LoadPayrollFromFile(string fileName, string passphrase)
        {
            return ReadFile<Payroll>(fileName, passphrase);
        }

        public bool SavePayrollPeriodToFile(PayrollPeriod period, string fileName, string userPhrase)
        {
            return WriteFile(fileName, period, userPhrase);
        }

        public PayrollPeriod LoadPayrollPeriodFromFile(string fileName, string passphrase)
        {
            return ReadFile<PayrollPeriod>(fileName, passphrase);
        }

        public bool SaveTimesheetConfigurationsToFile(List<TimesheetConfiguration> timesheetConfigurations, string fileName)
        {
            return WriteFile(fileName, timesheetConfigurations, null);
        }

        public List<TimesheetConfiguration> LoadTimesheetConfigurationsFromFile(string fileName)
        {
            // A missing file gives an empty list, but a file that exists and fails to read gives
            // null, so callers must handle both.
            return File.Exists(fileName) ? ReadFile<List<TimesheetConfiguration>>(fileName, null) : new List<TimesheetConfiguration>();
        }

        public bool SaveTimesheetConfigurationToFile_VB6(TimesheetConfiguration timesheetConfigurations, string fileName)
        {
            // An unreadable file falls back to an empty list, so the save below rewrites the file
            // with only the new configuration.
            var configs = LoadTimesheetConfigurationsFromFile(fileName) ?? new List<TimesheetConfiguration>();
            // Keeps at most one configuration per PayFrequency: with Weekly and Monthly stored,
            // adding a Weekly one leaves Monthly plus the new Weekly.
            configs.RemoveAll(c => c.PayFrequency == timesheetConfigurations.PayFrequency);
            configs.Add(timesheetConfigurations);
            return SaveTimesheetConfigurationsToFile(configs, fileName);
        }

        public TimesheetConfiguration LoadTimesheetConfigurationFromFile_VB6(string fileName, string frequency)
        {
            // The frequency string is converted before comparing; no match or an unreadable file
            // gives null.
            return LoadTimesheetConfigurationsFromFile(fileName)?.FirstOrDefault(c => c.PayFrequency == Utils.ConvertPayFrequency(frequency));
        }

        public void DeleteTimesheetConfiguration(string fileName, string frequency)
        {
            var configs = LoadTimesheetConfigurationsFromFile(fileName);
            // The file is rewritten only when a matching configuration was actually removed.
            if (configs != null && configs.RemoveAll(c => c.PayFrequency == Utils.ConvertPayFrequency(frequency)) > 0)
                SaveTimesheetConfigurationsToFile(configs, fileName);
        }

        public int GetNewEmployeeCountFromFile(string file, string passphrase)
        {
            var payroll = LoadPayrollFromFile(file, passphrase);
            // Adds IsNewEmployee counts across all periods, with a missing payroll, period list or
            // employee list counting as 0; periods with 2 and 1 new employees give 3.
            return payroll?.Periods?.Sum(p => p.Employees?.Count(e => e.IsNewEmployee) ?? 0) ?? 0;
        }

        public int GetLeaverEmployeeCountFromFile(string file, string passphrase)
        {
            // Leavers are counted from DeletedEmployees, and an unreadable file gives 0.
            return LoadPayrollFromFile(file, passphrase)?.DeletedEmployees?.Count ?? 0;
        }

        public bool SaveHRPayrollToFile(HRPayroll payroll, string fileName, string passphrase)
        {
            return WriteFile(fileName, payroll, passphrase);
        }

        public bool SaveHRPayrollToFileWithConfig(HRConfig hrConfig, HRConfiguration.HRConfigDirection direction, HRPayroll payroll, string fileName, string passphrase)
        {
            // The config is applied to the passed payroll object before it is serialized, so the
            // caller's instance carries the processed state.
            payroll.ProcessHRConfig(hrConfig, direction);
            return SaveHRPayrollToFile(payroll, fileName, passphrase);
        }

        public Payroll LoadHRPayrollFromFileAsPayroll(string fileName, string passphrase)
        {
            var hrPayroll = ReadFile<HRPayroll>(fileName, passphrase);
            // A failed read gives null instead of a converted payroll.
            return hrPayroll == null ? null : Utils.ConvertHRPayrollToPayroll(hrPayroll);
        }

        public int GetUnlinkedHREmployeeCountFromPayroll(Payroll payroll)
        {
            // An employee counts as unlinked when its ProductEID is null; missing payroll, periods
            // or employee lists count as 0.
            return payroll?.Periods?.Sum(p => p.Employees?.Count(e => e.ProductEID == null) ?? 0) ?? 0;
        }

        public bool WarnOnAbsenseInPeriod(string fileName, string passphrase, DateTime startDate, DateTime endDate)
        {
            // A file that fails to load, and periods without employees, yield an empty sequence,
            // so the method returns false.
            var employees = LoadHRPayrollFromFileAsPayroll(fileName, passphrase)?.Periods?.Where(p => p.Employees != null).SelectMany(p => p.Employees) ?? Enumerable.Empty<Employee>();
            // A range overlaps the period when it starts on or before endDate and ends on or after
            // startDate; no end date means a single day, and no start date never matches. For a
            // period of days 10 to 20, a holiday from 5 to 12 matches, while a sickness starting
            // on 21 does not.
            Func<DateTime?, DateTime?, bool> inPeriod = (from, to) => from.HasValue && from.Value <= endDate && (to ?? from.Value) >= startDate;
            return employees.Any(e => e.PeriodData != null &&
                ((e.PeriodData.Holidays?.Any(h => inPeriod(h.StartDate, h.EndDate)) ?? false) ||
                 (e.PeriodData.Sickness?.Any(s => inPeriod(s.StartDate, s.EndDate)) ?? false)));
        }

        /// <summary>
        /// Serializes the whole value and overwrites the file; with a passphrase the JSON text is
        /// encrypted first, and any failure is published and gives false.
        /// </summary>
        private bool WriteFile(string fileName, object value, string passphrase)
        {
            try
            {
                var json = JsonConvert.SerializeObject(value);
                File.WriteAllText(fileName, passphrase == null ? json : Utils.Encrypt(json, passphrase));
                return true;
            }
            catch (Exception ex)
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
                return false;
            }
        }

        /// <summary>
        /// Any failure (missing file, wrong passphrase, bad JSON) is published and gives null, so
        /// callers cannot tell those cases apart; a file holding a JSON null also gives null.
        /// </summary>
        private T ReadFile<T>(string fileName, string passphrase) where T : class
        {
            try
            {
                var text = File.ReadAllText(fileName);
                return JsonConvert.DeserializeObject<T>(passphrase == null ? text : Utils.Decrypt(text, passphrase));
            }
            catch (Exception ex)
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
                return null;
            }
        }

        #endregion Files

        #region Sign-in

        public bool InternetConnectionAvailable()
        {
            return Internet.Connected();
        }

        public void SignOut(bool softSignOutOnly = false)
        {
            // Does nothing when no AuthContext has been created yet.
            _authContext?.SignOut(softSignOutOnly);
        }

        public bool ActiveDirectoryTokenExists(string directory)
        {
            // Creates the AuthContext from the directory when none exists, so the token calls
            // below can work before the RPE settings are loaded.
            if (_authContext == null)
                _authContext = new AuthContext(Path.Combine(directory, AzureSettingsFile), AzureSettingsKey);
            return _authContext.ActiveDirectoryRefreshTokenExists();
        }

        public async Task<bool> AquireTokenAsync(bool alwaysRequestSignIn)
        {
            // True when the context hands back a token; it needs _authContext to exist already.
            return await _authContext.AquireToken(alwaysRequestSignIn) != null;
        }

        public async Task<string> GetUserEmail(bool offlineOnly)
        {
            return await _authContext.GetUserEmail(offlineOnly);
        }

        public bool LoadAuthenticateSilently(string azureSettingsFile)
        {
            try
            {
                // The context is replaced before the silent attempt, so it stays replaced even if
                // that attempt fails; API clients built earlier keep the context they were given.
                _authContext = new AuthContext(azureSettingsFile, AzureSettingsKey);
                // Runs on a pool thread and blocks on Result; a failure arrives as an
                // AggregateException and is caught below.
                return Task.Run(() => _authContext.AquireTokenSilently()).Result != null;
            }
            catch (Exception ex)
            {
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex));
                return false;
            }
        }

        public bool IsAuthenticated()
        {
            return _authContext != null && _authContext.IsAuthenticated;
        }

        public void SetLoggedInUser(string username)
        {
            _authContext?.SetLoggedInUser(username);
        }

        public void ValidatePassword(string password, out bool minimumLength, out bool upperChar, out bool lowerChar, out bool numberOrSymbol)
        {
            // A null password is treated as empty, which sets all four flags false.
            password = password ?? "";
            minimumLength = password.Length >= 8;
            upperChar = password.Any(char.IsUpper);
            lowerChar = password.Any(char.IsLower);
            // Each flag is reported separately: "abcDEF12" meets all four, and "abcdefgh" meets
            // only length and lower case.
            numberOrSymbol = password.Any(c => char.IsDigit(c) || Utils.CheckSymbol(char.GetUnicodeCategory(c)));
        }

        public bool IsASCII(string value)
        {
            return value.IsASCII();
        }

        public void LoadTEST()
        {
        }

        public void LoadTESTTwo()
        {
        }

        #endregion Sign-in

        #region Workflows

        /// <summary>
        /// Each staging call appends one item; the lists are only read and reset by SendTimesheet,
        /// and field and calendar lists by the HR sends.
        /// </summary>
        public void SendTimesheetAddEmployee(Employee employee)
        {
            _employees.Add(employee);
        }

        public void SendTimesheetAddPayrollField(TimesheetField field)
        {
            _timesheetFields.Add(field);
        }

        public void SendTimesheetAddDepartment(Department department)
        {
            _departments.Add(department);
        }

        public void SendTimesheetAddAccountGroup(AccountGroup accountGroup)
        {
            _accountGroups.Add(accountGroup);
        }

        public void SendTimesheetAddAnalysisLevel(AnalysisLevel analysisLevel)
        {
            _analysisLevels.Add(analysisLevel);
        }

        public void SendHRCalendarsAddCalendar(HRPayrollCalendar calendar)
        {
            _calendars.Add(calendar);
        }

        public void SendTimesheet(IProgressManager IProgressManager, string pid, string frequency, int period, int taxYear, string productCode, string licenceKey, int companyRefNo, string name, string payeRef, DateTime payrollDate, bool multipleAccountGroupsEnabled, TimesheetConfiguration tsConfig, DateTime timesheetReminderDate, DateTime timesheetDueDate, bool useAnalysislevels)
        {
            // Blocks until the workflow ends, passing the current staged lists by reference.
            RunWorkflow(_workflowFactory.MakeSendTimesheetWorkflow(Configuration, CreateLogger(), PayrollAPI, PayrollPeriodAPI, EmployeesAPI, Progress(IProgressManager),
                pid, frequency, period, taxYear, productCode, licenceKey, companyRefNo, name, payeRef, payrollDate, multipleAccountGroupsEnabled,
                _employees, _timesheetFields, _departments, _accountGroups, _analysisLevels, tsConfig, timesheetReminderDate, timesheetDueDate, useAnalysislevels));
            // The lists are replaced, not cleared, so the workflow keeps what it received; if the
            // run throws, these lines are skipped and the staged items stay. _timesheetFields is
            // reset too, so HR workflows that read it need the fields staged again.
            _employees = new List<Employee>();
            _timesheetFields = new List<TimesheetField>();
            _departments = new List<Department>();
            _accountGroups = new List<AccountGroup>();
            _analysisLevels = new List<AnalysisLevel>();
        }

        public void GetTimesheet(IProgressManager IProgressManager, string pid, string frequency, int period, int taxYear)
        {
            // Blocks the caller until the workflow finishes.
            RunWorkflow(_workflowFactory.MakeGetTimesheetWorkflow(Configuration, CreateLogger(), PayrollAPI, PayrollPeriodAPI, PayrollPeriodDataAPI, EmployeesAPI, Progress(IProgressManager), pid, frequency, period, taxYear));
        }

        public void UnlockTimesheet(IProgressManager IProgressManager, string pid, string frequency, int period, int taxYear)
        {
            RunWorkflow(_workflowFactory.MakeUnlockTimesheetWorkflow(Configuration, CreateLogger(), PayrollAPI, PayrollPeriodAPI, Progress(IProgressManager), pid, frequency, period, taxYear));
        }

        public void ProvisionUserWorkflow(IProgressManager IProgressManager, string pid, string productCode, string licenceKey, int companyRefNo, string name, string payeRef, string emailAddress, string payFrequencies, bool multipleAccountGroupsEnabled, bool useAnalysislevels)
        {
            // The string of frequencies is converted by Utils.ConvertPayFrequencies; this variant
            // blocks, while the ProvisionUser overloads return the running task.
            RunWorkflow(MakeProvisionUserWorkflow(IProgressManager, pid, productCode, licenceKey, companyRefNo, name, payeRef, emailAddress, Utils.ConvertPayFrequencies(payFrequencies), multipleAccountGroupsEnabled, useAnalysislevels));
        }

        public Task<bool> ProvisionUser(IProgressManager IProgressManager, string pid, string productCode, string licenceKey, int companyRefNo, string name, string payeRef, string emailAddress, string payFrequencies, bool multipleAccountGroupsEnabled, bool useAnalysislevels)
        {
            return ProvisionUser(IProgressManager, pid, productCode, licenceKey, companyRefNo, name, payeRef, emailAddress, Utils.ConvertPayFrequencies(payFrequencies), multipleAccountGroupsEnabled, useAnalysislevels);
        }

        public Task<bool> ProvisionUser(IProgressManager IProgressManager, string pid, string productCode, string licenceKey, int companyRefNo, string name, string payeRef, string emailAddress, List<PayFrequency> payFrequencies, bool multipleAccountGroupsEnabled, bool useAnalysislevels)
        {
            return RunWorkflowAsync(MakeProvisionUserWorkflow(IProgressManager, pid, productCode, licenceKey, companyRefNo, name, payeRef, emailAddress, payFrequencies, multipleAccountGroupsEnabled, useAnalysislevels));
        }

        /// <summary>
        /// Shared by the blocking and task-returning provisioning entry points so both build the
        /// same workflow.
        /// </summary>
        private IWorkflow MakeProvisionUserWorkflow(IProgressManager IProgressManager, string pid, string productCode, string licenceKey, int companyRefNo, string name, string payeRef, string emailAddress, List<PayFrequency> payFrequencies, bool multipleAccountGroupsEnabled, bool useAnalysislevels)
        {
            return _workflowFactory.MakeProvisionUserWorkflow(Configuration, CreateLogger(), PayrollAPI, AccountAPI, Progress(IProgressManager), pid, productCode, licenceKey, companyRefNo, name, payeRef, emailAddress, payFrequencies, multipleAccountGroupsEnabled, useAnalysislevels);
        }

        public Task<bool> UnProvisionUser(IProgressManager IProgressManager, string pid, string emailAddress, string payFrequenciesUserStillHasAccess)
        {
            // Converts the frequencies string and returns the running task instead of blocking.
            return UnProvisionUser(IProgressManager, pid, emailAddress, Utils.ConvertPayFrequencies(payFrequenciesUserStillHasAccess));
        }

        public Task<bool> UnProvisionUser(IProgressManager IProgressManager, string pid, string emailAddress, List<PayFrequency> payFrequenciesUserStillHasAccess)
        {
            return RunWorkflowAsync(_workflowFactory.MakeUnProvisionUserWorkflow(Configuration, CreateLogger(), PayrollAPI, Progress(IProgressManager), pid, emailAddress, payFrequenciesUserStillHasAccess));
        }

        public void UnProvisionUserWorkflow(IProgressManager IProgressManager, string pid, string emailAddress, string payFrequenciesUserStillHasAccess)
        {
            // Blocking counterpart of UnProvisionUser.
            RunWorkflow(_workflowFactory.MakeUnProvisionUserWorkflow(Configuration, CreateLogger(), PayrollAPI, Progress(IProgressManager), pid, emailAddress, Utils.ConvertPayFrequencies(payFrequenciesUserStillHasAccess)));
        }

        public Task<bool> ResetUserPassword(IProgressManager IProgressManager, string emailAddress)
        {
            return RunWorkflowAsync(_workflowFactory.MakeResetUserPasswordWorkflow(Configuration, CreateLogger(), AccountAPI, Progress(IProgressManager), emailAddress));
        }

        public void ResetUserPasswordWorkflow(IProgressManager IProgressManager, string emailAddress)
        {
            // Blocking counterpart of ResetUserPassword.
            RunWorkflow(_workflowFactory.MakeResetUserPasswordWorkflow(Configuration, CreateLogger(), AccountAPI, Progress(IProgressManager), emailAddress));
        }

        public HRReturned GetCompanyListFromHR(string hrUsername, string hrPassword)
        {
            var receiver = new Receiver();
            // A single command run outside RunWorkflowAsync, so _workflowCancellation is not
            // replaced; the caller blocks until it completes, and it needs _hrIntegrationSettings
            // loaded.
            Task.Run(() => new CheckHRCompanyExistsCommand(receiver, _hrIntegrationSettings, hrUsername, hrPassword, null, null).Execute(null, CreateLogger())).Wait();
            // Set only after the command finishes, unlike workflows, which set WorkflowResult when
            // they start.
            WorkflowResult = receiver;
            return receiver.HRServiceReturnedData;
        }

        public void SendPayrollToHRIntegration(Payroll payroll, string fileName, string passphrase, string hrUsername, string hrPassword, string hrCompanyID, string payFrequency, string companyName, DateTime periodStartDate, DateTime periodEndDate, IProgressManager IProgressManager)
        {
            // A passed payroll wins, and the file is read only when it is null; a failed read
            // passes a null payroll into the workflow.
            payroll = payroll ?? LoadPayrollFromFile(fileName, passphrase);
            // Fields come from the staged _timesheetFields and departments from the payroll
            // itself.
            RunWorkflow(_workflowFactory.MakeSendPayrollToHRIntergrationWorkflow(Configuration, CreateLogger(), Progress(IProgressManager), payroll, _timesheetFields, payroll?.Departments,
                _hrIntegrationSettings, hrUsername, hrPassword, hrCompanyID, payFrequency, companyName, periodStartDate, periodEndDate));
        }

        public void SendPayrollToHRIntegrationWithConfig(Payroll payroll, string fileName, string passphrase, string hrUsername, string hrPassword, string hrCompanyID, string payFrequency, string companyName, DateTime periodStartDate, DateTime periodEndDate, IProgressManager IProgressManager, HRConfig config)
        {
            payroll = payroll ?? LoadPayrollFromFile(fileName, passphrase);
            // The config is applied in the payroll-to-HR direction; the payroll handed on is no
            // longer null when loaded here, so the file is not read a second time.
            payroll?.ProcessHRConfig(ref config, HRConfiguration.HRConfigDirection.PayrollToHR);
            SendPayrollToHRIntegration(payroll, fileName, passphrase, hrUsername, hrPassword, hrCompanyID, payFrequency, companyName, periodStartDate, periodEndDate, IProgressManager);
        }

        public void GetPayrollFromHRIntegration(IProgressManager IProgressManager, string hrUsername, string hrPassword, string hrCompanyID, string payFrequency, DateTime periodStartDate, DateTime periodEndDate, HRRequestType hrRequestType, string companyName)
        {
            RunWorkflow(_workflowFactory.MakeGetPayrollFromHRIntergrationWorkflow(Configuration, CreateLogger(), Progress(IProgressManager), _hrIntegrationSettings,
                hrUsername, hrPassword, hrCompanyID, payFrequency, periodStartDate, periodEndDate, hrRequestType, _timesheetFields, companyName));
        }

        public void SendCalendarToHRIntegration(string fileName, string passphrase, string hrUsername, string hrPassword, string hrCompanyID, string companyName, IProgressManager IProgressManager)
        {
            RunWorkflow(_workflowFactory.MakeSendCalendarToHRIntegrationWorkflow(Configuration, CreateLogger(), Progress(IProgressManager), _hrIntegrationSettings, hrUsername, hrPassword, hrCompanyID, companyName, _calendars));
            // Staged calendars are dropped after the run returns, so each send starts from a new
            // list.
            _calendars = new List<HRPayrollCalendar>();
        }

        public void UnlockHRPeriod(IProgressManager IProgressManager, string hrUsername, string hrPassword, string hrCompanyID, string payFrequency, DateTime periodStartDate, DateTime periodEndDate, string companyName)
        {
            RunWorkflow(_workflowFactory.MakeUnlockHRPeriodWorkflow(Configuration, CreateLogger(), Progress(IProgressManager), _hrIntegrationSettings, hrUsername, hrPassword, hrCompanyID, payFrequency, periodStartDate, periodEndDate, companyName));
        }

        public void CancelCurrentWorkflow()
        {
            // RunWorkflow blocks its caller, so cancelling a blocking run has to come from another
            // thread.
            _workflowCancellation.Cancel();
        }

        private IProgressManager Progress(IProgressManager progressManager)
        {
            // Without a host progress manager, a default one built on the aggregator is used.
            return progressManager ?? new Workflows.ProgressScreen.ProgressManager(_eventAggregator);
        }

        private Logger CreateLogger()
        {
            // Workflows get a null logger when no Configuration is loaded or logging is off.
            return Configuration != null && Configuration.LoggingEnabled ? new Logger(Configuration) : null;
        }

        private void RunWorkflow(IWorkflow workflow)
        {
            // Running on a pool thread means the workflow's continuations never need the calling
            // thread, which Wait keeps blocked; errors surface wrapped in an AggregateException.
            Task.Run(() => RunWorkflowAsync(workflow)).Wait();
        }

        private async Task<bool> RunWorkflowAsync(IWorkflow workflow)
        {
            // A new source for each run, so a cancel aimed at an earlier run cannot stop this one.
            _workflowCancellation = new CancellationTokenSource();
            // Published before Execute, so the Receiver can be read while the run is still going.
            WorkflowResult = workflow.Receiver;
            return await workflow.Execute(_workflowCancellation.Token);
        }

        #endregion Workflows
    }
}
