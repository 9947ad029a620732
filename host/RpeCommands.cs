/*
 * Runs remote payroll entry jobs against RemoteEntryPayrollController, each reading a JSON input
 * file. Jobs that talk to the server go through Open, which resolves the settings folder next to
 * the input, publishes the sign-in values as environment variables, wires progress and message
 * output and loads the settings; Pid then takes the payroll from the input or finds it by name on
 * the server. Workflow calls take null as their first argument and report through WorkflowResult,
 * which each job reads and prints, often beside what the server's APIs now return. The file jobs
 * use a controller without settings on files in the temp folder, and exit code 2 marks a failed
 * step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RemoteEntryPayrollModule;
using RemoteEntryWebModels;

namespace Host
{
    /// <summary>
    /// Remote payroll entry jobs: the host application's calls on
    /// RemoteEntryPayrollController, against the replacement server (stubs/RemoteEntryServer) that
    /// the settings in the input's ConfigDir point at.
    /// </summary>
    internal static class RpeCommands
    {
        /// <summary>Whether the host cancelled the workflow at the input's CancelAt step.</summary>
        private static bool _cancelled;

        /// <summary>Job 1: send a payroll's timesheet (departments, groups, levels, employees, fields).</summary>
        public static int Send(string[] args)
        {
            JObject input;
            // Passing args lets an optional tax year and period after the input file override
            // those in the input.
            var c = Open(Program.Arg(args, 0), out input, args);
            // Null means the settings did not load; Open has already printed why.
            if (c == null) return 2;
            // Departments, account groups, analysis levels and employees are queued on the
            // controller first, a missing list counting as empty; SendTimesheet then sends them
            // together.
            foreach (var d in Items<Department>(input, "Departments")) c.SendTimesheetAddDepartment(d);
            foreach (var a in Items<AccountGroup>(input, "AccountGroups")) c.SendTimesheetAddAccountGroup(a);
            foreach (var l in Items<AnalysisLevel>(input, "AnalysisLevels")) c.SendTimesheetAddAnalysisLevel(l);
            foreach (var e in Items<Employee>(input, "Employees")) c.SendTimesheetAddEmployee(e);
            // TimesheetConfiguration is required; its fields are queued as payroll fields and the
            // whole configuration is also passed to SendTimesheet.
            var tsConfig = input["TimesheetConfiguration"].ToObject<TimesheetConfiguration>();
            foreach (var f in tsConfig.TimesheetFields) c.SendTimesheetAddPayrollField(f);
            // Every value cast directly from the input (Period, TaxYear, CompanyRefNo, the dates
            // and flags) must be present, or the cast throws.
            c.SendTimesheet(null, Pid(c, input), (string)input["Frequency"], (int)input["Period"], (int)input["TaxYear"], (string)input["ProductCode"],
                (string)input["LicenceKey"], (int)input["CompanyRefNo"], (string)input["Name"], (string)input["PayeRef"], (DateTime)input["PayrollDate"],
                (bool)input["MultipleAccountGroupsEnabled"], tsConfig, (DateTime)input["TimesheetReminderDate"], (DateTime)input["TimesheetDueDate"], (bool)input["UseAnalysislevels"]);
            // The workflow result holds the sent payroll; a payroll without periods is treated as
            // not sent.
            var payroll = c.WorkflowResult?.Payroll;
            if (payroll?.Periods == null)
                return Fail("timesheet not sent");
            var pid = payroll.PID;
            // Only the first period's PPID is shown; _cancelled tells whether Open's progress
            // handler reached the CancelAt step.
            Console.WriteLine("{0}: PID {1}, PPID {2}", _cancelled ? "cancelled" : "sent", pid, payroll.Periods[0].PPID);
            Console.WriteLine("server holds:");
            // Result blocks on each API call in turn; each list is cut down to a few columns and
            // printed as JSON to show what the server stored.
            Print("payroll", c.PayrollAPI.GetPayrollsAsync().Result.Where(p => p.PID == pid).Select(p => new { p.PID, p.Name, p.CompanyRefNo, p.PAYERef }));
            Print("periods", c.PayrollPeriodAPI.GetPayrollPeriodsAsync(pid).Result.Select(p => new { p.PPID, p.TaxYear, p.PeriodNo, p.PayFrequency, p.Status }));
            Print("departments", c.PayrollAPI.GetDepartmentsAsync(pid).Result.Select(d => new { d.PDID, d.ProductID, d.Name }));
            Print("account groups", c.PayrollAPI.GetAccountGroupsAsync(pid).Result.Select(a => new { a.AGID, a.ProductID, a.Name }));
            Print("analysis levels", c.PayrollAPI.GetAnalysisLevelsAndEntriesAsync(pid).Result.Select(l => new { l.ALID, l.Description, Entries = l.AnalysisLevelEntries?.Select(e => e.Description) }));
            Print("employees", c.EmployeesAPI.GetAllEmployeesAsync(pid, "").Result.Select(e => new { e.EID, e.ProductEID, e.Code, e.Surname, e.Forename, e.Dept }));
            // The timesheet configuration may be null, and the conditional access then prints null
            // instead of throwing.
            Print("timesheet", c.PayrollAPI.GetTimesheetConfigAsync(pid, (string)input["Frequency"]).Result?.TimesheetFields.Select(f => new { f.PFID, f.ColumnAlias, f.Type }));
            return 0;
        }

        /// <summary>
        /// Job 2: the remote user's entries are made on the server (through the module's own
        /// period-data API) and the period submitted; then the host gets the timesheet back.
        /// </summary>
        public static int Get(string[] args)
        {
            JObject input;
            // Without args this job always uses the tax year and period from the input.
            var c = Open(Program.Arg(args, 0), out input);
            if (c == null) return 2;
            var pid = Pid(c, input);
            var frequency = (string)input["Frequency"];
            // The server period with the input's number and tax year; null when the server has
            // none, which skips the entry step.
            var period = c.PayrollPeriodAPI.GetPayrollPeriodsAsync(pid).Result?.FirstOrDefault(p => p.PeriodNo == (int)input["Period"] && p.TaxYear == (int)input["TaxYear"]);
            if (input["Entries"] != null && period != null)
            {
                // Entries name fields by column alias and employees by code; these lists turn them
                // into the PFID and EID the server takes.
                var fields = c.PayrollAPI.GetTimesheetConfigAsync(pid, frequency).Result.TimesheetFields;
                var employees = c.EmployeesAPI.GetAllEmployeesAsync(pid, frequency).Result;
                var data = new TimesheetPeriodData { Adjustments = new List<EmployeeAdjustment>() };
                foreach (var entry in input["Entries"])
                {
                    // First throws on an unknown alias or code: an entry {Field: Overtime,
                    // Employee: E01, Value: 2.5} needs a field aliased Overtime and an employee
                    // coded E01, and becomes one adjustment with their PFID and EID and value 2.5.
                    var field = fields.First(f => f.ColumnAlias == (string)entry["Field"]);
                    var employee = employees.First(e => e.Code == (string)entry["Employee"]);
                    data.Adjustments.Add(new EmployeeAdjustment { EID = employee.EID, PFID = field.PFID, Value = (decimal)entry["Value"] });
                }
                // The data is sent before the period is submitted, so the submitted period holds
                // these adjustments when the host fetches it.
                Console.WriteLine("entered on the server: {0}", c.PayrollPeriodDataAPI.SendTimesheetPeriodDataAsync(pid, period.PPID, data).Result);
                Console.WriteLine("submitted: {0}", c.PayrollPeriodAPI.SubmitPayrollPeriodAsync(pid, period.PPID, frequency).Result);
            }
            c.GetTimesheet(null, pid, frequency, (int)input["Period"], (int)input["TaxYear"]);
            var payroll = c.WorkflowResult?.Payroll;
            // Fails when no period came back or its employee list is null; an employee without
            // period data prints no entries.
            if (payroll?.Periods == null || payroll.Periods[0].Employees == null)
                return Fail("no timesheet got back");
            foreach (var e in payroll.Periods[0].Employees)
                Console.WriteLine("{0} {1}: {2}", e.Code, e.Surname, string.Join(", ", Entries(e.PeriodData ?? new TimesheetPeriodData())));
            // The status is looked up again on the server by the returned PPID, showing the
            // period's state after the timesheet was fetched.
            Console.WriteLine("period status on the server: {0}", c.PayrollPeriodAPI.GetPayrollPeriodsAsync(pid).Result.First(p => p.PPID == payroll.Periods[0].PPID).Status);
            return 0;
        }

        /// <summary>Job 3: unlock the timesheet, so the period is active again.</summary>
        public static int Unlock(string[] args)
        {
            JObject input;
            var c = Open(Program.Arg(args, 0), out input, args);
            if (c == null) return 2;
            var pid = Pid(c, input);
            c.UnlockTimesheet(null, pid, (string)input["Frequency"], (int)input["Period"], (int)input["TaxYear"]);
            // The first period of the workflow's payroll stands for the unlocked one; none means
            // the unlock failed.
            var period = c.WorkflowResult?.Payroll?.Periods?.FirstOrDefault();
            if (period == null)
                return Fail("timesheet not unlocked");
            Console.WriteLine("period status on the server: {0}", c.PayrollPeriodAPI.GetPayrollPeriodsAsync(pid).Result.First(p => p.PPID == period.PPID).Status);
            return 0;
        }

        /// <summary>Job 4: provision a remote user for frequencies, reset the password, unprovision.</summary>
        public static int Users(string[] args)
        {
            JObject input;
            var c = Open(Program.Arg(args, 0), out input);
            if (c == null) return 2;
            var pid = Pid(c, input);
            var email = (string)input["EmailAddress"];
            var provisioned = c.ProvisionUser(null, pid, (string)input["ProductCode"], (string)input["LicenceKey"], (int)input["CompanyRefNo"], (string)input["Name"],
                (string)input["PayeRef"], email, (string)input["PayFrequencies"], false, false).Result;
            Console.WriteLine("provisioned: {0} (PID {1})", provisioned, c.WorkflowResult?.Payroll?.PID);
            // A PID returned by provisioning replaces the input's, so the user lists and the
            // unprovision use the payroll the server reports.
            pid = c.WorkflowResult?.Payroll?.PID ?? pid;
            PrintUsers(c, pid);
            Console.WriteLine("password reset: {0}", c.ResetUserPassword(null, email).Result);
            // PayFrequenciesKept defaults to an empty string when absent.
            Console.WriteLine("unprovisioned: {0}", c.UnProvisionUser(null, pid, email, (string)input["PayFrequenciesKept"] ?? "").Result);
            PrintUsers(c, pid);
            return 0;
        }

        /// <summary>Job 5: HR integration: company list, send a payroll, get it, send calendars, unlock the period.</summary>
        public static int HR(string[] args)
        {
            JObject input;
            var c = Open(Program.Arg(args, 0), out input);
            if (c == null) return 2;
            // HR settings are loaded from the same resolved ConfigDir, on top of the remote entry
            // settings Open loaded.
            if (!c.LoadHRIntegrationSettingsFromDirectory((string)input["ConfigDir"], false))
                return Fail("HR settings not loaded");
            string user = (string)input["HRUser"], password = (string)input["HRPassword"], company = (string)input["HRCompanyID"], frequency = (string)input["Frequency"];
            DateTime from = (DateTime)input["DateFrom"], to = (DateTime)input["DateTo"];
            var companies = c.GetCompanyListFromHR(user, password);
            Console.WriteLine("companies: {0} {1}", companies.APIResponseState, string.Join(", ", companies.HRCompanyList?.HRCompanies?.Select(x => x.ID + " " + x.Name) ?? new string[0]));
            // With an HRConfig in the input the configured send is used, otherwise the plain one;
            // both send the input's Payroll.
            if (input["HRConfig"] == null)
                c.SendPayrollToHRIntegration(input["Payroll"].ToObject<Payroll>(), null, null, user, password, company, frequency, (string)input["CompanyName"], from, to, null);
            else
                c.SendPayrollToHRIntegrationWithConfig(input["Payroll"].ToObject<Payroll>(), null, null, user, password, company, frequency, (string)input["CompanyName"], from, to, null,
                    input["HRConfig"].ToObject<HRConfig>());
            PrintHR("send payroll", c);
            // Fetched with SaveFeed as the request type; the payroll in the returned data is then
            // printed employee by employee.
            c.GetPayrollFromHRIntegration(null, user, password, company, frequency, from, to, HRRequestType.SaveFeed, (string)input["CompanyName"]);
            PrintHR("get payroll", c);
            var hrPayroll = c.WorkflowResult?.HRServiceReturnedData?.HRPayroll;
            if (hrPayroll != null)
            {
                // Employees of all periods are flattened; a null period or employee list counts as
                // empty.
                Console.WriteLine("got: {0}, employees {1}", hrPayroll.Name, string.Join(", ", hrPayroll.Periods?.SelectMany(p => p.Employees ?? new List<HREmployee>()).Select(e => e.Code) ?? new string[0]));
                foreach (var e in hrPayroll.Periods?.SelectMany(p => p.Employees ?? new List<HREmployee>()) ?? new HREmployee[0])
                    Console.WriteLine("  {0}: {1}", e.Code, Details(e.NINO, e.Dept, e.EmploymentDetails?.TaxCode, e.EmploymentDetails?.StudentLoanPlanType, e.BankDetails?.SortCode, e.BankDetails?.AccountNo));
            }
            // Calendars are queued first and sent together by SendCalendarToHRIntegration; with
            // none in the input nothing is queued before the send.
            foreach (var calendar in input["Calendars"] ?? new JArray())
                c.SendHRCalendarsAddCalendar(calendar.ToObject<HRPayrollCalendar>());
            c.SendCalendarToHRIntegration(null, null, user, password, company, (string)input["CompanyName"], null);
            PrintHR("send calendars", c);
            // Each step's outcome is printed right after it, and a failing step does not stop the
            // later ones.
            c.UnlockHRPeriod(null, user, password, company, frequency, from, to, (string)input["CompanyName"]);
            PrintHR("unlock period", c);
            return 0;
        }

        /// <summary>Job 6: the VB6 file helpers: save a payroll file, count its new and leaver employees.</summary>
        public static int Files(string[] args)
        {
            // Files, Read and HRFiles skip Open: no settings are loaded and only the module's
            // messages are printed.
            var path = Program.Arg(args, 0);
            var input = JObject.Parse(File.ReadAllText(path));
            var c = new RemoteEntryPayrollController();
            c.MessageEvent += PrintMessage;
            // FileName is relative to the temp folder; the same path and passphrase are used to
            // save and then to count.
            var file = Path.Combine(Path.GetTempPath(), (string)input["FileName"]);
            var passphrase = (string)input["Passphrase"];
            Console.WriteLine("saved: {0} {1}", c.SavePayrollToFile(input["Payroll"].ToObject<Payroll>(), file, passphrase), file);
            Console.WriteLine("new employees: {0}", c.GetNewEmployeeCountFromFile(file, passphrase));
            Console.WriteLine("leavers: {0}", c.GetLeaverEmployeeCountFromFile(file, passphrase));
            return 0;
        }

        /// <summary>
        /// Job 7: the payroll reads back the files the remote side returns: an export or amend
        /// file (a payroll) or the application's period file (Period true); every entry of each
        /// employee is printed under its kind. A "*" in a file name takes the first file it matches.
        /// </summary>
        public static int Read(string[] args)
        {
            var input = JObject.Parse(File.ReadAllText(Program.Arg(args, 0)));
            var c = new RemoteEntryPayrollController();
            c.MessageEvent += PrintMessage;
            foreach (var entry in input["Files"])
            {
                var file = Path.Combine(Path.GetTempPath(), (string)entry["File"]);
                // A wildcard in the file name is matched in its folder, taking the first path
                // GetFiles returns; with no match or no such folder the path is kept unchanged.
                if (file.Contains("*") && Directory.Exists(Path.GetDirectoryName(file)))
                    file = Directory.GetFiles(Path.GetDirectoryName(file), Path.GetFileName(file)).FirstOrDefault() ?? file;
                // A missing Period flag reads as null and so selects the payroll branch.
                if ((bool?)entry["Period"] == true)
                {
                    var period = c.LoadPayrollPeriodFromFile(file, (string)entry["Passphrase"]);
                    // A single period is wrapped in an array so both branches print through
                    // PrintReadBack, which treats null as nothing read.
                    PrintReadBack(file, "period", period == null ? null : new[] { period });
                }
                else
                    PrintReadBack(file, "payroll", c.LoadPayrollFromFile(file, (string)entry["Passphrase"])?.Periods);
            }
            return 0;
        }

        /// <summary>
        /// Job 8: the HR file helpers: an HR payroll saved to a file (through a section
        /// configuration if the input has one), read back as a payroll, its employees not yet
        /// linked to the payroll counted, absences in a period looked for, then the fields the
        /// field configuration keeps from payroll stripped by HRFieldStripper.
        /// </summary>
        public static int HRFiles(string[] args)
        {
            var input = JObject.Parse(File.ReadAllText(Program.Arg(args, 0)));
            var c = new RemoteEntryPayrollController();
            c.MessageEvent += PrintMessage;
            var file = Path.Combine(Path.GetTempPath(), (string)input["FileName"]);
            var passphrase = (string)input["Passphrase"];
            // Saving needs HRPayroll; with HRConfig also present the configured save is used and
            // Direction must be given. Without HRPayroll, a file already at the path is read.
            if (input["HRPayroll"] != null && input["HRConfig"] != null)
                Console.WriteLine("saved with the configuration ({0}): {1} {2}", input["Direction"], c.SaveHRPayrollToFileWithConfig(input["HRConfig"].ToObject<HRConfig>(),
                    input["Direction"].ToObject<RemoteEntryWebModels.HRConfiguration.HRConfigDirection>(), input["HRPayroll"].ToObject<HRPayroll>(), file, passphrase), file);
            else if (input["HRPayroll"] != null)
                Console.WriteLine("saved: {0} {1}", c.SaveHRPayrollToFile(input["HRPayroll"].ToObject<HRPayroll>(), file, passphrase), file);
            var payroll = c.LoadHRPayrollFromFileAsPayroll(file, passphrase);
            if (payroll == null)
                return Fail("nothing read from " + file);
            // Materialised once, so the print after stripping shows the same employee objects that
            // RemoveFieldsIfNeeded changed.
            var employees = payroll.Periods?.SelectMany(p => p.Employees ?? new List<Employee>()).ToList() ?? new List<Employee>();
            Action<string> print = title =>
            {
                Console.WriteLine(title);
                foreach (var e in employees)
                    Console.WriteLine("  {0}{1}: {2}", e.Code, e.IsNewEmployee ? " (new)" : "", Details(e.NINO, e.Dept, e.EmploymentDetails?.TaxCode, e.EmploymentDetails?.StudentLoanPlanType, e.BankDetails?.SortCode, e.BankDetails?.AccountNo));
            };
            print("read as a payroll:");
            Console.WriteLine("employees not linked to payroll: {0}", c.GetUnlinkedHREmployeeCountFromPayroll(payroll));
            // The absence check reads the file again between AbsenceFrom and AbsenceTo, both of
            // which are required.
            Console.WriteLine("absence from {0:yyyy-MM-dd} to {1:yyyy-MM-dd}: {2}", (DateTime)input["AbsenceFrom"], (DateTime)input["AbsenceTo"],
                c.WarnOnAbsenseInPeriod(file, passphrase, (DateTime)input["AbsenceFrom"], (DateTime)input["AbsenceTo"]));
            // Without field configurations the job ends after the absence check.
            if (input["HRFieldConfigs"] == null)
                return 0;
            var stripper = new HRFieldStripper(input["HRFieldConfigs"].ToObject<HRFieldConfigs>());
            foreach (var e in employees)
                stripper.RemoveFieldsIfNeeded(e);
            print("after HRFieldStripper:");
            return 0;
        }

        /// <summary>Every employee entry of the periods read from a file, or the error if none were read.</summary>
        internal static void PrintReadBack(string file, string kind, IEnumerable<PayrollPeriod> periods)
        {
            // A null sequence is reported as an error line rather than thrown.
            if (periods == null)
            {
                Console.WriteLine("Error: no {0} read from {1}", kind, file);
                return;
            }
            Console.WriteLine("{0} {1}:", kind, file);
            foreach (var period in periods)
            {
                Console.WriteLine("  period {0}/{1} {2} {3}", period.TaxYear, period.PeriodNo, period.PayFrequency, period.Status);
                foreach (var e in period.Employees ?? new List<Employee>())
                    Console.WriteLine("    {0} {1}: {2}", e.Code, e.Surname, string.Join(", ", Entries(e.PeriodData ?? new TimesheetPeriodData())));
            }
        }

        /// <summary>A message the module publishes: its severity, text and the first line of its detail.</summary>
        internal static void PrintMessage(RemoteEntryMessage m)
        {
            // Every severity is printed under an Error prefix; only the detail's first line is
            // kept, and Trim drops the carriage return a CRLF split leaves.
            Console.WriteLine("Error: {0} {1} {2}", m.Severity, m.Message, m.Detail?.Split('\n')[0].Trim());
        }

        private static RemoteEntryPayrollController Open(string path, out JObject input, string[] args = null)
        {
            input = JObject.Parse(File.ReadAllText(path));
            // An optional "taxYear period" after the input file picks another period of the same payroll.
            if (args != null && args.Length > 2)
            {
                // args[0] is the input file, so the override needs both args[1] and args[2];
                // int.Parse throws on a non-number, outside the usage handling.
                input["TaxYear"] = int.Parse(args[1]);
                input["Period"] = int.Parse(args[2]);
            }
            // ConfigDir is taken relative to the input file's folder: an input in jobs with
            // ConfigDir config resolves to jobs\config, while an absolute ConfigDir stays as it
            // is. The resolved path is written back so later steps reuse it.
            input["ConfigDir"] = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), (string)input["ConfigDir"]);
            // The sign-in values are passed through process environment variables; a missing value
            // removes the variable.
            Environment.SetEnvironmentVariable("SignInUser", (string)input["SignInUser"]);
            Environment.SetEnvironmentVariable("SignInKey", (string)input["SignInKey"]);
            var c = new RemoteEntryPayrollController();
            var cancelAt = (string)input["CancelAt"];
            c.ProgressChangedEvent += m =>
            {
                // Progress messages without text are ignored.
                if (string.IsNullOrEmpty(m.Message))
                    return;
                Console.WriteLine("progress: " + m.Message);
                // The user cancels while this step runs: the workflow stops before its next step.
                if (m.Message == cancelAt)
                {
                    Console.WriteLine("CancelCurrentWorkflow");
                    c.CancelCurrentWorkflow();
                    // Recorded for Send to report; the flag is static and nothing here resets it.
                    _cancelled = true;
                }
            };
            c.MessageEvent += PrintMessage;
            // TestMode is switched off before the settings load.
            c.TestMode = false;
            // A false return prints the folder and yields null, which callers turn into exit code
            // 2.
            if (!c.LoadRPESettingsFromDirectory((string)input["ConfigDir"], false, false))
            {
                Console.WriteLine("Error: settings not loaded from " + input["ConfigDir"]);
                return null;
            }
            return c;
        }

        /// <summary>The input's PID, else the PID of the signed-in user's payroll of the input's name.</summary>
        private static string Pid(RemoteEntryPayrollController c, JObject input)
        {
            var pid = (string)input["PID"];
            // An empty or missing PID triggers the lookup: the first payroll whose Name equals the
            // input's Name; with no match the result is an empty string, not null.
            if (string.IsNullOrEmpty(pid))
                pid = c.PayrollAPI.GetPayrollsAsync().Result?.FirstOrDefault(p => p.Name == (string)input["Name"])?.PID ?? "";
            return pid;
        }

        /// <summary>Every entry of an employee's period data, under its kind and field.</summary>
        internal static IEnumerable<string> Entries(TimesheetPeriodData d)
        {
            // A field's column alias is preferred; without a field object the raw PFID is printed,
            // e.g. PFID 7 and value 2.5 give "adjustment 7 = 2.5".
            Func<TimesheetField, object, string> field = (f, pfid) => f?.ColumnAlias ?? pfid?.ToString();
            // A null date prints as empty text.
            Func<DateTime?, string> date = v => v?.ToString("yyyy-MM-dd");
            // Kinds come in a fixed order (adjustments, hours, salaries, holidays, sickness,
            // statutory payments); missing lists are empty, salaries show the annual figure when
            // set, else the period one, and the sequence is lazy.
            return (d.Adjustments ?? new List<EmployeeAdjustment>()).Select(a => "adjustment " + field(a.Field, a.PFID) + " = " + a.Value)
                .Concat((d.Hours ?? new List<EmployeeHour>()).Select(h => "hours " + field(h.Field, h.PFID) + " = " + h.Hours + (h.PayRate == null ? "" : " at " + h.PayRate)))
                .Concat((d.Salaries ?? new List<EmployeeSalary>()).Select(s => "salary " + field(s.Field, s.PFID) + " = " + (s.AnnualSalary != null ? s.AnnualSalary + " a year" : s.PeriodSalary + " a period")))
                .Concat((d.Holidays ?? new List<EmployeeHoliday>()).Select(h => "holiday " + field(h.Field, h.PFID) + " " + date(h.StartDate) + " to " + date(h.EndDate)
                    + (h.HolidayNumberOfDaysOrHours == null ? "" : ", " + h.HolidayNumberOfDaysOrHours + " days or hours") + (h.TaxYear == null ? "" : ", paid in " + h.TaxYear + "/" + h.TaxPeriod)))
                .Concat((d.Sickness ?? new List<EmployeeSickness>()).Select(s => "sickness " + field(s.Field, s.PFID) + " " + date(s.StartDate) + " to " + date(s.EndDate)))
                .Concat((d.StatPayments ?? new List<EmployeeStatPayment>()).Select(p => "statutory payment " + field(p.Field, p.PFID) + " (" + p.Type + ") = " + p.Value));
        }

        private static IEnumerable<T> Items<T>(JObject input, string name)
        {
            // A missing list yields nothing; each element is deserialised as it is enumerated.
            return (input[name] ?? new JArray()).Select(t => t.ToObject<T>());
        }

        private static void PrintUsers(RemoteEntryPayrollController c, string pid)
        {
            // Prints null when the server returns no user list.
            Print("payroll users", c.PayrollAPI.GetPayrollUsersAsync(pid).Result?.Select(u => new { u.EmailAddress, Roles = u.Roles, u.PayrollAccess?.PayFrequencies }));
        }

        /// <summary>NINO, department, tax code, student loan plan, sort code and account; "-" where empty.</summary>
        private static string Details(string nino, string dept, string taxCode, int? studentLoanPlan, string sortCode, string accountNo)
        {
            // Null and empty values, including a null plan number, become a dash.
            Func<object, string> orDash = x => string.IsNullOrEmpty(x?.ToString()) ? "-" : x.ToString();
            return string.Format("NINO {0}, dept {1}, tax code {2}, student loan plan {3}, sort code {4}, account {5}", orDash(nino), orDash(dept), orDash(taxCode), orDash(studentLoanPlan), orDash(sortCode), orDash(accountNo));
        }

        private static void PrintHR(string step, RemoteEntryPayrollController c)
        {
            // Reads the HR data the controller holds after the last workflow; any missing part
            // prints as empty.
            var returned = c.WorkflowResult?.HRServiceReturnedData;
            Console.WriteLine("{0}: {1} {2} {3}", step, returned?.APIResponseState, returned?.APIResponseStateDescription, returned?.APIResponseErrorMessage);
        }

        private static void Print(string name, object value)
        {
            // Values are shown as JSON; null prints as null.
            Console.WriteLine("  {0}: {1}", name, JsonConvert.SerializeObject(value));
        }

        private static int Fail(string what)
        {
            // Failures print an Error prefix and share exit code 2.
            Console.WriteLine("Error: " + what);
            return 2;
        }
    }
}
