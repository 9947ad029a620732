using RemoteEntryPayrollModule;
using RemoteEntryWebModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RemotePayrollEntryComponents.Dao {
    public class PayrollsSavedEventArgs : EventArgs {
        private readonly List<Payroll> _payrolls;

        public PayrollsSavedEventArgs(List<Payroll> payrolls) => _payrolls = payrolls;
        public List<Payroll> Payrolls => _payrolls;
    }

    public static class FileManager {
        internal static IEnumerable<TimesheetConfiguration> LoadTimesheetConfigurationsForPayroll(RemoteEntryPayrollController controller, string pid, string directory) {
            return controller.LoadTimesheetConfigurationsFromFile(TimesheetConfigFileName(pid, directory));
        }

        internal static RPESysSettings LoadUserAccount(RemoteEntryPayrollController controller,string userName, string directory, string passPhrase) {
            return controller.LoadRPESysSettingsFromDirectory(directory, userName, passPhrase);
        }

        internal static int LoadUserAccounts(RemoteEntryPayrollController controller, string directory) {
            return controller.LoadUserAccounts(directory);
        }

        internal static int LoadUserAccounts(RemoteEntryPayrollController controller, string directory, string filter) {
            return controller.LoadUserAccounts(directory, filter);
        }

        internal static Payroll LoadPayrollFromFile(RemoteEntryPayrollController controller, string fileName, string passphrase) {
            return controller.LoadPayrollFromFile(fileName,passphrase);
        }

        internal static bool SaveSystemSettings(RemoteEntryPayrollController controller, Configuration config, string directory) {
            return controller.SaveRPESettingsToDirectory(config, directory, false);
        }

        internal static bool SaveTimesheetConfigurationsForPayroll(RemoteEntryPayrollController controller, List<TimesheetConfiguration> timesheetConfigs, string pid, string directory) {
            return controller.SaveTimesheetConfigurationsToFile(timesheetConfigs, TimesheetConfigFileName(pid, directory));
        }

        internal static bool SaveUserAccount(RemoteEntryPayrollController controller, RPESysSettings settings, string userName, string directory, string passphrase) {
            //save each payroll period as a separate json file
            if (settings.Payrolls != null) {
                // Periods are written to their own files before the account file, one per PID and
                // PPID pair. A payroll or period list that is null is skipped rather than treated
                // as an error.
                foreach (var p in settings.Payrolls) {
                    if (p.Periods != null) {
                        foreach(var pp in p.Periods) {
                            SaveUserPayrollPeriod(controller, pp, userName, pp.PPID, p.PID, directory, passphrase);
                        }
                    }
                }
            }

            //save payrolls outside of saving to single file
            //*** working copy here to keep from nulling out fields in the saved payrolls
            var settingsToSave = new RPESysSettings();
            // Clone so the save works on a separate object, per the existing note, leaving the
            // caller's settings and payrolls unchanged by whatever the settings save clears.
            settingsToSave = (RPESysSettings)settings.Clone();
            return controller.SaveRPESysSettingsToDirectory(settingsToSave, UserFileName(userName, directory), passphrase);
        }

        internal static bool SaveUserPayrollPeriod(RemoteEntryPayrollController controller, PayrollPeriod payrollPeriod, string userName, long ppid, string pid, string directory, string passphrase) {
            string suffix = string.Empty;
            //for next periods, we include the frequency on the fiel name, to avoid potential conflicts as the same period could be generated in latest pay periods and next pay periods (i.e. when a pay period for an employee spans across pay period)
            if (payrollPeriod.Status == PayrollStatus.NextPeriodEntryAvailable) {
                suffix = enums.DescriptionAttr(payrollPeriod.PayFrequency);
            }

            return controller.SavePayrollPeriodToFile(payrollPeriod, PeriodFileName(userName, ppid, pid, directory, suffix), passphrase);
        }

        internal static bool SaveUserPayroll(RemoteEntryPayrollController controller, Payroll payroll, string userName, string pid, string directory, string fileName, string passphrase) {
            // An explicit file name is joined to the directory with a backslash. Only an empty or
            // whitespace name falls back to the default "<user>_<pid>_export.json".
            string dir = directory + "\\" + fileName;
            if(string.IsNullOrWhiteSpace(fileName)) {
                dir = PayrollFileName(userName, pid, directory);
            }
            return controller.SavePayrollToFile(payroll, dir, passphrase);
        }

        private static string TimesheetConfigFileName(string pid, string directory) {
            // The first GetFileName argument is the pid here, so the layout file is
            // "<dir>\<pid>_TSConfigs.json". It is shared by every user of that payroll.
            return GetFileName(pid, directory, false, "_TSConfigs", "json");
        }

        private static string PeriodFileName(string userName, long ppid, string pid, string directory, string payFrequencySuffixForNextPeriodEntry) {
            //for next periods, we include the frequency on the fiel name, to avoid potential conflicts as the same period could be generated in latest pay periods and next pay periods (i.e. when a pay period for an employee spans across pay period)            
            return GetFileName(userName, directory, false, "_" + pid + "_" + ppid.ToString() + payFrequencySuffixForNextPeriodEntry , "json");
        }

        private static string PayrollFileName(string userName, string pid, string directory) {
            return GetFileName(userName, directory, false, "_"+pid+"_export", "json");
        }

        private static string UserFileName(string userName, string directory) {
            // Only the account file carries the "RPESys_" prefix, e.g. "<dir>\RPESys_bob.json".
            // That keeps it apart from the period and export files.
            return GetFileName(userName, directory, true, "");
        }

        /// <summary>
        /// A missing trailing backslash is added, so "C:\data" and "C:\data\" give the same path.
        /// The extension is appended after a dot with no checks.
        /// </summary>
        private static string GetFileName(string userName, string directory, bool includeSysPrefix, string extraText = "", string extension = "json") {
            string fileDir = directory;
            if (!fileDir.EndsWith(@"\"))
                fileDir += @"\";

            //remote entry systems files
            if (includeSysPrefix)
                fileDir += @"RPESys_";

            fileDir = fileDir + userName;
            if (0 < extraText.Length)
                fileDir += extraText;
            fileDir = fileDir + "." + extension;

            return fileDir;
        }

        /// <summary>
        /// Deletes the RPESys account file "RPESys_&lt;username&gt;.json" and the period and export
        /// files that start with "&lt;username&gt;_". Timesheet layout files named by pid are kept.
        /// </summary>
        internal static void ResetAccount(string fileDir, string username) {
            string[] files = Directory.GetFiles(fileDir, username + "_*.json")
                .Where(f => !Path.GetFileName(f).EndsWith("_TSConfigs.json", StringComparison.OrdinalIgnoreCase))
                .Concat(Directory.GetFiles(fileDir, "RPESys_" + username + ".json")).ToArray();
            if (files != null && files.Count() > 0) {
                for (var i = 0; i < files.Count(); i++) {
                    FileInfo fi = new FileInfo(files[i]);
                    fi.Delete();
                }
            }
        }

        /// <summary>
        /// The fileDir argument is not used. Each entry in files must already be a full or
        /// working-directory path.
        /// </summary>
        internal static void DeleteFiles(string fileDir, string[] files) {
            if (files != null && files.Count() > 0) {
                for (var i = 0; i < files.Count(); i++) {
                    FileInfo fi = new FileInfo(files[i]);
                    fi.Delete();
                }
            }
        }
    }   
}
