/*
 * Runs the repositories' own read queries and the controllers built on them against the in-memory
 * stores, and checks which rows each query picks. The stores are static and shared by every test,
 * so each test uses ids from its own range, such as 9101, 9201 or 9301, and never depends on the
 * stores being empty. Rows are put in place through DashboardTests.Add or the services' create
 * methods. The results are then read back through services from Container.Get or through newly
 * built controllers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Business.Utility;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.UI.Controller;
using DaltaRen.UI.DI;
using DaltaRen.UI.Invocation;
using Xunit;

namespace Bureau.Tests
{
    /// <summary>
    /// The repositories' own queries in Mock mode, answered from the in-memory stores as the
    /// Access queries select.
    /// </summary>
    public class MockQueryTests
    {
        public MockQueryTests()
        {
            DIContainer.Register();
            // Runs in the constructor, and xUnit builds a new instance for each test, so the
            // container is registered and the task processor dashboard is invoked with mock
            // invocation properties before every test.
            InvocationService.InvokeDashboardForm(InvocationService.InvokableForms.TaskProcessor, InvocationFactory.MakeMockInvocationProperties(InvocationProperties.LinkedApplications.Earnie32));
        }

        [Fact]
        public void ClientOwnershipIsKeptPermanentlyAndForAPeriod()
        {
            var service = Container.Get<ICompanyAssignmentService>();

            // The second permanent assignment to the same client replaces the first: the owner
            // reads back as 4, and only one assignment row for 9101 remains at the end.
            service.SetCompanyAssignment(9101, 3);
            service.SetCompanyAssignment(9101, 4);
            service.SetCompanyTempAssignment(9101, 7, 2024, 'M', 3);

            Assert.Equal(4, service.GetAssignedUser(9101));
            // A temporary owner applies only to its own tax year, frequency and period. Period 4
            // has none, so -1 comes back there instead of the permanent owner.
            Assert.Equal(7, service.GetTempAssignedUser(9101, 2024, 'M', 3));
            Assert.Equal(-1, service.GetTempAssignedUser(9101, 2024, 'M', 4));
            // For period 3 the temporary owner 7 takes the client from permanent owner 4. For
            // period 4 the client falls back to 4.
            Assert.DoesNotContain(9101, service.GetAssignedCompaniesForPeriod(4, 2024, 'M', 3));
            Assert.Contains(9101, service.GetAssignedCompaniesForPeriod(4, 2024, 'M', 4));
            Assert.Equal(new[] { 9101 }, service.GetAssignedCompaniesForPeriod(7, 2024, 'M', 3).Where(c => c == 9101));

            service.DeleteCompanyTempAssignment(9101, 7, 2024, 'M', 3);
            // Deleting the temporary row and then setting the permanent owner to 0 leaves one row
            // for the client with operator 0, so the permanent row is updated rather than removed.
            service.UpdateAssignCompany(9101, 0);
            Assert.Equal(-1, service.GetTempAssignedUser(9101, 2024, 'M', 3));
            Assert.Equal(0, service.GetAssignedUser(9101));
            Assert.Single(service.GetItems(), a => a.CompanyID == 9101);
        }

        [Fact]
        public void ReportPackTemplatesAndPacksAreReadByCompanyAndTemplate()
        {
            var templates = Container.Get<IReportPackTemplateService>();
            var packs = Container.Get<IReportPackService>();
            // A CompanyID of -1 marks a template shared by all clients. The by-company read for
            // 9102 returns only the client's own template, not the shared one.
            int shared = templates.CreateItem(new ReportPackTemplate { Name = "Shared", CompanyID = -1 });
            int client = templates.CreateItem(new ReportPackTemplate { Name = "Client 9102", CompanyID = 9102 });
            int pack = packs.CreateItem(new ReportPack { ReportPackTemplateID = client });

            Assert.Contains(templates.GetReportPackTemplatesByCompanyID(-1), t => t.ID == shared);
            Assert.Equal(new[] { client }, templates.GetReportPackTemplatesByCompanyID(9102).Select(t => t.ID));
            Assert.Equal("Client 9102", templates.GetReportPackTemplateForCompany(9102).Name);
            // Packs are found through their ReportPackTemplateID, so the one pack created under
            // the client template is the only result.
            Assert.Equal(new[] { pack }, packs.GetReportPacksInReportPackTemplate(client).Select(p => p.ID));
        }

        [Fact]
        public void TaskListRowsTakeTheStatusOfTheirAuditRecord()
        {
            // The task row and its audit row are linked by AuditTaskID equal to ChecklistTaskID
            // together with the same PeriodID 91. The row takes StatusID 2 and AuditID 9103 from
            // the audit.
            DashboardTests.Add(new TaskListTask { ID = 9103, ClientID = 9103, OperatorID = 1, TaxYear = 2026, PayFrequency = "M", PayPeriod = 9, AuditTaskID = 9103, PeriodID = 91, Description = "Import" });
            DashboardTests.Add(new ChecklistTaskAudit { ID = 9103, ChecklistTaskID = 9103, PeriodID = 91, Status = 2 });

            // The first four arguments match the task's tax year, frequency, period and operator.
            // The result may hold other tests' rows, so the row is picked out by its client.
            var row = new TaskListController().GetTaskList(2026, "M", 9, 1, false, true).Single(t => t.ClientID == 9103);

            Assert.Equal(new[] { 2, 9103 }, new[] { row.StatusID, row.AuditID });
        }

        [Fact]
        public void CopyingATemplateChecklistLeavesTheTemplateAsItWas()
        {
            DashboardTests.Add(new Checklist { ID = 9104, Name = "Weekly", Description = "", IsTemplate = true });
            DashboardTests.Add(new ChecklistTask { ID = 9104, ChecklistID = 9104, TaskID = 9104, Sequence = 1, Name = "Import", Description = "" });

            // The checklist copied from the template must leave the template untouched: still a
            // template, ParentID 0, an empty description. The copy's tasks must not be attached to
            // the template's ChecklistID, so it still has one task.
            new ClientChecklistController().CreateCompanyPeriodChecklist(9104, 9104, 'W');

            var template = BaseRepository<Checklist>._items.Single(c => c.ID == 9104);
            Assert.Equal(new object[] { true, 0, "" }, new object[] { template.IsTemplate, template.ParentID, template.Description });
            Assert.Single(BaseRepository<ChecklistTask>._items, t => t.ChecklistID == 9104);
        }

        [Fact]
        public void StatusTilesAndChartCountTheOperatorsTasksOfThePeriod()
        {
            var today = DateTime.Today;
            // Only 9201, 9202 and 9203 match operator 921 and period 2031 M 2. 9204 belongs to
            // operator 922 and 9205 to period 3. That gives 3 tasks over clients 9201 and 9202.
            // Due dates are relative to today, so the tasks are overdue or upcoming on whatever
            // day the test runs.
            DashboardTests.Add(
                new TaskListTask { ID = 9201, ClientID = 9201, OperatorID = 921, TaxYear = 2031, PayFrequency = "M", PayPeriod = 2, DueDate = today.AddDays(-2), AuditTaskID = 9201, PeriodID = 92 },
                new TaskListTask { ID = 9202, ClientID = 9201, OperatorID = 921, TaxYear = 2031, PayFrequency = "M", PayPeriod = 2, DueDate = today.AddDays(-1), AuditTaskID = 9202, PeriodID = 92 },
                new TaskListTask { ID = 9203, ClientID = 9202, OperatorID = 921, TaxYear = 2031, PayFrequency = "M", PayPeriod = 2, DueDate = today.AddDays(3), AuditTaskID = 9203, PeriodID = 92 },
                new TaskListTask { ID = 9204, ClientID = 9203, OperatorID = 922, TaxYear = 2031, PayFrequency = "M", PayPeriod = 2, DueDate = today.AddDays(-1) },
                new TaskListTask { ID = 9205, ClientID = 9201, OperatorID = 921, TaxYear = 2031, PayFrequency = "M", PayPeriod = 3, DueDate = today.AddDays(-1) });
            // Two of the three tasks have audit rows, with statuses 1 and 2. Task 9202 has none.
            DashboardTests.Add(new ChecklistTaskAudit { ID = 9201, ChecklistTaskID = 9201, PeriodID = 92, Status = 1 }, new ChecklistTaskAudit { ID = 9203, ChecklistTaskID = 9203, PeriodID = 92, Status = 2 });
            var criteria = new SelectionCriteria { Period = { TaxYear = 2031, PayFrequencyChar = 'M', PayPeriod = 2 }, Who = { MyUserID = 921, UserID = 921, Individual = true } };
            var controller = new DashboardController();
            int tasks = 0, done = 0, clients = 0, complete = 0;

            controller.GetTaskProgress(ref tasks, ref done, criteria);
            controller.GetClientProgress(ref clients, ref complete, criteria);
            // Over today to today+7, the day today+3 holds only task 9203 of client 9202, so it
            // counts one client and one task.
            var day = controller.GetTaskListSummary(today, today.AddDays(7), criteria).Single(d => d.ReportingDate == today.AddDays(3));

            Assert.Equal(1, controller.GetOutstandingTaskCount(criteria));
            // Three tasks and two clients come from the period filter above. The done count of 1
            // and complete-client count of 1 come from the audit statuses.
            Assert.Equal(new[] { 3, 1, 2, 1 }, new[] { tasks, done, clients, complete });
            Assert.Equal(new[] { 1, 1 }, new[] { day.ClientCount, day.TaskCount });
        }

        [Fact]
        public void ErrorsAndWarningsAreReadForThePeriodsClientsAndForTheRun()
        {
            // For period 2031 M 2 and client 9301, the errors are 9301 and 9303. 9303 has no
            // company but is still counted. 9302 belongs to another client, 9305 is resolved, and
            // 9306 is in period 3. The only warning is 9304, which gives the counts 2 and 1.
            DashboardTests.Add(
                new ErrorWarning { ID = 9301, CompanyID = 9301, IsError = true, TaxYear = 2031, PayFrequency = "M", PayPeriod = 2, RunBatchID = 931, Details = "Tax code missing" },
                new ErrorWarning { ID = 9302, CompanyID = 9302, IsError = true, TaxYear = 2031, PayFrequency = "M", PayPeriod = 2, Details = "Another client's" },
                new ErrorWarning { ID = 9303, IsError = true, TaxYear = 2031, PayFrequency = "M", PayPeriod = 2, RunBatchID = 931, Details = "Payroll could not be opened" },
                new ErrorWarning { ID = 9304, CompanyID = 9301, TaxYear = 2031, PayFrequency = "M", PayPeriod = 2, Details = "Low net pay" },
                new ErrorWarning { ID = 9305, CompanyID = 9301, IsError = true, IsResolved = true, TaxYear = 2031, PayFrequency = "M", PayPeriod = 2, Details = "Resolved" },
                new ErrorWarning { ID = 9306, CompanyID = 9301, IsError = true, TaxYear = 2031, PayFrequency = "M", PayPeriod = 3, Details = "Next period's" });
            var service = Container.Get<IErrorWarningService>();
            var criteria = new SelectionCriteria { Period = { TaxYear = 2031, PayFrequencyChar = 'M', PayPeriod = 2 } };
            var clients = new[] { 9301 };

            Assert.Equal(new[] { 2, 1 }, new[] { service.GetErrorCount(criteria, clients), service.GetWarningCount(criteria, clients) });
            // The three reads are joined in order, and the exact joined sequence of ids is
            // asserted.
            Assert.Equal(new[] { 9301, 9303, 9304, 9305 }, service.GetErrors(criteria, clients).Concat(service.GetWarnings(criteria, clients)).Concat(service.GetErrorsAndWarnings(criteria, clients)).Select(e => e.ID));
            // Run batch 931 holds errors 9301 and 9303 and no warnings. The summary gives both
            // counts, each followed by a blank line, and then lists only the details of the error
            // that has no company.
            Assert.Equal("Number of errors = 2" + Environment.NewLine + Environment.NewLine + "Number of warnings = 0" + Environment.NewLine + Environment.NewLine + "Payroll could not be opened",
                new BatchProcessController().UpdateErrorsWarnings(931));
        }

        [Fact]
        public void AWarningWithoutAClientIsListedAsItIsCounted()
        {
            // The warning has no CompanyID, yet the selection for client 9301 both counts it and
            // lists it, so the count and the list agree.
            DashboardTests.Add(new ErrorWarning { ID = 9311, TaxYear = 2032, PayFrequency = "M", PayPeriod = 1, Details = "Payroll backup is old" });
            var service = Container.Get<IErrorWarningService>();
            var criteria = new SelectionCriteria { Period = { TaxYear = 2032, PayFrequencyChar = 'M', PayPeriod = 1 } };

            Assert.Equal(1, service.GetWarningCount(criteria, new[] { 9301 }));
            Assert.Equal(new[] { 9311 }, service.GetWarnings(criteria, new[] { 9301 }).Select(e => e.ID));
        }

        [Fact]
        public void ClientsOfTheCallerAreSelectedWhenNoUserIsChosen()
        {
            DashboardTests.Add(new Company { ID = 9701, FullName = "Acme Ltd" });
            // The criteria give only MyUserID, with no UserID or Individual flag, so the selection
            // falls back to the clients assigned to the caller, 971.
            Container.Get<ICompanyAssignmentService>().SetCompanyAssignment(9701, 971);
            var criteria = new SelectionCriteria { Period = { TaxYear = 2032, PayFrequencyChar = 'M', PayPeriod = 1 }, Who = { MyUserID = 971 } };

            Assert.Contains(9701, Container.Get<ICompanyService>().GetCompanyIDsForSelection(criteria));
        }

        [Fact]
        public void HmrcMessagesAreReadByDownloadDateAndView()
        {
            DashboardTests.Add(
                new HMRCMessageAudit { ID = 9401, DateDownloaded = new DateTime(2031, 5, 1, 9, 0, 0), IsProcessed = true },
                new HMRCMessageAudit { ID = 9402, DateDownloaded = new DateTime(2031, 5, 2, 23, 59, 30) },
                new HMRCMessageAudit { ID = 9403, DateDownloaded = new DateTime(2031, 5, 3, 8, 0, 0), IsMatched = true });
            var controller = new HMRCMessagesController();

            // The range compares whole days. 9401 was downloaded at 09:00, before the 15:00 start,
            // and 9402 at 23:59:30, after the 23:59:00 end, yet both are returned.
            Assert.Equal(new[] { 9401, 9402 }, controller.GetHMRCMessages(new DateTime(2031, 5, 1, 15, 0, 0), new DateTime(2031, 5, 2, 23, 59, 0), "All").Select(m => m.ID));
            // "Matched" returns both the processed message 9401 and the matched message 9403.
            // "Unmatched" returns only 9402, which is neither.
            Assert.Equal(new[] { 9401, 9403 }, controller.GetHMRCMessages(new DateTime(2031, 5, 1), new DateTime(2031, 5, 3, 23, 59, 0), "Matched").Select(m => m.ID));
            Assert.Equal(new[] { 9402 }, controller.GetHMRCMessages(new DateTime(2031, 5, 1), new DateTime(2031, 5, 3, 23, 59, 0), "Unmatched").Select(m => m.ID));
        }

        [Fact]
        public void ClientListIsReadForThePeriodAndOperatorAskedFor()
        {
            DashboardTests.Add(
                new Client { ID = 9501, ClientID = 9501, OperatorID = 951, TaxYear = 2031, PayFrequency = "M", PayPeriod = 2 },
                new Client { ID = 9502, ClientID = 9502, OperatorID = 951, TaxYear = 2031, PayFrequency = "M", PayPeriod = 3 },
                new Client { ID = 9503, ClientID = 9503, OperatorID = 952, TaxYear = 2031, PayFrequency = "M", PayPeriod = 2 });
            var controller = new ClientListController();
            var mine = new SelectionCriteria { Period = { TaxYear = 2031, PayFrequencyChar = 'M', PayPeriod = 2 }, Who = { Individual = true } };
            var all = new SelectionCriteria { Period = { TaxYear = 2031, PayFrequencyChar = 'M', PayPeriod = 2 } };

            // With Individual set, only operator 951's rows for period 2031 M 2 are returned. 9502
            // is in period 3.
            Assert.Equal(new[] { 9501 }, controller.getData(mine, 951).Select(c => c.ClientID));
            // Without Individual and with operator 0, both operators' rows for the period are
            // returned. The filter on ids above 9500 drops other tests' rows from the shared
            // store.
            Assert.Equal(new[] { 9501, 9503 }, controller.getData(all, 0).Select(c => c.ClientID).Where(c => c > 9500));
        }

        [Fact]
        public void ANewRunTakesTheChosenBatchsTasksAndNoSampleCompanies()
        {
            DashboardTests.Add(new Task { ID = 961, Name = "Import" }, new Task { ID = 962, Name = "Year end" });
            DashboardTests.Add(new BatchTask { ID = 961, BatchID = 961, TaskID = 961, Sequence = 1 }, new BatchTask { ID = 962, BatchID = 962, TaskID = 962, Sequence = 1 });
            var controller = new BatchProcessController();

            // Only batch 961's tasks are loaded, so "Year end" from batch 962 is left out.
            controller.PopulateTasksInSelectedBatch(new Batch { ID = 961 });
            // The run gets exactly the company list passed in, [5], and that company takes batch
            // 961's one task.
            controller.SetupRunBatchItems(new Batch { ID = 961 }, new List<int> { 5 });

            Assert.Equal(new[] { "Import" }, controller.TaskInSelectedBatch.Select(t => t.Name));
            var run = Container.Get<IRunBatchService>().GetRunBatchExtended(controller.BatchToRun).RunBatchCompanyTasks.Single();
            Assert.Equal(new[] { 5, 961 }, new[] { run.Key.CompanyID, run.Value.Single().TaskID });
        }
    }
}
