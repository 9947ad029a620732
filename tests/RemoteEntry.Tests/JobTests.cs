/*
 * Runs each controller job end to end against the shared server fixture and, for the file jobs,
 * against temporary files. Most tests first call Send, which queues departments, an account group,
 * an analysis level and three employees on a fresh controller and then sends a weekly timesheet.
 * They then read the outcome back through the controller's API clients, through WorkflowResult, or
 * straight from the fixture's in-memory collections and mails. The HR tests must load the HR
 * settings from the fixture's config directory before any HR call. Each sending test uses its own
 * payroll name and reads only the collections under the PID its send returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using RemoteEntryPayrollModule;
using RemoteEntryWebModels;
using Xunit;

namespace RemoteEntry.Tests
{
    /// <summary>One test per job, through the controller as the host calls it, against the replacement server.</summary>
    [Collection("server")]
    public class JobTests
    {
        /// <summary>
        /// Shared through the "server" collection, so every test in the class talks to the same
        /// server and config directory; xUnit builds a new JobTests instance per test around it.
        /// </summary>
        private readonly ServerFixture _f;

        public JobTests(ServerFixture f)
        {
            _f = f;
        }

        /// <summary>
        /// Weekly layout with one hours field and one adjustment field, ProductIDs 1 and 2. Tests
        /// look up the "Bonus" alias on the server and expect exactly two stored fields, so both
        /// entries matter.
        /// </summary>
        private static TimesheetConfiguration TsConfig()
        {
            return new TimesheetConfiguration
            {
                PayFrequency = PayFrequency.Weekly,
                TimesheetFields = new List<TimesheetField>
                {
                    new TimesheetField { ColumnAlias = "Basic Hours", Type = ElementType.Hours, ProductID = 1 },
                    new TimesheetField { ColumnAlias = "Bonus", Type = ElementType.Adjustment, ProductID = 2 }
                }
            };
        }

        /// <summary>
        /// The Add calls go onto the controller before SendTimesheet, and the first test asserts
        /// that SendTimesheet stores what they added. The loop gives ProductEIDs 101 to 103 and
        /// codes E1 to E3, so i = 2 yields ProductEID 102 and code E2. The returned PID is the key
        /// for every server path the caller builds.
        /// </summary>
        private string Send(RemoteEntryPayrollController c, string name, List<string> progress = null)
        {
            // Attached before any call so the progress messages of the whole workflow are
            // captured; the handler stays on this controller for the rest of the test.
            if (progress != null) c.ProgressChangedEvent += m => progress.Add(m.Message);
            c.SendTimesheetAddDepartment(new Department(0, 1, "Sales"));
            c.SendTimesheetAddDepartment(new Department(0, 2, "Works"));
            c.SendTimesheetAddAccountGroup(new AccountGroup { ProductID = 1, Name = "Main" });
            c.SendTimesheetAddAnalysisLevel(new AnalysisLevel { ProductID = 1, LevelNo = 1, Description = "Site", AnalysisLevelEntries = new List<AnalysisLevelEntry> { new AnalysisLevelEntry { ProductID = 1, Description = "North" } } });
            for (int i = 1; i <= 3; i++)
                c.SendTimesheetAddEmployee(new Employee { ProductEID = 100 + i, Code = "E" + i, Surname = "S" + i, PaymentFrequency = PayFrequency.Weekly });
            // The payroll name is the only argument that differs between callers; "W", period 1
            // and tax year 2026 are what later GetTimesheet and UnlockTimesheet calls repeat to
            // address the same period.
            c.SendTimesheet(null, "", "W", 1, 2026, "RALVERO", "LK-1", 7, name, "123/A", new DateTime(2026, 4, 10), true, TsConfig(), DateTime.MinValue, DateTime.MinValue, true);
            // Read straight after SendTimesheet returns; every caller relies on Payroll having
            // been set by then, including the one that cancels the workflow part way through.
            return c.WorkflowResult.Payroll.PID;
        }

        [Fact]
        public void SendTimesheet_StoresPayrollPeriodAndData()
        {
            var c = _f.Controller();
            var progress = new List<string>();
            var pid = Send(c, "Send Ltd", progress);

            // Contains on a list compares whole strings, so a progress message must equal this
            // text exactly; a message with trailing dots would not match.
            Assert.Contains("Creating Payroll", progress);
            Assert.Single(_f.Server.Collection("payrolls/" + pid + "/periods"));
            // Names are sorted before comparing, so the order in which the server stored the two
            // departments does not matter.
            Assert.Equal(new[] { "Sales", "Works" }, _f.Server.Collection("payrolls/" + pid + "/departments").Select(d => (string)d["Name"]).OrderBy(n => n));
            Assert.Equal(3, _f.Server.Collection("payrolls/" + pid + "/employees").Count);
            Assert.Equal(2, _f.Server.Collection("payrolls/" + pid + "/fields").Count);
            // The single stored timesheet document carries the layout's two fields in its
            // TimesheetFields array.
            Assert.Equal(2, ((JArray)_f.Server.Collection("payrolls/" + pid + "/timesheets").Single()["TimesheetFields"]).Count);
        }

        [Fact]
        public void GetTimesheet_ReturnsTheEnteredValues()
        {
            var c = _f.Controller();
            var pid = Send(c, "Get Ltd");
            var period = c.PayrollPeriodAPI.GetPayrollPeriodsAsync(pid).Result.Single();
            // PFID and EID are assigned by the server, so they are looked up by alias and code
            // rather than taken from the ProductIDs that Send used.
            var bonus = c.PayrollAPI.GetTimesheetConfigAsync(pid, "W").Result.TimesheetFields.Single(f => f.ColumnAlias == "Bonus");
            var e2 = c.EmployeesAPI.GetAllEmployeesAsync(pid, "W").Result.Single(e => e.Code == "E2");
            var data = new TimesheetPeriodData { Adjustments = new List<EmployeeAdjustment> { new EmployeeAdjustment { EID = e2.EID, PFID = bonus.PFID, Value = 42.5m } } };
            Assert.True(c.PayrollPeriodDataAPI.SendTimesheetPeriodDataAsync(pid, period.PPID, data).Result);
            // The data is posted and the period submitted before GetTimesheet; the test then
            // expects the period to have moved on to Closed.
            Assert.True(c.PayrollPeriodAPI.SubmitPayrollPeriodAsync(pid, period.PPID, "W").Result);

            c.GetTimesheet(null, pid, "W", 1, 2026);

            // The send created one period, so Periods[0] is that period; the adjustment comes back
            // with its field resolved, which is why the alias can be checked.
            var got = c.WorkflowResult.Payroll.Periods[0].Employees.Single(e => e.Code == "E2").PeriodData.Adjustments.Single();
            Assert.Equal(42.5m, got.Value);
            Assert.Equal("Bonus", got.Field.ColumnAlias);
            Assert.Equal(PayrollStatus.Closed, c.PayrollPeriodAPI.GetPayrollPeriodsAsync(pid).Result.Single().Status);
        }

        [Fact]
        public void ExpandEmployeeSplits_AnalysisOfALevelNoLongerHeld_StillExpandsTheSplit()
        {
            var c = _f.Controller();
            var pid = Send(c, "Splits Ltd");
            var ppid = c.PayrollPeriodAPI.GetPayrollPeriodsAsync(pid).Result.Single().PPID;
            var employee = c.EmployeesAPI.GetAllEmployeesAsync(pid, "W").Result.First();
            // Split analyses are stored one level below their split, under the split's ESID, so
            // ESID 1 becomes the "/1/" segment of the next path.
            var splits = "payrolls/" + pid + "/periods/" + ppid + "/employees/" + employee.EID + "/costsplits";
            _f.Server.Collection(splits).Add(new JObject { ["ESID"] = 1, ["SplitNo"] = 1 });
            // ALID 999 belongs to no analysis level this test sent (Send creates only level 1),
            // yet the expanded split must still carry it.
            _f.Server.Collection(splits + "/1/analysislevelentries").Add(new JObject { ["ALID"] = 999, ["AEID"] = 5 });

            // This call takes the period ID as a string, unlike the other period calls.
            var expanded = c.EmployeesAPI.ExpandEmployeeSplits(pid, ppid.ToString(), new List<Employee> { employee }).Result;

            Assert.Equal(999, expanded.Single().EmployeeSplits.Single().EmployeeSplitAnalyses.Single().ALID);
        }

        [Fact]
        public void StatutoryDetails_NewRecordInPlaceOfTheServersOne_IsPosted()
        {
            var c = _f.Controller();
            var pid = Send(c, "Statutory Ltd");
            var ppid = c.PayrollPeriodAPI.GetPayrollPeriodsAsync(pid).Result.Single().PPID;
            var employee = c.EmployeesAPI.GetAllEmployeesAsync(pid, "W").Result.First();
            var smp = _f.Server.Collection("payrolls/" + pid + "/periods/" + ppid + "/employees/" + employee.EID + "/smp");
            // The server already holds a maternity record with ESMPID 900, while the employee's
            // new details carry no ESMPID.
            smp.Add(new JObject { ["ESMPID"] = 900, ["EID"] = employee.EID });
            employee.StatutoryDetails = new EmployeeStatutoryDetails { MaternityDetails = new EmployeeStatutoryMaternityDetails { EID = employee.EID, BabyDueDate = new DateTime(2026, 6, 1) } };

            c.EmployeesAPI.ReplaceEmployeeStatutoryDetailsAsync(pid, ppid, new List<Employee> { employee }).Wait();

            // Single() proves the server record was replaced rather than added to: only one record
            // remains, and it holds the new due date.
            Assert.Equal(new DateTime(2026, 6, 1), (DateTime)smp.Single()["BabyDueDate"]);
        }

        [Fact]
        public void CreatePayroll_ServiceDownInThrowMode_StillEndsWithTheFailure()
        {
            var c = _f.Controller();
            // In throw mode the failure must still reach the events; the service URL points at a
            // port where no service answers.
            c.Configuration.ThrowExceptionsInsteadOfUsingEvents = true;
            c.Configuration.LiveServiceUrl = "http://127.0.0.1:1/";
            // A concurrent queue because the handlers may run on another thread; SpinUntil waits
            // up to 20000 ms, so the events may arrive after CreatePayroll has returned.
            var events = new System.Collections.Concurrent.ConcurrentQueue<string>();
            c.MessageEvent += m => events.Enqueue(m.Message);
            c.ProgressChangedEvent += m => events.Enqueue(m.Message);

            c.PayrollAPI.CreatePayroll("RALVERO", "LK-1", 7, "Down Ltd", "123/A", true, true);

            Assert.True(SpinWait.SpinUntil(() => events.Contains("Create Payroll Failed"), 20000));
            // Progress and message events share one queue, so this fixes their order across both
            // event kinds: start, error, failure.
            Assert.Equal(new[] { "Creating Payroll...", "An Error Ocurred", "Create Payroll Failed" }, events);
        }

        [Fact]
        public void UnlockTimesheet_MakesThePeriodActive()
        {
            var c = _f.Controller();
            var pid = Send(c, "Unlock Ltd");

            // Unlocking the just-sent period puts it back to Active.
            c.UnlockTimesheet(null, pid, "W", 1, 2026);

            Assert.Equal(PayrollStatus.Active, c.PayrollPeriodAPI.GetPayrollPeriodsAsync(pid).Result.Single().Status);
        }

        [Fact]
        public void UnlockTimesheet_UnknownPayroll_LeavesNoPayroll()
        {
            var c = _f.Controller();

            // An unknown PID raises nothing the test sees; the workflow simply ends with no
            // payroll set.
            c.UnlockTimesheet(null, "no-such-payroll", "W", 1, 2026);

            Assert.Null(c.WorkflowResult.Payroll);
        }

        [Fact]
        public void ProvisionResetUnprovision_ChangeUsersAccessAndMails()
        {
            var c = _f.Controller();
            var pid = Send(c, "Users Ltd");

            // "WM" grants both pay frequencies; the user record on the server must show the
            // address, the Remote role and exactly that access string.
            Assert.True(c.ProvisionUser(null, pid, "RALVERO", "LK-1", 7, "Users Ltd", "123/A", "remote@users.test", "WM", false, false).Result);
            var user = c.PayrollAPI.GetPayrollUsersAsync(pid).Result.Single();
            Assert.Equal("remote@users.test", user.EmailAddress);
            Assert.Contains("Remote", user.Roles);
            Assert.Equal("WM", user.PayrollAccess.PayFrequencies);
            Assert.True(c.ResetUserPassword(null, "remote@users.test").Result);
            // A reset for an address the server does not hold returns false rather than throwing.
            Assert.False(c.ResetUserPassword(null, "nobody@users.test").Result);
            Assert.False(c.PayrollAPI.AddUserPayrollAccessAsync("no-such-payroll", "remote@users.test", "W").Result);
            // Unprovisioning removes the user from the payroll's user list and sends no mail to
            // that address, as the final assertion shows.
            Assert.True(c.UnProvisionUser(null, pid, "remote@users.test", "").Result);

            Assert.Empty(c.PayrollAPI.GetPayrollUsersAsync(pid).Result);
            // Endpoints are lowercased before comparing, so their casing on the server does not
            // matter; the invite mail must come before the reset mail.
            Assert.Equal(new[] { "email/remote/invite", "users/resetpassword" },
                _f.Server.Mails.Where(m => (string)m["EmailAddress"] == "remote@users.test").Select(m => ((string)m["Endpoint"]).ToLowerInvariant()));
        }

        [Fact]
        public void HRIntegration_SendGetCalendarsUnlock()
        {
            var c = _f.Controller();
            // Every later HR call needs these settings loaded first; the call reports success as
            // true.
            Assert.True(c.LoadHRIntegrationSettingsFromDirectory(_f.ConfigDir, false));
            DateTime from = new DateTime(2026, 4, 6), to = new DateTime(2026, 4, 12);

            Assert.Equal("Acme Ltd", c.GetCompanyListFromHR("hr", "secret").HRCompanyList.HRCompanies.Single().Name);
            var payroll = new Payroll { Name = "HR Ltd", Periods = new List<PayrollPeriod> { new PayrollPeriod { Employees = new List<Employee> { new Employee { Code = "H1" } } } } };
            // Sends a payroll with one employee, H1; the SaveFeed read that follows must return
            // that same employee, so the data round-trips through the HR endpoints.
            c.SendPayrollToHRIntegration(payroll, null, null, "hr", "secret", "7", "W", "Acme Ltd", from, to, null);
            Assert.Equal(200, c.WorkflowResult.HRServiceReturnedData.APIResponseState);
            c.GetPayrollFromHRIntegration(null, "hr", "secret", "7", "W", from, to, HRRequestType.SaveFeed, "Acme Ltd");
            Assert.Equal("H1", c.WorkflowResult.HRServiceReturnedData.HRPayroll.Periods[0].Employees.Single().Code);
            var calendar = new HRPayrollCalendar { CompanyLkpID = 7, TaxYear = 2026 };
            calendar.AddPeriod(1, to, from, to);
            // The calendar is queued on the controller first and then sent by
            // SendCalendarToHRIntegration.
            c.SendHRCalendarsAddCalendar(calendar);
            c.SendCalendarToHRIntegration(null, null, "hr", "secret", "7", "Acme Ltd", null);
            Assert.Equal(200, c.WorkflowResult.HRServiceReturnedData.APIResponseState);
            c.UnlockHRPeriod(null, "hr", "secret", "7", "W", from, to, "Acme Ltd");
            Assert.Equal(200, c.WorkflowResult.HRServiceReturnedData.APIResponseState);
            // After the unlock the server holds no locked HR period.
            Assert.Empty(_f.Server.HRLocked);
        }

        [Fact]
        public void SendTimesheet_CancelledWhileReplacingDepartments_StopsBeforeTheEmployees()
        {
            var c = _f.Controller();
            // Cancelling from inside the progress handler at "Replacing Departments" lets the
            // departments finish but stops the workflow before any employee is stored.
            c.ProgressChangedEvent += m => { if (m.Message == "Replacing Departments") c.CancelCurrentWorkflow(); };

            var pid = Send(c, "Cancel Ltd");

            Assert.Equal(2, _f.Server.Collection("payrolls/" + pid + "/departments").Count);
            Assert.Empty(_f.Server.Collection("payrolls/" + pid + "/employees"));
        }

        [Fact]
        public void HRIntegration_SendWithConfig_LeavesOutTheSectionsItStrips()
        {
            var c = _f.Controller();
            c.LoadHRIntegrationSettingsFromDirectory(_f.ConfigDir, false);
            DateTime from = new DateTime(2026, 5, 4), to = new DateTime(2026, 5, 10);
            // Each employee has both a tax code and a sort code, so the result shows which
            // sections were dropped: H1 has ProductEID 101, while H2 has none.
            Func<int?, string, Employee> employee = (productEid, code) => new Employee { ProductEID = productEid, Code = code,
                EmploymentDetails = new EmployeeEmploymentDetails { TaxCode = "1257L" }, BankDetails = new EmployeeBankDetails { SortCode = "12-34-56" } };
            var payroll = new Payroll { Name = "HR Ltd", Periods = new List<PayrollPeriod> { new PayrollPeriod { Employees = new List<Employee> { employee(101, "H1"), employee(null, "H2") } } } };
            // Only bank details go from payroll to HR for an employee HR already holds; H2 is new to HR.
            var config = new HRConfig();
            config.SectionsFromHRtoPayroll.SetSection("Bank Details", true);

            c.SendPayrollToHRIntegrationWithConfig(payroll, null, null, "hr", "secret", "7", "W", "Acme Ltd", from, to, null, config);
            c.GetPayrollFromHRIntegration(null, "hr", "secret", "7", "W", from, to, HRRequestType.Preview, "Acme Ltd");

            // A missing EmploymentDetails prints as "-": H1 keeps only its sort code, while H2,
            // being new to HR, keeps both sections.
            Assert.Equal(new[] { "H1 - 12-34-56", "H2 1257L 12-34-56" },
                c.WorkflowResult.HRServiceReturnedData.HRPayroll.Periods[0].Employees.Select(e => e.Code + " " + (e.EmploymentDetails?.TaxCode ?? "-") + " " + e.BankDetails?.SortCode));
        }

        [Fact]
        public void HRFile_SavedWithConfig_ReadsBackAsPayroll_CountsUnlinkedAndFindsAbsences()
        {
            // A plain controller with no service configured; the file jobs here need none.
            var c = new RemoteEntryPayrollController();
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            // H1 has EID 1 and ProductEID 101; H2 has neither, plus one sickness absence used by
            // the absence checks below.
            var hr = JObject.Parse(@"{ Periods: [ { Employees: [
                { EID: 1, ProductEID: 101, Code: 'H1', EmploymentDetails: { TaxCode: '1257L' }, BankDetails: { SortCode: '12-34-56' } },
                { Code: 'H2', BankDetails: { SortCode: '65-43-21' }, PeriodData: { Sickness: [ { StartDate: '2026-04-01', EndDate: '2026-04-07' } ] } } ] } ] }").ToObject<HRPayroll>();
            var config = new HRConfig();
            config.SectionsFromHRtoPayroll.SetSection("Tax/NI Details", true);
            config.SectionsFromPayrolltoHR.SetSection("Tax/NI Details", true);

            // With Tax/NI enabled in both directions and HRToPayroll chosen, linked H1 keeps its
            // tax code but loses its bank details, while H2 keeps its sort code.
            Assert.True(c.SaveHRPayrollToFileWithConfig(config, RemoteEntryWebModels.HRConfiguration.HRConfigDirection.HRToPayroll, hr, file, "pass"));
            var payroll = c.LoadHRPayrollFromFileAsPayroll(file, "pass");

            Assert.Equal(new[] { "H1 1257L -", "H2 - 65-43-21" }, payroll.Periods[0].Employees.Select(e => e.Code + " " + (e.EmploymentDetails?.TaxCode ?? "-") + " " + (e.BankDetails?.SortCode ?? "-")));
            // Only H2 lacks a ProductEID, so the unlinked count is 1.
            Assert.Equal(1, c.GetUnlinkedHREmployeeCountFromPayroll(payroll));
            // The first window overlaps H2's sickness and warns; the second starts after the
            // sickness has ended and does not.
            Assert.True(c.WarnOnAbsenseInPeriod(file, "pass", new DateTime(2026, 4, 6), new DateTime(2026, 4, 12)));
            Assert.False(c.WarnOnAbsenseInPeriod(file, "pass", new DateTime(2026, 4, 8), new DateTime(2026, 4, 14)));
            File.Delete(file);
        }

        [Fact]
        public void TimesheetConfigurationFile_OneLayoutPerFrequency_LoadedByLetterAndDeleted()
        {
            var c = new RemoteEntryPayrollController();
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            // A file that does not exist yet gives an empty list rather than an error.
            Assert.Empty(c.LoadTimesheetConfigurationsFromFile(file));

            var weekly = TsConfig();
            Assert.True(c.SaveTimesheetConfigurationToFile_VB6(weekly, file));
            Assert.True(c.SaveTimesheetConfigurationToFile_VB6(new TimesheetConfiguration { PayFrequency = PayFrequency.Monthly }, file));
            weekly.TimesheetFields.RemoveAt(1);
            // A second weekly save replaces the first, so the file ends with one layout per
            // frequency rather than three entries.
            Assert.True(c.SaveTimesheetConfigurationToFile_VB6(weekly, file));

            Assert.Equal(new[] { "Monthly", "Weekly" }, c.LoadTimesheetConfigurationsFromFile(file).Select(t => t.PayFrequency.ToString()));
            // Looked up by the frequency's letter; only Basic Hours remains, because Bonus (index
            // 1) was removed before the last weekly save.
            Assert.Equal(new[] { "Basic Hours" }, c.LoadTimesheetConfigurationFromFile_VB6(file, "W").TimesheetFields.Select(f => f.ColumnAlias));
            c.DeleteTimesheetConfiguration(file, "W");
            Assert.Null(c.LoadTimesheetConfigurationFromFile_VB6(file, "W"));
            // Deleting the weekly layout leaves the monthly one in the file.
            Assert.NotNull(c.LoadTimesheetConfigurationFromFile_VB6(file, "M"));
            File.Delete(file);
        }

        [Fact]
        public void HRIntegration_WrongPassword_GivesNoCompanies()
        {
            var c = _f.Controller();
            c.LoadHRIntegrationSettingsFromDirectory(_f.ConfigDir, false);

            var result = c.GetCompanyListFromHR("hr", "wrong");

            Assert.Equal(401, result.APIResponseState);
            // Wrong HR credentials come back as a 401 result with this message, not as an
            // exception.
            Assert.Equal("Invalid HR user name or password.", result.APIResponseErrorMessage);
        }

        [Fact]
        public void HRIntegration_UnknownCompany_TellsTheUser()
        {
            var c = _f.Controller();
            c.LoadHRIntegrationSettingsFromDirectory(_f.ConfigDir, false);
            var messages = new List<string>();
            c.MessageEvent += m => messages.Add(m.Message);

            // Company ID 9 and its name are unknown to the fixture's HR data, so exactly one user
            // message is raised.
            c.GetPayrollFromHRIntegration(null, "hr", "secret", "9", "W", new DateTime(2026, 4, 6), new DateTime(2026, 4, 12), HRRequestType.Preview, "Gamma Ltd");

            Assert.Equal(new[] { "Company Gamma Ltd cannot be found on the HR system." }, messages);
        }

        [Fact]
        public void PayrollFile_CountsNewAndLeaverEmployees()
        {
            var c = new RemoteEntryPayrollController();
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            var payroll = new Payroll
            {
                Periods = new List<PayrollPeriod> { new PayrollPeriod { Employees = new List<Employee>
                {
                    new Employee { EmploymentDetails = new EmployeeEmploymentDetails { IsNewEmployee = true } },
                    new Employee { EmploymentDetails = new EmployeeEmploymentDetails { IsNewEmployee = false } }
                } } },
                DeletedEmployees = new List<Employee> { new Employee(), new Employee() }
            };

            Assert.True(c.SavePayrollToFile(payroll, file, "pass"));

            // One employee is marked new; the two DeletedEmployees count as leavers.
            Assert.Equal(1, c.GetNewEmployeeCountFromFile(file, "pass"));
            Assert.Equal(2, c.GetLeaverEmployeeCountFromFile(file, "pass"));
            // The payroll has a Periods list, yet that name never appears in the raw text of the
            // file saved with the pass phrase.
            Assert.DoesNotContain("Periods", File.ReadAllText(file));
            File.Delete(file);
        }
    }
}
