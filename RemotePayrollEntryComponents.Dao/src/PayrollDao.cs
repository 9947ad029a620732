/*
 * Keeps an in-memory account of payrolls and their periods for one user session, and moves it
 * between local files read with a session password and the cloud APIs on a
 * RemoteEntryPayrollController. Construction loads configuration through LoadConfig. Online use
 * then goes through SignIn, which loads the account, and RefreshAccountPayrollsAndPeriods, which
 * merges cloud payrolls, lookup lists, periods and employees into the account and saves it. In
 * file-only mode the account is built from one payroll file instead, and saves go to the amend
 * file. Edits are saved locally through SavePayrollPeriod and pushed with
 * SavePayrollPeriodDataToCloud. AccountSettings, SelectedPayrollPeriod, SessionPassword and the
 * session schema cache are shared state that most methods read and overwrite.
 */
using RemoteEntryPayrollModule;
using RemoteEntryPayrollModule.Helpers;
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.Log;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Environment = System.Environment;

namespace RemotePayrollEntryComponents.Dao
{
    /// <summary>
    /// One instance serves one session. The cached account lives in AccountSettings, and every
    /// cloud or file operation goes through the controller field.
    /// </summary>
    public class PayrollDao : IPayrollDao
    {
        #region Events

        public event EventHandler<ErrorMessageEventArgs> ErrorMessage;

        #endregion Events

        #region Private variables

        /// <summary>
        /// All API calls, file operations and configuration reads go through this controller.
        /// SaveSystemSettings replaces it with a new instance, so every call made after a
        /// successful settings save runs on the new object.
        /// </summary>
        private RemoteEntryPayrollController _controller;

        /// <summary>
        /// Only AddPayrollToAccount takes this lock. The other methods that change
        /// AccountSettings.Payrolls or their Periods run without it.
        /// </summary>
        private object accountLock = new object();

        #endregion Private variables

        #region Public Properties

        /// <summary>
        /// Root folder for account files, payroll files, timesheet configs and configuration
        /// subfolders. It is captured from the process's current directory when the instance is
        /// created, so a later change of current directory does not move it.
        /// </summary>
        public string FileStorageDir { get; set; } = Environment.CurrentDirectory;

        /// <summary>
        /// Starts with a backslash because it is appended directly onto FileStorageDir. Paths in
        /// this class are built by string concatenation with Windows separators.
        /// </summary>
        public string ConfigurationSubDir { get; set; } = @"\Configurations";

        /// <summary>
        /// CheckConfigurations requires a file with this name, and one named by AzureSettingsFile,
        /// inside the chosen environment folder.
        /// </summary>
        public string RPESettingsFile { get; set; } = "AzureSettings.json";

        public string AzureSettingsFile { get; set; } = "RPESettings.json";

        /// <summary>
        /// Reads and writes the live controller's Configuration rather than a copy. After
        /// SaveSystemSettings swaps the controller, it reflects the freshly loaded configuration.
        /// </summary>
        public Configuration RPESettings
        {
            get
            {
                return _controller.Configuration;
            }
            set
            {
                _controller.Configuration = value;
            }
        }
        public string OpenFileName { get; set; }

        public string AmendFileName { get; set; }

        /// <summary>
        /// Decides the status LoadPayrollPeriodFromFile gives to the file's period: true gives Open
        /// and false gives Closed.
        /// </summary>
        private bool EditingEnabled { get; set; }
        /// <summary>
        /// Passed as the password to every FileManager load and save of account and period files.
        /// LoadAccount and SaveAccount overwrite it only with a non-blank value. File-only
        /// instances receive it through the constructor.
        /// </summary>
        private string SessionPassword { get; set; }
        /// <summary>
        /// Set by AddNewPeriodToPayroll for every period it adds, and by LoadPayrollPeriodFromFile.
        /// SavePayrollPeriodDataToCloud uses its PID to pick the payroll whose deleted-employee
        /// list is sent.
        /// </summary>
        public PayrollPeriod SelectedPayrollPeriod { get; set; }
        public RPESysSettings AccountSettings { get; set; }

        /// <summary>
        /// Set only by the constructors. When true, RefreshAccountPayrollsAndPeriods reads from
        /// files instead of the cloud, SavePayrollPeriod writes to AmendFileName, and SaveAccount
        /// writes nothing.
        /// </summary>
        public bool FileOnlyMode { get; private set; }
        /// <summary>
        /// Session cache of schemas keyed by trimmed, lower-cased schema name.
        /// RefreshPayrollPeriodSchemaInAccount creates it on first use, so each schema name is
        /// checked against the cloud at most once per instance.
        /// </summary>
        private Dictionary<string, PayrollPeriodSettings> PayrollPeriodsSchemaCheckedLatestThisSession { get; set; }

        public event EventHandler<PayrollsSavedEventArgs> PayrollsSaved;

        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// Online constructor. It builds the controller and loads configuration before setting the
        /// mode. LoadConfig throws when the chosen configuration folder cannot be loaded, so no
        /// instance is produced then.
        /// </summary>
        public PayrollDao(bool fileOnlyMode)
        {
            try
            {
                _controller = new RemoteEntryPayrollController();
                LoadConfig();
                this.FileOnlyMode = fileOnlyMode;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// File-only constructor used by CreateDAOFromFile. Configuration is still loaded first.
        /// The key becomes SessionPassword, and nothing is read from the payroll files until
        /// RefreshAccountPayrollsAndPeriods runs.
        /// </summary>
        public PayrollDao(bool fileOnlyMode, string openfilename, string amendfilename, bool editingEnabled, string fileOnlyEncryptionKey)
        {
            _controller = new RemoteEntryPayrollController();
            LoadConfig();
            this.FileOnlyMode = fileOnlyMode;
            SessionPassword = fileOnlyEncryptionKey;
            OpenFileName = openfilename;
            AmendFileName = amendfilename;
            EditingEnabled = editingEnabled;
        }

        #endregion Constructors

        /// <summary>
        /// Only the username is taken from the account argument; the full settings are read from
        /// FileStorageDir with the session password. A blank password argument leaves the existing
        /// session password in place. The loaded username then becomes the controller's logged-in
        /// user.
        /// </summary>
        public void LoadAccount(RPESysSettings account, string sessionPassword)
        {
            if (!string.IsNullOrWhiteSpace(sessionPassword))
            {
                SessionPassword = sessionPassword;
            }

            AccountSettings = FileManager.LoadUserAccount(_controller, account.Username, FileStorageDir, SessionPassword);
            _controller.SetLoggedInUser(AccountSettings.Username);
            this.SetLoggedInUser(AccountSettings.Username);
        }

        public void SetLoggedInUser(string username)
        {
            if (_controller != null)
            {
                _controller.SetLoggedInUser(username);
            }
        }
        
        /// <summary>
        /// Returns FileManager's integer result for the accounts stored under FileStorageDir. The
        /// overload below passes its filter through unchanged.
        /// </summary>
        public int GetUserAccounts()
        {
            return FileManager.LoadUserAccounts(_controller, FileStorageDir);
        }

        public int GetUserAccounts(string filter)
        {
            return FileManager.LoadUserAccounts(_controller, FileStorageDir, filter);
        }

        #region Load and Save

        /// <summary>
        /// Picks a configuration folder and loads it into the controller. A command-line
        /// environment other than "default" selects a subfolder of ConfigurationSubDir; otherwise
        /// an rpe_environment value in an INI file can select one. A missing or failing choice is
        /// logged and falls back to FileStorageDir itself. Only a failed load from the final folder
        /// throws.
        /// </summary>
        private void LoadConfig()
        {
            string env = CommandLineHelper.Singleton.Instance.GetArgumentValue("environment");
            string configDir = FileStorageDir;
            // Example: environment "test" with FileStorageDir C:\App gives
            // C:\App\Configurations\test when CheckConfigurations finds every file. If any file is
            // missing, the thrown exception is logged and configDir stays C:\App.
            if (env != null && env != "default")
            {
                try
                {
                    if (CheckConfigurations(env) != null)
                    {
                        throw new System.Exception("No configs exist for environment " + env);
                    }

                    configDir = FileStorageDir + ConfigurationSubDir + @"\" + env;
                }
                catch(System.Exception ex)
                {
                    Logger.LogException(ex);
                }               
            }
            else
            {
                // The same INI file name is looked for in the storage directory first, then in the
                // two fixed folders in the order of the checks below, which differs from the order
                // of the variables. The first file found is the only one read.
                string earnie = FileStorageDir + @"\" + "obvezo.iros";
                string earnie2 = @"c:\earnie\" + "obvezo.iros";
                string earnie3 = @"c:\brarozo payroll\" + "obvezo.iros";
                string environment = "";

                try
                {
                    if (File.Exists(earnie))
                    {
                        environment = ProcessINIFileHelper.getValue(earnie, "rpe_environment");
                    }
                    else if (File.Exists(earnie3))
                    {
                        environment = ProcessINIFileHelper.getValue(earnie3, "rpe_environment");
                    }
                    else if (File.Exists(earnie2))
                    {
                        environment = ProcessINIFileHelper.getValue(earnie2, "rpe_environment");
                    }

                    // A null or empty value keeps the storage directory. Unlike the command-line
                    // path, this folder is not passed through CheckConfigurations before loading.
                    if (environment != null && environment != "")
                    {
                        configDir = FileStorageDir + ConfigurationSubDir + @"\" + environment;
                    }
                }
                catch(System.Exception ex)
                {
                    Logger.LogException(ex);
                }
            }
            // Both flags are passed to the controller as false. A false result throws, and that
            // exception leaves the constructors and SaveSystemSettings.
            if (!_controller.LoadRPESettingsFromDirectory(configDir, false, false))
            {
                throw new System.Exception("Failed to load config");
            }
        }

        /// <summary>
        /// Appends one employee's items into the aggregated list that SaveToCloud builds. A null
        /// target throws, while a null or empty source adds nothing.
        /// </summary>
        private void AddCollectionToData<T>(List<T> data, List<T> collection)
        {
            if (data == null)
            {
                throw new Exception("data cannot be null");
            }
            if (collection != null && 0 < collection.Count())
            {
                data.AddRange(collection);
            }
        }

        /// <summary>
        /// Raises PayrollsSaved only when a handler is attached, passing the list unchanged.
        /// </summary>
        private void raisePayrollsSaved(List<Payroll> payrolls)
        {
            if (PayrollsSaved != null)
            {
                PayrollsSaved(this, new PayrollsSavedEventArgs(payrolls));
            }
        }

        #endregion Load and Save

        #region Update Account

        /// <summary>
        /// Adds a payroll to the cached account, or refreshes an existing one, under accountLock.
        /// With fullWrite true the given instance itself is stored, periods included. With false, a
        /// CopyPayroll copy without periods is stored. When a payroll with the same PID is already
        /// cached, only five display and feature fields are updated; its periods, lookups and
        /// licence data stay as cached. Nothing happens while AccountSettings is null.
        /// </summary>
        public void AddPayrollToAccount(Payroll payroll, bool fullWrite)
        {
            lock (accountLock)
            {
                if (AccountSettings != null)
                {
                    // A null list means no payroll can match yet, so the existence check is
                    // skipped and the payroll is added directly.
                    if (AccountSettings.Payrolls == null)
                    {
                        AccountSettings.Payrolls = new List<Payroll>();

                        if (!fullWrite)
                        {
                            Payroll lightPayroll = CopyPayroll(payroll);
                            AccountSettings.Payrolls.Add(lightPayroll);
                        }
                        else
                        {
                            AccountSettings.Payrolls.Add(payroll);
                        }
                    }
                    else if (!PayrollAlreadyExistsInAccount(payroll))
                    {
                        if (!fullWrite)
                        {
                            Payroll lightPayroll = CopyPayroll(payroll);
                            AccountSettings.Payrolls.Add(lightPayroll);
                        }
                        else
                        {
                            AccountSettings.Payrolls.Add(payroll);
                        }
                    }
                    else
                    {
                        // The schema name is copied as given here, whereas CopyPayroll trims and
                        // lower-cases it when a payroll is first cached.
                        Payroll cachedPayroll = AccountSettings.Payrolls.FirstOrDefault(pr => pr.PID == payroll.PID);

                        if (cachedPayroll != null)
                        {
                            cachedPayroll.CustomSchemaName = payroll.CustomSchemaName;
                            cachedPayroll.Enabled = payroll.Enabled;
                            cachedPayroll.MultipleAccountGroupsEnabled = payroll.MultipleAccountGroupsEnabled;
                            cachedPayroll.UseAnalysislevels = payroll.UseAnalysislevels;
                            cachedPayroll.Name = payroll.Name;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a detached copy holding identity, licence and lookup data but no Periods. Child
        /// lists are rebuilt item by item through the Copy helpers. A null or empty source list
        /// leaves the copy's list null, because the list is only created inside the ForEach
        /// callback.
        /// </summary>
        private Payroll CopyPayroll(Payroll payroll)
        {
            Payroll newPayroll = new Payroll();
            newPayroll.CompanyRefNo = payroll.CompanyRefNo;
            // Trimmed and lower-cased; a null name stays null through the ?. chain.
            newPayroll.CustomSchemaName = payroll.CustomSchemaName?.Trim().ToLower();
            newPayroll.Enabled = payroll.Enabled;
            newPayroll.LicenceKey = payroll.LicenceKey;
            newPayroll.Name = payroll.Name;
            newPayroll.PayrollAccess = payroll.PayrollAccess;
            newPayroll.PID = payroll.PID;
            newPayroll.ProductCode = payroll.ProductCode;
            newPayroll.SID = payroll.SID;
            newPayroll.MultipleAccountGroupsEnabled = payroll.MultipleAccountGroupsEnabled;
            newPayroll.UseAnalysislevels = payroll.UseAnalysislevels;

            // Deleted employees keep only code, names and department. No other data on them is
            // carried into the copy.
            payroll.DeletedEmployees?.ForEach(emp =>
            {
                if (newPayroll.DeletedEmployees == null)
                {
                    newPayroll.DeletedEmployees = new List<Employee>();
                }

                newPayroll.DeletedEmployees.Add(new Employee
                {
                    Code = emp.Code,
                    Forename = emp.Forename,
                    Surname = emp.Surname,
                    Dept = emp.Dept
                });
            });

            payroll.AccountGroups?.ForEach(accGrp =>
            {
                if (newPayroll.AccountGroups == null)
                {
                    newPayroll.AccountGroups = new List<AccountGroup>();
                }
                newPayroll.AccountGroups.Add(CopyAccountGroup(accGrp));
            });

            payroll.Departments?.ForEach(dep =>
            {
                if (newPayroll.Departments == null)
                {
                    newPayroll.Departments = new List<Department>();
                }
                newPayroll.Departments.Add(CopyDepartment(dep));
            });

            payroll.AnalysisLevels?.ForEach(anal =>
            {
                if (newPayroll.AnalysisLevels == null)
                {
                    newPayroll.AnalysisLevels = new List<AnalysisLevel>();
                }
                newPayroll.AnalysisLevels.Add(CopyAnalysisLevel(anal));
            });

            return newPayroll;
        }

        private AccountGroup CopyAccountGroup(AccountGroup accountGroup)
        {
            return new AccountGroup
            {
                AGID = accountGroup.AGID,
                Name = accountGroup.Name,
                PID = accountGroup.PID,
                ProductID = accountGroup.ProductID,
                SID = accountGroup.SID
            };
        }

        private Department CopyDepartment(Department department)
        {
            return new Department
            {
                PDID = department.PDID,
                Name = department.Name,
                PID = department.PID,
                ProductID = department.ProductID,
                SID = department.SID
            };
        }

        private AnalysisLevelEntry CopyAnalysisLevelEntry(AnalysisLevelEntry analysisLevelEntry)
        {
            return new AnalysisLevelEntry
            {
                AEID = analysisLevelEntry.AEID,
                ALID = analysisLevelEntry.ALID,
                Description = analysisLevelEntry.Description,
                PID = analysisLevelEntry.PID,
                ProductID = analysisLevelEntry.ProductID,
                SID = analysisLevelEntry.SID
            };
        }

        /// <summary>
        /// Copies one analysis level together with a fresh copy of each of its entries, so changes
        /// to the copy's entries do not reach the source level.
        /// </summary>
        private AnalysisLevel CopyAnalysisLevel(AnalysisLevel analysisLevel)
        {
            AnalysisLevel newAnalysisLevel = new AnalysisLevel();
            newAnalysisLevel.ALID = analysisLevel.ALID;
            newAnalysisLevel.Description = analysisLevel.Description;
            newAnalysisLevel.LevelNo = analysisLevel.LevelNo;
            newAnalysisLevel.LevelUse = analysisLevel.LevelUse;
            newAnalysisLevel.PID = analysisLevel.PID;
            newAnalysisLevel.ProductID = analysisLevel.ProductID;
            newAnalysisLevel.SID = analysisLevel.SID;

            analysisLevel.AnalysisLevelEntries?.ForEach(analEntry =>
            {
                if (newAnalysisLevel.AnalysisLevelEntries == null)
                {
                    newAnalysisLevel.AnalysisLevelEntries = new List<AnalysisLevelEntry>();
                }
                newAnalysisLevel.AnalysisLevelEntries.Add(CopyAnalysisLevelEntry(analEntry));
            });

            return newAnalysisLevel;
        }

        /// <summary>
        /// Stores a period under the cached payroll with the same PID, and does nothing when the
        /// account or payroll is not cached. A cached period with the same PPID and PayFrequency is
        /// removed first. The period ends up as SelectedPayrollPeriod in both branches, because
        /// AddNewPeriodToPayroll assigns it as well.
        /// </summary>
        public void AddPayrollPeriodToAccount(PayrollPeriod period, bool selectPeriod = true)
        {
            if (AccountSettings != null && AccountSettings.Payrolls != null)
            {
                Payroll payroll = AccountSettings.Payrolls.FirstOrDefault(pr => pr.PID == period.PID);

                if (payroll != null)
                {
                    if (payroll.Periods == null)
                    {
                        payroll.Periods = new List<PayrollPeriod>();
                    }
                    else if (0 < payroll.Periods.Count(pp => pp.PPID == period.PPID && pp.PayFrequency == period.PayFrequency))
                    {
                        PayrollPeriod swapVariable = payroll.Periods.First(pp => pp.PPID == period.PPID);
                        payroll.Periods.Remove(swapVariable);

                        if (selectPeriod)
                        {
                            SelectedPayrollPeriod = period;
                        }
                    }

                    AddNewPeriodToPayroll(period, ref payroll);
                }
            }
        }

        /// <summary>
        /// Merges a placeholder into the incoming period. A cached period for the same PID and
        /// frequency with PeriodNo -1 gives its employees to the new period and is then removed,
        /// leaving only the new one listed. Example: placeholder employees A and B with incoming C
        /// gives C, A, B; incoming null gives a new list A, B. The caller must ensure
        /// payroll.Periods is not null.
        /// </summary>
        private void AddNewPeriodToPayroll(PayrollPeriod period, ref Payroll payroll)
        {
            PayrollPeriod cachedPayrollPeriod = payroll.Periods.FirstOrDefault(pp => pp.PID == period.PID && pp.PayFrequency == period.PayFrequency && pp.PeriodNo == -1);
            if (cachedPayrollPeriod != null)
            {
                if (period.Employees == null && cachedPayrollPeriod.Employees != null)
                {
                    period.Employees = new List<Employee>(cachedPayrollPeriod.Employees);
                }
                else if (cachedPayrollPeriod.Employees != null)
                {
                    period.Employees.AddRange(new List<Employee>(cachedPayrollPeriod.Employees));
                }

                payroll.Periods.Remove(cachedPayrollPeriod);
            }
            payroll.Periods.Add(period);

            SelectedPayrollPeriod = period;
        }

        #endregion Update Account

        #region Create Account
        /// <summary>
        /// Reads a payroll file with the given passphrase without touching AccountSettings.
        /// </summary>
        public Payroll LoadPayrollFromFile(string fileName, string passphrase)
        {
            return FileManager.LoadPayrollFromFile(_controller, fileName, passphrase);
        }

        /// <summary>
        /// Acquires a token and, on success, loads the account before returning true. The flag
        /// passed to AquireTokenAsync is true only when alwaysRequestSignIn is set and developer
        /// mode is off. When no token is obtained, it returns false and loads nothing.
        /// </summary>
        public async Task<bool> SignIn(bool alwaysRequestSignIn)
        {
            try
            {
                if (await _controller.AquireTokenAsync(!RPESettings.DeveloperMode & alwaysRequestSignIn))
                {
                    // The account is loaded before returning, so any error thrown while loading
                    // reaches this catch.
                    await LoadAccountAsync();

                    return true;
                }
                return false;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The flag is passed to the controller unchanged; a null controller makes this a no-op.
        /// </summary>
        public void SignOut(bool softSignOutOnly)
        {
            if (_controller != null)
            {
                _controller.SignOut(softSignOutOnly);
            }
        }

        public bool InternetConnectionAvailable()
        {
            return _controller.InternetConnectionAvailable();
        }

        /// <summary>
        /// LoadAccountAsync uses this email as the account username.
        /// </summary>
        public async Task<string> LoadUserEmail()
        {
            return await _controller.GetUserEmail(true);
        }

        /// <summary>
        /// As an async void method it gives the caller no task: control returns at the first await,
        /// and exceptions raised after that cannot be caught by the caller. SignIn awaits
        /// LoadAccountAsync directly instead.
        /// </summary>
        public async void LoadAccount()
        {
            try
            {
                await LoadAccountAsync();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sets AccountSettings for the signed-in email. With a session password the stored account
        /// file is loaded. Without one, or if loading throws, an empty account holding only the
        /// username is used, so AccountSettings is never left unset. A failure while fetching the
        /// email is outside the try and propagates.
        /// </summary>
        private async Task LoadAccountAsync()
        {
            string userEmail = await LoadUserEmail();

            try
            {
                if (!string.IsNullOrWhiteSpace(SessionPassword))
                {
                    AccountSettings = FileManager.LoadUserAccount(_controller, userEmail, FileStorageDir, SessionPassword);
                }
                else
                {
                    AccountSettings = new RPESysSettings { Username = userEmail };
                }
            }
            catch
            {
                AccountSettings = new RPESysSettings { Username = userEmail };
            }
        }

        /// <summary>
        /// Writes RPESettings to FileStorageDir. Only on success does it replace the controller
        /// with a new instance and reload configuration through LoadConfig, which throws if that
        /// reload fails.
        /// </summary>
        public bool SaveSystemSettings()
        {
            bool success = FileManager.SaveSystemSettings(_controller, RPESettings, FileStorageDir);
            if (success)
            {
                _controller = new RemoteEntryPayrollController();
                LoadConfig();
            }

            return success;
        }

        /// <summary>
        /// Persists AccountSettings under its username with the session password, replacing
        /// SessionPassword first with a non-blank argument. It returns false without writing in
        /// file-only mode, when no account is loaded, or when no session password is set. Otherwise
        /// it returns FileManager's result.
        /// </summary>
        public bool SaveAccount(string password = null)
        {
            try
            {
                if (!FileOnlyMode)
                {
                    if (AccountSettings == null)
                    {
                        return false;
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(password))
                        {
                            SessionPassword = password;
                        }

                        if (!string.IsNullOrWhiteSpace(SessionPassword))
                        {
                            return FileManager.SaveUserAccount(_controller, AccountSettings, AccountSettings.Username, FileStorageDir, SessionPassword);
                        }
                    }
                }
                return false;
            }
            catch
            {
                throw;
            }
        }

        #endregion Create Account

        /// <summary>
        /// Prepares a loaded period for editing. Each employee's department id and name are
        /// reconciled with the cached payroll's departments; the null text skips the
        /// "&lt;Blank&gt;" clearing. Only after that is StartTrackingObjects called for that
        /// employee. A null period throws, and a null employee list is skipped.
        /// </summary>
        public void LoadPayrollPeriod(PayrollPeriod selectedPeriod)
        {
            try
            {
                if (selectedPeriod.Employees != null)
                {
                    for (int i=0; i < selectedPeriod.Employees.Count; i++)
                    {
                        Employee selectedPeriodEmployee = selectedPeriod.Employees[i];
                        UpdateDepartmentOnEmployee(ref selectedPeriodEmployee, selectedPeriod.PID, null);
                        selectedPeriodEmployee.StartTrackingObjects();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Read-modify-write of the payroll's timesheet config file. A stored entry with the same
        /// TID and pay frequency is removed and the new config appended. Example: stored TIDs 5 and
        /// 7, saving TID 7 gives 5 followed by the new 7. A missing file, read as null, starts an
        /// empty list.
        /// </summary>
        public void SaveTimesheetConfigToFile(PayrollPeriod payrollPeriod, TimesheetConfiguration timesheetConfig)
        {
            List<TimesheetConfiguration> timesheetConfigs = FileManager.LoadTimesheetConfigurationsForPayroll(_controller, payrollPeriod.PID, FileStorageDir)?.ToList();
            if (timesheetConfigs == null)
            {
                timesheetConfigs = new List<TimesheetConfiguration>();
            }
            if (0 < timesheetConfigs.Count(tc => tc.TID == timesheetConfig.TID && tc.PayFrequency == timesheetConfig.PayFrequency))
            {
                TimesheetConfiguration swapVariable = timesheetConfigs.First(tc => tc.TID == timesheetConfig.TID);
                timesheetConfigs.Remove(swapVariable);
            }
            timesheetConfigs.Add(timesheetConfig);
            FileManager.SaveTimesheetConfigurationsForPayroll(_controller, timesheetConfigs, payrollPeriod.PID, FileStorageDir);
        }

        /// <summary>
        /// Removes the config with the same TID from the frequency-filtered list and writes that
        /// list back. First throws InvalidOperationException when no config with that TID exists
        /// for the period's frequency.
        /// </summary>
        public void DeleteTimesheetConfig(PayrollPeriod payrollPeriod, TimesheetConfiguration timesheetConfig)
        {
            List<TimesheetConfiguration> timesheetConfigs = LoadAvailableTimesheetConfigurationsForSelectedPeriod(payrollPeriod);
            TimesheetConfiguration swapVariable = timesheetConfigs.First(tc => tc.TID == timesheetConfig.TID);
            timesheetConfigs.Remove(swapVariable);
            FileManager.SaveTimesheetConfigurationsForPayroll(_controller, timesheetConfigs, payrollPeriod.PID, FileStorageDir);
        }

        /// <summary>
        /// Returns the payroll's stored configs for the period's pay frequency. It returns an empty
        /// list, never null, when the file is missing or nothing matches.
        /// </summary>
        public List<TimesheetConfiguration> LoadAvailableTimesheetConfigurationsForSelectedPeriod(PayrollPeriod payrollPeriod)
        {
            List<TimesheetConfiguration> timesheetConfigsForPayFrequency = new List<TimesheetConfiguration>();

            IEnumerable<TimesheetConfiguration> timesheetConfigs = FileManager.LoadTimesheetConfigurationsForPayroll(_controller, payrollPeriod.PID, FileStorageDir);

            if (timesheetConfigs != null && 0 < timesheetConfigs.Count(tc => tc.PayFrequency == payrollPeriod.PayFrequency))
            {
                timesheetConfigsForPayFrequency = timesheetConfigs.Where(tc => tc.PayFrequency == payrollPeriod.PayFrequency).ToList();
            }
            return timesheetConfigsForPayFrequency;
        }

        /// <summary>
        /// In file-only mode, it writes the first cached payroll to AmendFileName's directory and
        /// name, and reports true without writing when no amend name is set. Online, an Open period
        /// with at least one changed employee becomes Active and, when connected, cloud activation
        /// is started; the period file for the username, PPID and PID is then saved. An
        /// RPEException with Information severity is logged and counts as success; other severities
        /// are logged and rethrown.
        /// </summary>
        public bool SavePayrollPeriod(PayrollPeriod payrollPeriod)
        {
            try
            {
                if (FileOnlyMode)
                {
                    if (!string.IsNullOrWhiteSpace(AmendFileName))
                    {
                        FileInfo fileInfo = new FileInfo(AmendFileName);

                        // The username is passed as null. In file-only mode the first cached
                        // payroll is the one loaded from the file.
                        return FileManager.SaveUserPayroll(_controller, AccountSettings.Payrolls.FirstOrDefault(), null,
                        payrollPeriod.PID, fileInfo.Directory.FullName, fileInfo.Name, SessionPassword);
                    }
                }
                else
                {
                    if (payrollPeriod.Status == PayrollStatus.Open && 0 < GetTotalEmployeesChangedCountFromPeriod(payrollPeriod))
                    {
                        payrollPeriod.Status = PayrollStatus.Active;
                        if (InternetConnectionAvailable())
                        {
                            // The status is already Active locally before this call, so the saved
                            // file holds Active whatever the activation's outcome.
                            ActivatePayrollPeriod(payrollPeriod);
                        }
                    }

                    return FileManager.SaveUserPayrollPeriod(_controller, payrollPeriod, AccountSettings.Username, payrollPeriod.PPID, payrollPeriod.PID,
                     FileStorageDir, SessionPassword);
                }
                return true;
            }
            catch (RPEException rpeEx)
            {
                Logger.LogException(rpeEx);

                if (rpeEx.RPEMessage.Severity != LogType.Information)
                {
                    throw rpeEx;
                }

                return true;
            }

            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Counts employees with anything to send. An employee counts for a change flag on itself
        /// or on its basic, employment or bank details; failing that, for any non-empty period-data
        /// list; failing that, for being new. Each employee counts at most once. Example: one with
        /// changed bank details, one with a single Hours row and one untouched existing employee
        /// gives 2.
        /// </summary>
        private int GetTotalEmployeesChangedCountFromPeriod(PayrollPeriod selectedPeriod)
        {
            int count = 0;
            if (selectedPeriod.Employees != null)
            {
                foreach (Employee emp in selectedPeriod.Employees)
                {
                    if (emp.IsChanged
                        || (emp.BasicDetails != null && emp.BasicDetails.IsChanged
                        || emp.EmploymentDetails != null && emp.EmploymentDetails.IsChanged
                        || emp.BankDetails != null && emp.BankDetails.IsChanged))
                    {
                        count++;
                    }
                    else
                    {
                        if (emp.PeriodData != null
                            && ((emp.PeriodData.Adjustments != null && emp.PeriodData.Adjustments.Count() > 0) || (emp.PeriodData.Holidays != null && emp.PeriodData.Holidays.Count > 0)
                            || (emp.PeriodData.Hours != null && emp.PeriodData.Hours.Count() > 0)
                            || (emp.PeriodData.Salaries != null && emp.PeriodData.Salaries.Count > 0) || (emp.PeriodData.Sickness != null && emp.PeriodData.Sickness.Count > 0)
                            || (emp.PeriodData.StatPayments != null && emp.PeriodData.StatPayments.Count > 0))
                            )
                        {
                            count++;
                        }
                        else if (emp.IsNewEmployee)
                        {
                            count++;
                        }
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Writes one period to a payroll file. A period-free copy of the cached payroll gets this
        /// period as its only period, after each employee's splits are resolved against the copy's
        /// lookup lists. The period instance itself is stored, not copied. Nothing is written when
        /// the payroll is not cached, and a null customFileName is passed on unchanged.
        /// </summary>
        public void SavePayrollToFile(PayrollPeriod payrollPeriod, string passphrase, string customFileName = null)
        {
            Payroll payroll = AccountSettings.Payrolls.FirstOrDefault(pr => pr.PID == payrollPeriod.PID);
            if (payroll != null)
            {
                Payroll lightPayroll = CopyPayroll(payroll);
                lightPayroll.Periods = new List<PayrollPeriod>();

                payrollPeriod.Employees?.ForEach(employee =>
                {
                    employee = ExpandEmployeeSplitsClasses(employee, lightPayroll);
                });

                lightPayroll.Periods.Add(payrollPeriod);

                FileManager.SaveUserPayroll(_controller, lightPayroll, AccountSettings.Username, lightPayroll.PID,
                     FileStorageDir, customFileName, passphrase);
            }
        }

        /// <summary>
        /// Resolves references on every split of the employee in place and returns the same
        /// instance. Any exception is logged and swallowed, so a partly resolved employee can be
        /// returned.
        /// </summary>
        public Employee ExpandEmployeeSplitsClasses(Employee employee, Payroll payroll)
        {
            try
            {
                if (employee != null && payroll != null && employee.EmployeeSplits != null)
                {
                    foreach (EmployeeSplit empSplit in employee.EmployeeSplits)
                    {
                        ExpandEmployeeSplit(payroll, empSplit);
                    }
                }
                return employee;
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                return employee;
            }
        }

        /// <summary>
        /// Fills a split's object references from the payroll's lookup lists. The account group is
        /// matched by AGID and the analysis level by ALID; then an entry is matched by AEID for
        /// analysis-use levels, or a department by PDID for department-use levels. A missing match
        /// assigns null, replacing any earlier reference, while a null lookup list leaves the
        /// property untouched. The payroll must not be null.
        /// </summary>
        public void ExpandEmployeeSplit(Payroll payroll, EmployeeSplit empSplit)
        {
            if (empSplit == null)
            {
                return;
            }

            if (payroll.AccountGroups != null)
            {
                empSplit.AccountGroup = payroll.AccountGroups.FirstOrDefault(x => x.AGID == empSplit.AGID);
            }

            if (empSplit.EmployeeSplitAnalyses != null)
            {
                foreach (EmployeeSplitAnalysis empSplitAnalysis in empSplit.EmployeeSplitAnalyses)
                {
                    if (payroll.AnalysisLevels != null)
                    {
                        empSplitAnalysis.AnalysisLevel = payroll.AnalysisLevels.FirstOrDefault(x => x.ALID == empSplitAnalysis.ALID);

                        if (empSplitAnalysis.AnalysisLevel != null)
                        {
                            if (empSplitAnalysis.AnalysisLevel.AnalysisLevelEntries != null && empSplitAnalysis.AnalysisLevel.LevelUse == AnalysisLevelUse.Analysis)
                            {
                                empSplitAnalysis.AnalysisLevelEntry = empSplitAnalysis.AnalysisLevel.AnalysisLevelEntries.FirstOrDefault(x => x.AEID == empSplitAnalysis.AEID);
                            }
                            else if (payroll.Departments != null && empSplitAnalysis.AnalysisLevel.LevelUse == AnalysisLevelUse.Department)
                            {
                                empSplitAnalysis.Department = payroll.Departments.FirstOrDefault(x => x.PDID == empSplitAnalysis.PDID);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a separate file-only DAO that shares the session password. Wait blocks the
        /// calling thread until the file has loaded. The period passed on is the new instance's
        /// selected period.
        /// </summary>
        public PayrollDao CreateDAOFromFile(string fileName, string fileNameMod, bool readOnly)
        {
            // readOnly is passed as the editingEnabled argument. LoadPayrollPeriodFromFile sets
            // the period Open when it is true and Closed when it is false.
            PayrollDao dao = new PayrollDao(true, fileName, fileNameMod, readOnly, SessionPassword);
            dao.RefreshAccountPayrollsAndPeriods().Wait();
            // Relies on the refresh having set SelectedPayrollPeriod. A file without a payroll or
            // period throws inside the refresh before this line is reached.
            dao.LoadPayrollPeriod(dao.SelectedPayrollPeriod);
            return dao;
        }

        /// <summary>
        /// Fetches a fresh copy of one period from the cloud, but only while it is Open. It returns
        /// null when the period list is null, the PPID is missing, or the status is not Open. The
        /// copy gets the schema, the cloud employee list with this local period's new employees
        /// appended, the timesheet config, and expanded splits. Payroll lookup data is refreshed
        /// first, so the cached account is current.
        /// </summary>
        public async Task<PayrollPeriod> GetPayrollPeriodWithNewTimesheetAvailableFromCloud(PayrollPeriod payrollPeriod)
        {
            await RefreshPayrollDataAndAddToAccountIfNotExists(payrollPeriod.PID);
            PayrollPeriod existingPayrollPeriod = null;
            List<PayrollPeriod> payPeriods = await _controller.PayrollPeriodAPI.GetPayrollPeriodsAsync(payrollPeriod.PID);
            if (payPeriods != null)
            {
                existingPayrollPeriod = payPeriods.FirstOrDefault(pp => pp.PPID == payrollPeriod.PPID);
                if (existingPayrollPeriod != null)
                {
                    if (existingPayrollPeriod.Status == PayrollStatus.Open)
                    {
                        // LoadPayrollPeriodSettings also assigns the schema to the local period
                        // and saves it through SavePayrollPeriod before the value is copied here.
                        existingPayrollPeriod.Schema = await LoadPayrollPeriodSettings(payrollPeriod);
                        if (payrollPeriod.Employees != null && payrollPeriod.Employees.Count > 0)
                        {
                            // Reads the local period's list, which the assignment below does not
                            // replace, so local new employees survive the cloud reload.
                            var newEmployees = payrollPeriod.Employees.Where(e => e.IsNewEmployee);
                            existingPayrollPeriod.Employees = await _controller.EmployeesAPI.GetAllEmployeesAsync(existingPayrollPeriod.PID, existingPayrollPeriod.PayFrequency.DescriptionAttr());
                            if (newEmployees != null && 0 < newEmployees.Count())
                            {
                                existingPayrollPeriod.Employees.AddRange(newEmployees);
                            }
                        }
                        else
                        {
                            existingPayrollPeriod.Employees = await _controller.EmployeesAPI.GetAllEmployeesAsync(existingPayrollPeriod.PID, existingPayrollPeriod.PayFrequency.DescriptionAttr());
                        }
                        existingPayrollPeriod.TimesheetConfig = await _controller.PayrollAPI.GetTimesheetConfigAsync(existingPayrollPeriod.PID, existingPayrollPeriod.PayFrequency.DescriptionAttr());
                        existingPayrollPeriod.Employees = await _controller.EmployeesAPI.ExpandEmployeeSplits(existingPayrollPeriod.PID, existingPayrollPeriod.PPID.ToString(), existingPayrollPeriod.Employees);
                    }
                    else
                    {
                        existingPayrollPeriod = null;
                    }
                }
            }
            return existingPayrollPeriod;
        }

        /// <summary>
        /// Brings the account up to date. File-only mode loads from the files, and offline it
        /// returns null without changes. Online, each cloud payroll is cached or updated with its
        /// lookups, its periods are merged, missing frequencies get access tiles, and then the
        /// account is saved. The result lists only periods that were not cached before this call,
        /// and is null when there were none.
        /// </summary>
        public async Task<List<PayrollPeriod>> RefreshAccountPayrollsAndPeriods()
        {
            List<PayrollPeriod> periodsRefreshed = null;

            try
            {
                // We are not connected
                if (FileOnlyMode)
                {
                    return LoadPayrollPeriodFromFile();
                }

                if (InternetConnectionAvailable())
                {
                    var payrolls = await _controller.PayrollAPI.GetPayrollsAsync();

                    if (payrolls != null)
                    {
                        foreach (Payroll payroll in payrolls)
                        {
                            // This call returns true or throws, so every cloud payroll reaches the
                            // period refresh.
                            if (await RefreshPayrollDataAndAddToAccountIfNotExists(payroll))
                            {
                                // The same list is threaded through each payroll, so newly found
                                // periods from all payrolls collect in one result.
                                List<PayrollPeriod> payPeriods = await RefreshPayrollPeriodsInAccount(periodsRefreshed, payroll);
                                periodsRefreshed = payPeriods;

                                AddPayrollAccessTilesIfRequired(payroll);
                            }
                        }
                    }

                    SaveAccount();
                    return periodsRefreshed;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Replaces AccountSettings with a fresh account. It holds the payroll from AmendFileName
        /// when that file exists, otherwise from OpenFileName, stored as is with its periods. The
        /// first period becomes SelectedPayrollPeriod, Open or Closed by EditingEnabled, and is the
        /// single item returned. The file must contain at least one payroll with one period, or the
        /// indexing throws.
        /// </summary>
        private List<PayrollPeriod> LoadPayrollPeriodFromFile()
        {
            List<PayrollPeriod> periodsRefreshed = new List<PayrollPeriod>();
            AccountSettings = new RPESysSettings();

            if (!string.IsNullOrWhiteSpace(AmendFileName) && File.Exists(AmendFileName))
            {
                AddPayrollToAccount(FileManager.LoadPayrollFromFile(_controller, AmendFileName, SessionPassword), true);
            }
            else
            {
                AddPayrollToAccount(FileManager.LoadPayrollFromFile(_controller, OpenFileName, SessionPassword), true);
            }

            if (periodsRefreshed == null)
            {
                periodsRefreshed = new List<PayrollPeriod>();
            }

            SelectedPayrollPeriod = AccountSettings.Payrolls[0].Periods[0];

            if(EditingEnabled)
            {
                SelectedPayrollPeriod.Status = PayrollStatus.Open;
            }
            else
            {
                SelectedPayrollPeriod.Status = PayrollStatus.Closed;
            }

            periodsRefreshed.Add(AccountSettings.Payrolls[0].Periods[0]);

            return periodsRefreshed;
        }

        /// <summary>
        /// Adds a placeholder AccessTile period for each PayFrequency value that has no period but
        /// is allowed by the access settings; an empty SelectedPayFrequencies allows every value.
        /// The check reads the cloud payroll's period list, while the tiles go into the cached
        /// payroll. Example: periods exist for one frequency and the selection is empty, so every
        /// other enum value gets a tile.
        /// </summary>
        private void AddPayrollAccessTilesIfRequired(Payroll payroll)
        {
            if (payroll.PayrollAccess != null && payroll.Periods != null)
            {
                bool useAllPayFrequencies = payroll.PayrollAccess.SelectedPayFrequencies.Count == 0;
                foreach (PayFrequency payFrequency in Enum.GetValues(typeof(PayFrequency)).Cast<PayFrequency>())
                {
                    if (payroll.Periods.Count(pp => pp.PayFrequency == payFrequency) == 0)
                    {
                        if (useAllPayFrequencies || payroll.PayrollAccess.SelectedPayFrequencies.Contains(payFrequency))
                        {
                            AddPayrollAccessTile(payroll, payFrequency);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the cloud payroll's period list and walks it. A period not yet cached is added
        /// to the account; because that same instance is stored, the schema, employees, splits and
        /// timesheet config loaded next also appear in the account. A period that is already cached
        /// only has its schema refreshed. Each period's cloud status is then copied onto the cached
        /// one.
        /// </summary>
        private async Task<List<PayrollPeriod>> RefreshPayrollPeriodsInAccount(List<PayrollPeriod> periodsRefreshed, Payroll payroll)
        {
            payroll.Periods = await _controller.PayrollPeriodAPI.GetPayrollPeriodsAsync(payroll.PID);
            if (payroll.Periods != null)
            {
                foreach (PayrollPeriod period in payroll.Periods)
                {
                    if (!PayrollPeriodAlreadyExistsInAccount(period))
                    {
                        if (periodsRefreshed == null)
                        {
                            periodsRefreshed = new List<PayrollPeriod>();
                        }
                        periodsRefreshed.Add(period);
                        AddPayrollPeriodToAccount(period);
                        period.Schema = await LoadPayrollPeriodSettings(period);
                        if (period.Employees != null && period.Employees.Count > 0)
                        {
                            var newEmployees = period.Employees.Where(e => e.IsNewEmployee);
                            // Employees flagged new on the incoming period are kept and appended
                            // after the expanded cloud list replaces the list.
                            period.Employees = await _controller.EmployeesAPI.GetAllEmployeesAllExpandedAsync(payroll.PID, period.PayFrequency.DescriptionAttr(), period.PPID);
                            if (newEmployees != null && 0 < newEmployees.Count())
                            {
                                period.Employees.AddRange(newEmployees);
                            }
                        }
                        else
                        {
                            period.Employees = await _controller.EmployeesAPI.GetAllEmployeesAllExpandedAsync(payroll.PID, period.PayFrequency.DescriptionAttr(), period.PPID);
                        }
                        period.Employees = await _controller.EmployeesAPI.ExpandEmployeeSplits(period.PID, period.PPID.ToString(), period.Employees);
                        period.TimesheetConfig = await _controller.PayrollAPI.GetTimesheetConfigAsync(payroll.PID, period.PayFrequency.DescriptionAttr());
                        // Keeps the config's TID so RetrievePayrollPeriodDataFromCloud can still
                        // request timesheet data when TimesheetConfig is later absent or has no
                        // positive TID.
                        period.TimesheetConfigSubmissionId = period.TimesheetConfig.TID;
                    }
                    else
                    {
                        await RefreshPayrollPeriodSchemaInAccount(period.PID, period.PPID);
                    }
                    UpdatePayrollPeriodStatusInAccount(period.PID, period.PPID, period.Status);
                }
            }
            return periodsRefreshed;
        }

        /// <summary>
        /// Looks the payroll up by PID among all cloud payrolls. It returns false when none
        /// matches, otherwise the result of the Payroll overload.
        /// </summary>
        private async Task<bool> RefreshPayrollDataAndAddToAccountIfNotExists(string pid)
        {
            var payrolls = await _controller.PayrollAPI.GetPayrollsAsync();
            Payroll payroll = payrolls.FirstOrDefault(x => x.PID == pid);
            if (payroll != null)
            {
                return await RefreshPayrollDataAndAddToAccountIfNotExists(payroll);
            }
            return false;
        }
        /// <summary>
        /// Caches the payroll, as a copy when new or as a field update when present. It then
        /// downloads the account groups, departments and analysis levels with entries, and replaces
        /// those lists on the cached payroll. It returns true on success; any API error propagates.
        /// </summary>
        private async Task<bool> RefreshPayrollDataAndAddToAccountIfNotExists(Payroll payroll)
        {
            try
            {
                AddPayrollToAccount(payroll, fullWrite: false);

                var accountGroups = await _controller.PayrollAPI.GetAllAccountGroupsAsync(payroll.PID);
                var departments = await _controller.PayrollAPI.GetAllDepartmentsAsync(payroll.PID);
                var analysisLevelAndEntries = await GetAnalysisLevelAndEntries(payroll.PID);

                UpdatePayrollDepartmentsAndCostingInAccount(payroll.PID, accountGroups, departments, analysisLevelAndEntries);

                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// One request fetches the levels, then one request per level fetches its entries, which
        /// are assigned onto that level. A null level list is returned as null.
        /// </summary>
        private async Task<List<AnalysisLevel>> GetAnalysisLevelAndEntries(string pid)
        {
            try
            {
                var analysisLevels = await _controller.PayrollAPI.GetAllAnalysisLevelsAsync(pid);
                if (analysisLevels != null)
                {
                    foreach (AnalysisLevel al in analysisLevels)
                    {
                        al.AnalysisLevelEntries = await _controller.PayrollAPI.GetAllAnalysisLevelEntriesAsync(pid, al.ALID.ToString());
                    }
                }

                return analysisLevels;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds a placeholder period carrying only name, PID, company reference and frequency,
        /// with AccessTile status, and stores it through AddPayrollPeriodToAccount with
        /// selectPeriod false.
        /// </summary>
        private void AddPayrollAccessTile(Payroll payroll, PayFrequency payFreq)
        {
            PayrollPeriod period = new PayrollPeriod();
            period.Name = payroll.Name;
            period.PID = payroll.PID;
            period.CompanyRefNo = payroll.CompanyRefNo;
            period.PayFrequency = payFreq;
            period.Status = PayrollStatus.AccessTile;

            AddPayrollPeriodToAccount(period, false);
        }

        #region Update Account

        /// <summary>
        /// Replaces the three lookup lists wholesale on the cached payroll. A null from the API
        /// becomes null here, and nothing happens when the payroll is not cached.
        /// </summary>
        public void UpdatePayrollDepartmentsAndCostingInAccount(string pid, List<AccountGroup> accountGroups, List<Department> departments, List<AnalysisLevel> analysisLevelAndEntries)
        {
            if (AccountSettings != null && AccountSettings.Payrolls != null)
            {
                Payroll payroll = AccountSettings.Payrolls.FirstOrDefault(pr => pr.PID == pid);

                if (payroll != null)
                {
                    payroll.Departments = departments;
                    payroll.AccountGroups = accountGroups;
                    payroll.AnalysisLevels = analysisLevelAndEntries;
                }
            }
        }

        /// <summary>
        /// Writes to the cached period found by PID and PPID; a missing account, payroll or period
        /// makes this a no-op.
        /// </summary>
        private void UpdatePayrollPeriodDateChangedInAccount(string pid, long ppid, DateTime? dateChanged)
        {
            PayrollPeriod payrollPeriodInAccount = GetPayrollPeriodInAccount(pid, ppid);

            if (payrollPeriodInAccount != null)
            {
                payrollPeriodInAccount.DateChanged = dateChanged;
            }
        }

        /// <summary>
        /// Same lookup as the date update; only the status is written.
        /// </summary>
        private void UpdatePayrollPeriodStatusInAccount(string pid, long ppid, PayrollStatus status)
        {
            PayrollPeriod payrollPeriodInAccount = GetPayrollPeriodInAccount(pid, ppid);

            if (payrollPeriodInAccount != null)
            {
                payrollPeriodInAccount.Status = status;
            }
        }

        /// <summary>
        /// Returns null at the first missing level: account, payroll list, payroll by PID, period
        /// list, or period by PPID.
        /// </summary>
        private PayrollPeriod GetPayrollPeriodInAccount(string pid, long ppid)
        {
            PayrollPeriod payrollPeriodInAccount = null;
            if (AccountSettings != null && AccountSettings.Payrolls != null)
            {
                Payroll payroll = AccountSettings.Payrolls.FirstOrDefault(pr => pr.PID == pid);

                if (payroll != null && payroll.Periods != null)
                {
                    payrollPeriodInAccount = payroll.Periods.FirstOrDefault(pp => pp.PPID == ppid);
                }
            }
            return payrollPeriodInAccount;
        }

        /// <summary>
        /// Keeps a cached period's schema current. A period without a schema first gets one through
        /// LoadPayrollPeriodSettings. Online, the first period seen with a given schema name this
        /// session asks the cloud for the version; if the version differs, the schema is downloaded
        /// and saved, and the result is recorded in the session cache. Later periods with that name
        /// reuse the cached schema without a request. Any exception, including having nothing
        /// cached while offline, makes the method return false.
        /// </summary>
        private async Task<bool> RefreshPayrollPeriodSchemaInAccount(string pid, long ppid)
        {
            try
            {
                if (AccountSettings != null && AccountSettings.Payrolls != null)
                {
                    Payroll payroll = AccountSettings.Payrolls.FirstOrDefault(pr => pr.PID == pid);

                    if (payroll != null && payroll.Periods != null)
                    {
                        PayrollPeriod payPeriod = payroll.Periods.FirstOrDefault(pp => pp.PPID == ppid);
                        if (payPeriod != null)
                        {
                            if (payPeriod.Schema == null)
                            {
                                payPeriod.Schema = await LoadPayrollPeriodSettings(payPeriod);
                            }

                            // Offline, the version check is skipped and only a schema already in
                            // the session cache can be applied.
                            if (InternetConnectionAvailable())
                            {
                                PayrollPeriodSettings newSchema;

                                // Update cache if required
                                if (PayrollPeriodsSchemaCheckedLatestThisSession == null || !PayrollPeriodsSchemaCheckedLatestThisSession.Select(x => x.Key).Contains(payPeriod.SchemaName.Trim().ToLower()))
                                {
                                    newSchema = null;

                                    var schemaVersion = await _controller.SystemAPI.GetSchemaVersionAsync(payPeriod.SchemaName.Trim().ToLower());
                                    // Versions are compared as text. Example: a cached "2.1"
                                    // against a server version whose ToString() is "2.2" triggers
                                    // a download; equal text keeps the current schema and caches
                                    // it as is.
                                    if (schemaVersion != null && payPeriod.Schema.Version != schemaVersion.ToString())
                                    {
                                        newSchema = await _controller.PayrollPeriodAPI.DownloadPayrollSettingsAsync(payPeriod.SchemaName.Trim().ToLower());
                                        payPeriod.Schema = newSchema;
                                        //save to cache 
                                        SavePayrollPeriod(payPeriod);
                                    }
                                    else
                                    {
                                        newSchema = payPeriod.Schema;
                                    }

                                    if (PayrollPeriodsSchemaCheckedLatestThisSession == null)
                                    {
                                        PayrollPeriodsSchemaCheckedLatestThisSession = new Dictionary<string, PayrollPeriodSettings>();
                                    }
                                    // Reached only when the key is absent, so Add cannot meet a
                                    // duplicate.
                                    PayrollPeriodsSchemaCheckedLatestThisSession.Add(payPeriod.SchemaName.Trim().ToLower(), newSchema);
                                }
                            }
                            // A null cached value leaves the period's current schema in place.
                            var cachedNewSchema = PayrollPeriodsSchemaCheckedLatestThisSession.First(x => x.Key == payPeriod.SchemaName.Trim().ToLower()).Value;

                            // Get Updated schema
                            if (cachedNewSchema != null)
                            {
                                payPeriod.Schema = cachedNewSchema;
                            }
                        }
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// A non-information error is rethrown to the caller that awaits the activation;
        /// SavePayrollPeriod does not wait for it.
        /// </summary>
        public async Task ActivatePayrollPeriod(PayrollPeriod payrollPeriod)
        {
            try
            {
                await _controller.PayrollPeriodAPI.ActivatePayrollPeriodAsync(payrollPeriod.PID, payrollPeriod.PPID, payrollPeriod.PayFrequency.DescriptionAttr());
            }
            catch (RPEException rpeEx)
            {
                // Information-severity errors are dropped here without logging, unlike in
                // SavePayrollPeriod, which logs them.
                if (rpeEx.RPEMessage.Severity != LogType.Information)
                {
                    throw;
                }
            }

            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Refreshes a period from the cloud. Status and DateChanged are copied to both the cached
        /// period and the one passed in, then its employees are replaced by the cloud list with
        /// timesheet period data and expanded splits. It returns the same instance, or null when
        /// the argument is null or the cloud has no period with its PPID.
        /// </summary>
        public async Task<PayrollPeriod> RetrievePayrollPeriodDataFromCloud(PayrollPeriod selectedPeriod)
        {
            try
            {
                if (selectedPeriod != null)
                {
                    var payrollPeriods = await _controller.PayrollPeriodAPI.GetPayrollPeriodsAsync(selectedPeriod.PID);
                    PayrollPeriod newPeriod = payrollPeriods.FirstOrDefault(x => x.PPID == selectedPeriod.PPID);

                    if (newPeriod != null)
                    {
                        UpdatePayrollPeriodStatusInAccount(newPeriod.PID, newPeriod.PPID, newPeriod.Status);
                        selectedPeriod.Status = newPeriod.Status;

                        UpdatePayrollPeriodDateChangedInAccount(newPeriod.PID, newPeriod.PPID, newPeriod.DateChanged);
                        selectedPeriod.DateChanged = newPeriod.DateChanged;

                        // Example: a TimesheetConfig with TID 12 requests data for config 12. A
                        // missing config, or a TID of 0, falls back to
                        // TimesheetConfigSubmissionId.
                        long tid = 0;
                        if (selectedPeriod.TimesheetConfig != null && selectedPeriod.TimesheetConfig.TID > 0)
                        {
                            tid = selectedPeriod.TimesheetConfig.TID;
                        }
                        else
                        {
                            tid = selectedPeriod.TimesheetConfigSubmissionId;
                        }

                        selectedPeriod.Employees = await _controller.PayrollPeriodDataAPI.GetAllEmployeesExpandedAndTimesheetPeriodDataAsync(newPeriod.PID, newPeriod.PayFrequency.DescriptionAttr(), newPeriod.PPID, tid);
                        selectedPeriod.Employees = await _controller.EmployeesAPI.ExpandEmployeeSplits(newPeriod.PID, newPeriod.PPID.ToString(), selectedPeriod.Employees);

                        return selectedPeriod;
                    }
                }

                return null;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Pushes a period to the cloud in this order: system settings, employees and timesheet
        /// data, deleted employees, then submission when submit is true. It returns false as soon
        /// as a step reports failure. The deleted-employee list is taken from the payroll matching
        /// SelectedPayrollPeriod's PID. It is cleared only after the cloud deletion succeeds, so a
        /// failed deletion keeps it for the next attempt. SaveSystemSettings replaces the
        /// controller, so all later steps run on the new instance.
        /// </summary>
        public async Task<bool> SavePayrollPeriodDataToCloud(PayrollPeriod selectedPeriod, bool submit)
        {
            try
            {
                Payroll period = AccountSettings.Payrolls.First(p => p.PID == SelectedPayrollPeriod.PID);
                // Update settings first in case of any changes made to the schema or configurations
                if (SaveSystemSettings())
                {
                    if (await SaveToCloud(selectedPeriod))
                    {
                        if (await DeleteEmployeesFromCloud(selectedPeriod, period.EmployeesDeletedOnSubmission))
                        {
                            await AddPeriodDeletedEmployees(selectedPeriod.PID, selectedPeriod.PPID.ToString(), period.EmployeesDeletedOnSubmission);

                            if (period.EmployeesDeletedOnSubmission != null)
                            {
                                period.EmployeesDeletedOnSubmission.Clear();
                            }

                            if (submit)
                            {
                                if (await SubmitCloudPeriod(selectedPeriod))
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                return true;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private async Task<bool> DeleteEmployeesFromCloud(PayrollPeriod period, List<string> employeesToDelete)
        {
            return await _controller.EmployeesAPI.DeleteEmployeesAsync(period.PID, employeesToDelete);
        }

        /// <summary>
        /// The timesheet notification is sent only after the submit call returns true, using the
        /// cached payroll's name. First throws when that payroll is not cached.
        /// </summary>
        private async Task<bool> SubmitCloudPeriod(PayrollPeriod selectedPeriod)
        {
            try
            {
                if (await _controller.PayrollPeriodAPI.SubmitPayrollPeriodAsync(selectedPeriod.PID, selectedPeriod.PPID, selectedPeriod.PayFrequency.DescriptionAttr()))
                {
                    await _controller.PayrollPeriodAPI.SubmitTimesheetNotificationAsync(selectedPeriod.PID, AccountSettings.Payrolls.First(x => x.PID == selectedPeriod.PID).Name, selectedPeriod);

                    return true;
                }
                return false;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true without any request when the period has no employees. Otherwise it updates
        /// the period's date and status, adds employees the cloud does not know, and then sends
        /// employee updates, the aggregated timesheet data, per-employee change dates, detail
        /// sections, analysis entries and statutory details. The results of those later calls are
        /// not inspected, so failures surface only as exceptions.
        /// </summary>
        private async Task<bool> SaveToCloud(PayrollPeriod period)
        {
            if (period != null && period.Employees != null && 0 < period.Employees.Count())
            {
                await _controller.PayrollPeriodAPI.UpdatePayrollPeriodDateChangedAsync(period.DateChanged, period.Status, period.PID, period.PPID, period.PayFrequency.DescriptionAttr());

                var existingEmployees = await _controller.EmployeesAPI.GetAllEmployeesAsync(period.PID, period.PayFrequency.DescriptionAttr());
                // New employees are those with EID 0, plus any with a positive EID that the cloud
                // list does not contain. When the cloud list is null, only EID 0 counts.
                List<Employee> newEmployees = period.Employees.Where(x => x.EID == 0).ToList();

                if (existingEmployees != null)
                {
                    foreach (Employee ee in period.Employees.Where(x => x.EID > 0))
                    {
                        if (!existingEmployees.Select(x => x.EID).Contains(ee.EID))
                        {
                            newEmployees.Add(ee);
                        }
                    }
                }

                if (0 < newEmployees.Count())
                {
                    // Temporary ids count down from -1 so each new employee can be matched to its
                    // row in the response. Example: three new employees get -1, -2 and -3; a
                    // response row with TempEID -2 gives its EID to the second. An employee with
                    // no matching row keeps its old EID.
                    int tempEID = -1;

                    foreach (Employee newEmployee in newEmployees)
                    {
                        newEmployee.TempEID = tempEID;
                        tempEID--;
                    }

                    var addEmpsResponse = await _controller.EmployeesAPI.AddEmployeesAsync(period.PID, newEmployees.ToList());
                    foreach (Employee newEmployee in newEmployees)
                    {
                        Employee result = addEmpsResponse.FirstOrDefault(ee => ee.TempEID == newEmployee.TempEID);
                        if (result != null)
                        {
                            newEmployee.UpdateEID(result.EID);
                        }
                    }

                    // Saves the period locally so the assigned EIDs are stored before the
                    // remaining uploads.
                    SavePayrollPeriod(period);
                }

                if (period.Employees != null)
                {
                    var employees = await _controller.EmployeesAPI.UpdateEmployeesAsync(period.PID, period.Employees, period.PayFrequency.DescriptionAttr());

                    // All employees' period data is merged into one payload. Every list starts
                    // empty, so AddCollectionToData never receives a null target.
                    TimesheetPeriodData timesheetPeriodData = new TimesheetPeriodData();
                    timesheetPeriodData.Adjustments = new List<EmployeeAdjustment>();
                    timesheetPeriodData.Holidays = new List<EmployeeHoliday>();
                    timesheetPeriodData.Hours = new List<EmployeeHour>();
                    timesheetPeriodData.Salaries = new List<EmployeeSalary>();
                    timesheetPeriodData.Sickness = new List<EmployeeSickness>();
                    timesheetPeriodData.StatPayments = new List<EmployeeStatPayment>();

                    foreach (Employee employee in period.Employees)
                    {
                        if (employee.PeriodData != null)
                        {
                            AddCollectionToData<EmployeeAdjustment>(timesheetPeriodData.Adjustments, employee.PeriodData.Adjustments);
                            AddCollectionToData<EmployeeHoliday>(timesheetPeriodData.Holidays, employee.PeriodData.Holidays);
                            AddCollectionToData<EmployeeHour>(timesheetPeriodData.Hours, employee.PeriodData.Hours);
                            AddCollectionToData<EmployeeSalary>(timesheetPeriodData.Salaries, employee.PeriodData.Salaries);
                            AddCollectionToData<EmployeeSickness>(timesheetPeriodData.Sickness, employee.PeriodData.Sickness);
                            AddCollectionToData<EmployeeStatPayment>(timesheetPeriodData.StatPayments, employee.PeriodData.StatPayments);
                        }
                    }

                    bool updatedTimesheetData = await _controller.PayrollPeriodDataAPI.SendTimesheetPeriodDataAsync(period.PID, period.PPID, timesheetPeriodData);

                    // Only employees whose period data has a DateChanged value get a per-employee
                    // date request.
                    var cloudEmployees = period.Employees.Where(x => x.PeriodData != null && x.PeriodData.DateChanged.HasValue);
                    foreach (Employee ee in cloudEmployees)
                    {
                        await _controller.EmployeesAPI.AddEmployeeDateChangedAsync(period.PID, period.PPID, ee.EID, ee.PeriodData.DateChanged);
                    }

                    var updatedEmployeesBasic = await _controller.EmployeesAPI.AddEmployeesExpandedBasicDetailsAsync(period.Employees, period.PID, period.PPID, period.PayFrequency.DescriptionAttr());
                    var updatedEmployeesEmployment = await _controller.EmployeesAPI.AddEmployeesExpandedEmploymentDetailsAsync(period.Employees, period.PID, period.PPID, period.PayFrequency.DescriptionAttr());
                    var updatedEmployeesBank = await _controller.EmployeesAPI.AddEmployeesExpandedBankDetailsAsync(period.Employees, period.PID, period.PPID, period.PayFrequency.DescriptionAttr());

                    var updatedEmployeesAnalysis = await _controller.EmployeesAPI.ReplaceEmployeesAnalysisEntriesAsync(period.PID, period.PPID.ToString(), period.Employees);
                    await _controller.EmployeesAPI.ReplaceEmployeeStatutoryDetailsAsync(period.PID, period.PPID, period.Employees);

                }

                return true;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Compares only major version numbers: the company is locked when the schema's major
        /// number is above the product's. Example: schema "3.0.1" against product "2.9" is locked,
        /// while "2.5" against "2.9" is not. System.Version needs at least major.minor, so a
        /// single-number string throws. A period without a schema is never locked.
        /// </summary>
        public bool CompanyLocked(PayrollPeriod payrollPeriod)
        {
            bool companyLocked = false;
            if (payrollPeriod.Schema != null)
            {
                Version schemaMajorVersion = new Version(payrollPeriod.Schema.Version);
                Version clientMajorVersion = new Version(RPESettings.ProductVersion);

                if (schemaMajorVersion.Major > clientMajorVersion.Major)
                {
                    companyLocked = true;
                }
            }
            return companyLocked;
        }

        /// <summary>
        /// Finds a schema for the period. It first looks in any cached period of the same payroll
        /// whose schema name matches after trimming and lower-casing and which already holds a
        /// schema; otherwise it downloads one. The result is set on the period and saved through
        /// SavePayrollPeriod, which can also switch an Open period with changes to Active. A null
        /// SchemaName with no cached match makes the download call throw.
        /// </summary>
        public async Task<PayrollPeriodSettings> LoadPayrollPeriodSettings(PayrollPeriod payrollPeriod)
        {
            try
            {
                PayrollPeriodSettings schema = null;
                if (AccountSettings.Payrolls != null)
                {
                    Payroll payroll = AccountSettings.Payrolls.FirstOrDefault(pr => pr.PID == payrollPeriod.PID);

                    if (payroll != null && payroll.Periods != null)
                    {
                        PayrollPeriod existingPeriod = payroll.Periods.FirstOrDefault(pp => pp.SchemaName?.Trim().ToLower() == payrollPeriod.SchemaName?.Trim().ToLower() && pp.Schema != null);
                        if (existingPeriod != null)
                        {
                            schema = existingPeriod.Schema;
                        }
                    }
                }
                if (schema == null)
                {
                    schema = await _controller.PayrollPeriodAPI.DownloadPayrollSettingsAsync(payrollPeriod.SchemaName.Trim().ToLower());
                }
                payrollPeriod.Schema = schema;
                SavePayrollPeriod(payrollPeriod);

                return payrollPeriod.Schema;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Matches by PID only, and returns false when there is no account or payroll list.
        /// </summary>
        private bool PayrollAlreadyExistsInAccount(Payroll payroll)
        {
            if (AccountSettings == null || AccountSettings.Payrolls == null)
            {
                return false;
            }
            return AccountSettings.Payrolls.FirstOrDefault(pr => pr.PID == payroll.PID) != null;
        }

        /// <summary>
        /// Needs both the payroll, found by PID, and a period with the same PPID; pay frequency is
        /// not compared.
        /// </summary>
        private bool PayrollPeriodAlreadyExistsInAccount(PayrollPeriod payrollPeriod)
        {
            if (AccountSettings == null || AccountSettings.Payrolls == null)
            {
                return false;
            }
            Payroll payroll = AccountSettings.Payrolls.FirstOrDefault(pr => pr.PID == payrollPeriod.PID);
            if (payroll == null || payroll.Periods == null)
            {
                return false;
            }
            return payroll.Periods.FirstOrDefault(pp => pp.PPID == payrollPeriod.PPID) != null;
        }

        /// <summary>
        /// A locally Closed period answers true without a request. Otherwise, when online, the
        /// cloud status is copied onto the period and compared. Offline, or when the list or period
        /// is missing, the answer is false.
        /// </summary>
        public async Task<bool> PayrollPeriodIsClosedState(PayrollPeriod selectedPayrollPeriod)
        {
            if (selectedPayrollPeriod.Status == PayrollStatus.Closed)
            {
                return true;
            }
            else
            {
                if (InternetConnectionAvailable())
                {
                    List<PayrollPeriod> payrollPeriod = await _controller.PayrollPeriodAPI.GetPayrollPeriodsAsync(selectedPayrollPeriod.PID);

                    if (payrollPeriod == null)
                    {
                        return false;
                    }
                    PayrollPeriod newPeriod = payrollPeriod.FirstOrDefault(x => x.PPID == selectedPayrollPeriod.PPID);

                    if (newPeriod == null)
                    {
                        return false;
                    }

                    selectedPayrollPeriod.Status = newPeriod.Status;

                    return newPeriod.Status == PayrollStatus.Closed;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Same flow as PayrollPeriodIsClosedState, with Locked as the target status.
        /// </summary>
        public async Task<bool> PayrollPeriodIsSubmittedState(PayrollPeriod selectedPayrollPeriod)
        {
            if (selectedPayrollPeriod.Status == PayrollStatus.Locked)
            {
                return true;
            }
            else
            {
                if (InternetConnectionAvailable())
                {
                    List<PayrollPeriod> payrollPeriod = await _controller.PayrollPeriodAPI.GetPayrollPeriodsAsync(selectedPayrollPeriod.PID);

                    if (payrollPeriod == null)
                    {
                        return false;
                    }
                    PayrollPeriod newPeriod = payrollPeriod.FirstOrDefault(x => x.PPID == selectedPayrollPeriod.PPID);

                    if (newPeriod == null)
                    {
                        return false;
                    }

                    selectedPayrollPeriod.Status = newPeriod.Status;

                    return newPeriod.Status == PayrollStatus.Locked;
                }
                else
                {
                    return false;
                }
            }
        }

        public void ValidatePassword(string password, out bool minimumLength, out bool upperChar, out bool lowerChar, out bool numberOrSymbol)
        {
            _controller.ValidatePassword(password, out minimumLength, out upperChar, out lowerChar, out numberOrSymbol);
        }

        /// <summary>
        /// Uses the current username, so an account must be loaded.
        /// </summary>
        public void ResetAccount()
        {
            FileManager.ResetAccount(FileStorageDir, AccountSettings.Username);
        }

        #endregion Update Account

        /// <summary>
        /// Reconciles an employee's department id and name. "&lt;Blank&gt;" clears both. Otherwise,
        /// when the payroll's departments are available, a positive DepartmentId takes precedence
        /// and refreshes the name from the department with that ProductID. Only when there is no id
        /// is the name matched, trimmed and case-insensitive, to fill the id. Example: a null id
        /// and Dept " sales " match a department named "Sales" and take its ProductID. The text
        /// argument is used only for the "&lt;Blank&gt;" check.
        /// </summary>
        public void UpdateDepartmentOnEmployee(ref Employee _employee, string pid, string selectedDepartmentText)
        {
            if (selectedDepartmentText != null && selectedDepartmentText.Equals("<Blank>"))
            {
                _employee.DepartmentId = null;
                _employee.Dept = null;
                return;
            }

            Payroll payroll = AccountSettings.Payrolls.FirstOrDefault(x => x.PID == pid);

            if (payroll != null && payroll.Departments != null)
            {
                if (_employee.DepartmentId != null && _employee.DepartmentId > 0)
                {
                    long? departmentId = _employee.DepartmentId;
                    var department = payroll.Departments.FirstOrDefault(x => x.ProductID == departmentId);
                    if (department != null)
                    {
                        _employee.Dept = department.Name;
                    }
                    return;
                }
                if (!string.IsNullOrWhiteSpace(_employee.Dept))
                {
                    string departmentName = _employee.Dept;
                    var department = payroll.Departments.FirstOrDefault(x => x.Name.Trim().ToUpper() == departmentName.Trim().ToUpper());
                    if (department != null)
                    {
                        _employee.DepartmentId = department.ProductID;
                    }
                }
            }
        }

        /// <summary>
        /// Applies a department chosen by exact, case-sensitive name. The first match sets both id
        /// and name, and no match leaves the employee unchanged.
        /// </summary>
        public void UpdateDepartmentOnEmployeeByName(ref Employee _employee, string pid, string selectedDepartmentText)
        {
            if (selectedDepartmentText != null && selectedDepartmentText.Equals("<Blank>"))
            {
                _employee.DepartmentId = null;
                _employee.Dept = null;
                return;
            }

            Payroll payroll = AccountSettings.Payrolls.FirstOrDefault(x => x.PID == pid);

            if (payroll != null && payroll.Departments != null)
            {
                Department selectedDept = payroll.Departments.Where(x => x.Name == selectedDepartmentText)
                    .Take(1).SingleOrDefault();
                if (selectedDept != null)
                {
                    _employee.DepartmentId = selectedDept.ProductID;
                    _employee.Dept = selectedDept.Name;
                }
            }

            payroll = null;
        }

        /// <summary>
        /// Account-group counterpart of UpdateDepartmentOnEmployeeByName: an exact name match
        /// copies the group's ProductID and Name.
        /// </summary>
        public void UpdateAccountGroupOnEmployeeByName(ref Employee _employee, string pid, string selectedAccountGroupText)
        {
            if (selectedAccountGroupText != null && selectedAccountGroupText.Equals("<Blank>"))
            {
                _employee.AccountGroupId = null;
                _employee.AccountGroup = null;
                return;
            }

            Payroll payroll = AccountSettings.Payrolls.FirstOrDefault(x => x.PID == pid);

            if (payroll != null && payroll.AccountGroups != null)
            {
                AccountGroup selectedAccountGroup = payroll.AccountGroups.Where(x => x.Name == selectedAccountGroupText)
                    .Take(1).SingleOrDefault();
                if (selectedAccountGroup != null)
                {
                    _employee.AccountGroupId = selectedAccountGroup.ProductID;
                    _employee.AccountGroup = selectedAccountGroup.Name;
                }
            }
        }

        /// <summary>
        /// Account-group counterpart of UpdateDepartmentOnEmployee. A positive AccountGroupId
        /// refreshes the name by ProductID; otherwise a trimmed, case-insensitive name match fills
        /// the id.
        /// </summary>
        public void UpdateAccountGroupOnEmployee(ref Employee _employee, string pid, string selectedAccountGroupText)
        {
            if (selectedAccountGroupText != null && selectedAccountGroupText.Equals("<Blank>"))
            {
                _employee.AccountGroupId = null;
                _employee.AccountGroup = null;
                return;
            }

            Payroll payroll = AccountSettings.Payrolls.FirstOrDefault(x => x.PID == pid);

            if (payroll != null && payroll.AccountGroups != null)
            {
                if (_employee.AccountGroupId != null && _employee.AccountGroupId > 0)
                {
                    long? accountGroupId = _employee.AccountGroupId;
                    var accountGroup = payroll.AccountGroups.FirstOrDefault(x => x.ProductID == accountGroupId);
                    if (accountGroup != null)
                    {
                        _employee.AccountGroup = accountGroup.Name;
                    }
                    return;
                }
                if (!string.IsNullOrWhiteSpace(_employee.AccountGroup))
                {
                    string accountGroupName = _employee.AccountGroup;
                    var accountGroup = payroll.AccountGroups.FirstOrDefault(x => x.Name.Trim().ToUpper() == accountGroupName.Trim().ToUpper());
                    if (accountGroup != null)
                    {
                        _employee.AccountGroupId = accountGroup.ProductID;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the local files first, then removes each period from the cached payroll and
        /// deletes it in the cloud, one at a time. Example: username u, PID P1 and PPID 42 give
        /// u_P1_42.json. Single throws unless exactly one cached payroll has the PID. A cloud
        /// failure stops the loop, leaving earlier periods already deleted.
        /// </summary>
        public async Task DeletePayrollPeriods(string pid, PayrollPeriod[] periods)
        {
            var filesToDelete = periods.Select(p => $"{AccountSettings.Username}_{p.PID}_{p.PPID}.json").ToArray();

            FileManager.DeleteFiles(FileStorageDir, filesToDelete);

            foreach (var period in periods)
            {
                var payroll = AccountSettings.Payrolls.Single(p => p.PID == pid);
                payroll.Periods.Remove(period);

                string ppid = period.PPID.ToString();
                await _controller.PayrollPeriodAPI.DeletePayrollPeriod(pid, ppid);
            }
        }

        public async Task AddPeriodDeletedEmployees(string pid, string ppid, List<string> eids)
        {
            await _controller.EmployeesAPI.AddPeriodDeletedEmployees(pid, ppid, eids);
        }

        /// <summary>
        /// Returns null when the environment is "default", or when its folder holds both required
        /// files; otherwise it returns a message. Each check overwrites the previous message, so
        /// the last failing check wins. Example: with no configuration folder all three checks
        /// fail, and the AzureSettingsFile message is returned.
        /// </summary>
        public string CheckConfigurations(string environment)
        {
            var configDir = FileStorageDir + ConfigurationSubDir;
            string result = null;
            if (environment != "default")
            {
                if (!Directory.Exists(configDir))
                {
                    result = "No configuration files exist for the given environment '" + environment + "'";
                }
                if (!File.Exists(configDir + @"\" + environment + @"\" + RPESettingsFile))
                {
                    result = "No 'RPESettings' configuration files exists for the given environment '" + environment + "'";
                }
                if (!File.Exists(configDir + @"\" + environment + @"\" + AzureSettingsFile))
                {
                    result = "No 'AzureSettings' configuration files exists for the given environment '" + environment + "'";
                }
            }
            return result;
        }
    }
}
