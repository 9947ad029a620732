using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DaltaRen.Business.Utility;
using DaltaRen.Data.Managers;
using DaltaRen.Data.Managers.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Models.Enums;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.UI;
using DaltaRen.UI.Controller;
using DaltaRen.UI.Controller.Base;
using DaltaRen.UI.Controls;
using DaltaRen.UI.Controls.Utility;
using DaltaRen.UI.DI;
using DaltaRen.UI.Forms;
using DaltaRen.UI.Invocation;
using Xunit;

namespace Bureau.Tests
{
    /// <summary>
    /// The dashboard's jobs through its controllers, in Mock mode as the batch processor
    /// invokes it: each test adds its own records to the in-memory stores.
    /// </summary>
    public class DashboardTests
    {
        private readonly List<string> _signals = new List<string>();

        public DashboardTests()
        {
            DIContainer.Register();
            var properties = InvocationFactory.MakeMockInvocationProperties(InvocationProperties.LinkedApplications.Earnie32);
            properties.InvokedAs.Name = "Jane Smith";
            properties.InvokedAs.Identifier = 101;
            properties.DashboardClosing = company => _signals.Add("closing " + company);
            properties.DashboardLogout = () => _signals.Add("logout");
            InvocationService.InvokeDashboardForm(InvocationService.InvokableForms.TaskProcessor, properties);
            Add(new User { ID = 101, FullName = "Jane Smith" }, new User { ID = 102, FullName = "Tom Brown" });
        }

        internal static void Add<T>(params T[] items) where T : DaltaRen.Data.Models.Base.BaseModel
        {
            foreach (var item in items)
            {
                BaseRepository<T>._items.RemoveAll(i => i.ID == item.ID);
                BaseRepository<T>._items.Add(item);
            }
        }

        [Fact]
        public void ShellSavesTheChosenPeriodAndSignalsTheHost()
        {
            var controller = new DashboardController();
            controller.GetUsersDashboardSettings();
            controller.SetUserSelectedPeriod(2026, 'W', 36);
            controller.DashboardClosing(4);
            controller.DashboardLogout();

            var settings = BaseRepository<UserSettings>._items.Single(s => s.UserID == 101);
            Assert.Equal(new object[] { 2026, "W", 36 }, new object[] { settings.TaxYear, settings.PayFrequency, settings.PayPeriod });
            Assert.Equal(new[] { "closing 4", "logout" }, _signals);
        }

        [Fact]
        public void ClientScopeListsMeOthersAndAllWithHeadingsThatCannotBeChosen()
        {
            var options = new DashboardController().GetUserTaskListOptions();

            Assert.Equal("My clients", options.First().Caption);
            Assert.Equal("All clients", options.Last().Caption);
            Assert.Contains(options, o => o.Caption == "Tom Brown" && o.UserID == 102);
            Assert.All(options.Where(o => o.Caption.StartsWith("---")), o => Assert.Equal(TaskOptions.TaskSelectionTypes.Heading, o.TaskType));
        }

        [Fact]
        public void ClientChecklistIsCopiedFromItsTemplate()
        {
            Add(new Checklist { ID = 301, Name = "Monthly", IsTemplate = true });
            Add(new ChecklistTask { ID = 301, ChecklistID = 301, TaskID = 901, Sequence = 1, Name = "Import", Description = "" },
                new ChecklistTask { ID = 302, ChecklistID = 301, TaskID = 902, Sequence = 2, Name = "Calculate", Description = "" });
            var controller = new ClientChecklistController();

            controller.CreateCompanyPeriodChecklist(301, 9001, 'M');

            var copy = BaseRepository<Checklist>._items.First(c => c.ID == controller.GetCompanyChecklist(9001, 'M').ChecklistID);
            Assert.Equal(new object[] { 301, false }, new object[] { copy.ParentID, copy.IsTemplate });
            Assert.Subset(new HashSet<int>(BaseRepository<ChecklistTask>._items.Where(t => t.ChecklistID == copy.ID).Select(t => t.TaskID)), new HashSet<int> { 901, 902 });
        }

        [Fact]
        public void TickingThenSkippingATaskKeepsOneAuditRecordWithTheLatestStatus()
        {
            var control = new ClientChecklistControl(new SelectionCriteria { Who = { MyUserID = 101 } }, 9002);
            var mark = typeof(ClientChecklistControl).GetMethod("MarkTaskAsState", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            var status = typeof(ClientChecklistControl).GetNestedType("StatusType", System.Reflection.BindingFlags.NonPublic);

            mark.Invoke(control, new[] { 9501, 77, Enum.ToObject(status, 1) });
            mark.Invoke(control, new[] { 9501, 77, Enum.ToObject(status, 2) });

            var audit = BaseRepository<ChecklistTaskAudit>._items.Single(a => a.ChecklistTaskID == 9501 && a.PeriodID == 77);
            Assert.Equal(new object[] { 2, 101 }, new object[] { audit.Status, audit.OperatorID });
        }

        [Fact]
        public void BureauStructureStoresWhoEachUserReportsTo()
        {
            var controller = new ConfigureBureauStructureController();

            controller.UpdateUser(new UserSettings { UserID = 102, JobTitle = "Payroll clerk", AllowReAssignment = true, OrganisationalHierarchy = "101:" });

            var tom = controller.OrganisationalList().Single(u => u.userID == 102);
            Assert.Equal(new object[] { "Payroll clerk", true }, new object[] { tom.JobTitle, tom.AllowedToReAssign });
            Assert.Equal("M", BaseRepository<UserSettings>._items.Single(s => s.UserID == 102).PayFrequency);
        }

        [Fact]
        public void ErrorsAreResolvedInTheNameOfTheUserWhoseClientsAreShown()
        {
            Add(new ErrorWarning { ID = 401, CompanyID = 1, IsError = true, Details = "Missing tax code" });
            var criteria = new SelectionCriteria { Who = { MyUserID = 101, UserID = 0 } };

            new ErrorsWarningsController().ResolveErrorsAndWarnings(criteria, new List<int> { 401 });

            var error = BaseRepository<ErrorWarning>._items.Single(e => e.ID == 401);
            Assert.True(error.IsResolved);
            Assert.Equal("Jane Smith", error.ResolvedBy);
        }

        [Fact]
        public void DeletingABatchRemovesOnlyItsOwnTaskLinks()
        {
            var controller = new ConfigureBatchProcessingController();
            Add(new Task { ID = 922, Name = "Import", RunType = 1, Sequence = 1 }, new Task { ID = 923, Name = "Calculate", RunType = 1, Sequence = 2 });
            Add(new Batch { ID = 922, Name = "Weekly" }, new Batch { ID = 923, Name = "Monthly" });
            Add(new BatchTask { ID = 922, BatchID = 922, TaskID = 923, Sequence = 1 }, new BatchTask { ID = 923, BatchID = 923, TaskID = 922, Sequence = 1 });

            controller.DeleteBatch(922);

            Assert.Equal(new[] { 923 }, BaseRepository<BatchTask>._items.Where(b => b.ID == 922 || b.ID == 923).Select(b => b.BatchID));
        }

        [Fact]
        public void UserWithoutSettingsMayNotReassignClientsTemporarily()
        {
            var controller = new ClientListController();
            BaseRepository<UserSettings>._items.RemoveAll(s => s.UserID == 103);

            Assert.False(controller.UserAllowedToTempReAssign(103));
        }

        [Fact]
        public void OverwriteQuestionNamesTheClientAndAnswersYesToAll()
        {
            var settings = new OverwriteSettings("Checklist", "Acme Ltd", "Monthly");
            using (var form = new GenericOverwriteForm(ref settings))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                ((DevExpress.XtraEditors.CheckEdit)Field(form, "chkAll")).Checked = true;
                typeof(GenericOverwriteForm).GetMethod("cmdYes_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });

                Assert.Equal("Assign Monthly to clients", form.Text);
                Assert.Equal("Client Acme Ltd already has a checklist", ((System.Windows.Forms.Control)Field(form, "lblDescription")).Text);
            }
            Assert.Equal(OverwriteResult.YesToAll, settings.Result);
        }

        [Fact]
        public void DashboardOpensAtThePeriodAndCompanyItIsInvokedWith()
        {
            Add(new Company { ID = 9003, FullName = "Acme Ltd" });
            Add(new CompanyChecklist { ID = 311, CompanyID = 9003, ChecklistID = 301, PayFrequency = "M" });
            var properties = InvocationService.InvokedProperties;
            properties.Appearence.TaxYearRange[InvocationPresentation.DashboardTaxYearRanges.Start] = 2020;
            properties.Appearence.TaxYearRange[InvocationPresentation.DashboardTaxYearRanges.End] = 2030;

            InvocationService.InvokeDashboardForm(properties, 3, "M", 2021, 9003);
            System.Windows.Forms.Application.DoEvents();

            var form = BureauDashboardForm.Instance;
            var period = (PayPeriodControl)Field(form, "ctlPayPeriod");
            var opened = new object[] { period.TaxYearStart, period.PayFrequencyString, period.PayPeriod, form.ActiveControl.GetType().Name, ((System.Windows.Forms.Control)Field(form.ActiveControl, "lblChecklistCompany")).Text };
            InvocationService.InvokeDashboardDestroy(InvocationService.InvokableForms.Dashboard);
            Assert.Equal(new object[] { 2021, "M", 3, "ClientChecklistControl", "Acme Ltd" }, opened);
        }

        [Fact]
        public void DashboardReopenedAfterGoingToPayrollOpensItsMenuAndKeepsTheLandingPage()
        {
            var controller = new DashboardController();
            controller.GetUsersDashboardSettings();
            controller.SetUserLandingPageIndex((int)BureauControlId.Dashboard);
            var properties = InvocationService.InvokedProperties;
            properties.Appearence.TaxYearRange[InvocationPresentation.DashboardTaxYearRanges.Start] = 2020;
            properties.Appearence.TaxYearRange[InvocationPresentation.DashboardTaxYearRanges.End] = 2030;
            var click = new Action<string>(name => typeof(BureauDashboardForm).GetMethod(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(BureauDashboardForm.Instance, new object[] { BureauDashboardForm.Instance, EventArgs.Empty }));
            try
            {
                InvocationService.InvokeDashboardForm(InvocationService.InvokableForms.Dashboard, properties);
                BureauDashboardForm.Instance.SetActiveControl(BureauControlId.TaskList, true);
                click("mnuBurgerGoToPayroll_Click");
                InvocationService.InvokeDashboardForm(InvocationService.InvokableForms.Dashboard, properties);
                click("cmdBurger_Click");

                Assert.Equal("TaskListControl", BureauDashboardForm.Instance.ActiveControl.GetType().Name);
                Assert.True(((DevExpress.Utils.FlyoutPanel)Field(BureauDashboardForm.Instance, "flyBurgerMenu")).IsPopupOpen);
                Assert.Equal((int)BureauControlId.Dashboard, BaseRepository<UserSettings>._items.Single(s => s.UserID == 101).LandingPageIndex);
            }
            finally
            {
                InvocationService.InvokeDashboardDestroy(InvocationService.InvokableForms.Dashboard);
            }
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(owner);
        }

        [Fact]
        public void BatchProcessorRunsTheDashboardsBatchOfTwoCompaniesFromItsCommandLine()
        {
            Add(new Task { ID = 911, Name = "Import", Arg01 = "[YEAR]", Arg02 = "[FREQ]", Arg03 = "[PERIOD]" });
            Add(new Batch { ID = 911, Name = "Month end", CompanyGroupID = 911 });
            Add(new BatchTask { ID = 911, BatchID = 911, TaskID = 911, Sequence = 1 });
            var controller = new BatchProcessController();
            controller.PopulateBatch();
            controller.SetupRunBatchItems(controller.Batches.Single(b => b.ID == 911), new List<int> { 1, 2 });
            var args = new[] { controller.BatchToRun.ToString(), "/2026", "/M", "/9", "/101", "/Earnie32", "/Earnie32", "/Mock", "/Jane Smith", "/" };

            typeof(DaltaRen.BatchProcessor.BatchProcessManager).Assembly.EntryPoint.Invoke(null, new object[] { args });

            var api = (Earnie32APIManager)DIContainer.Get<IAPIManager>();
            DIContainer.Bind<IAPIManager>(() => Container.Api);
            InvocationService.InvokeDashboardDestroy(InvocationService.InvokableForms.Dashboard);
            Assert.Equal(new[] { "IsInitialised", "OpenPayroll  101", "OpenCompany 1", "ExecuteTask 911 2026 M 9", "CloseCompany", "OpenCompany 2", "ExecuteTask 911 2026 M 9", "CloseCompany", "ClosePayroll" }, api.Calls);
            Assert.Equal(RunBatchStatus.Completed, BaseRepository<RunBatch>._items.Single(r => r.ID == controller.BatchToRun).Status);
        }

        [Theory]
        [InlineData("2026-04-05", PayFrequency.Monthly, 2025, 12)]
        [InlineData("2026-04-06", PayFrequency.Monthly, 2026, 1)]
        [InlineData("2026-12-13", PayFrequency.Weekly, 2026, 36)]
        [InlineData("2027-01-05", PayFrequency.Quarterly, 2026, 3)]
        public void PeriodPickerDerivesTaxYearAndPeriodFromADate(string date, PayFrequency frequency, int taxYear, int period)
        {
            var picker = new PayPeriodControl();
            picker.PopulateTaxYearCombo(2020, 2030);

            picker.DerivePeriodFromDate(DateTime.Parse(date), frequency);

            Assert.Equal(new object[] { taxYear, period }, new object[] { picker.TaxYearStart, picker.PayPeriod });
        }
    }
}
