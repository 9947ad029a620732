using System.Linq;
using DaltaRen.Business.Services.Interfaces;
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
            InvocationService.InvokeDashboardForm(InvocationService.InvokableForms.TaskProcessor, InvocationFactory.MakeMockInvocationProperties(InvocationProperties.LinkedApplications.Earnie32));
        }

        [Fact]
        public void ClientOwnershipIsKeptPermanentlyAndForAPeriod()
        {
            var service = Container.Get<ICompanyAssignmentService>();

            service.SetCompanyAssignment(9101, 3);
            service.SetCompanyAssignment(9101, 4);
            service.SetCompanyTempAssignment(9101, 7, 2024, 'M', 3);

            Assert.Equal(4, service.GetAssignedUser(9101));
            Assert.Equal(7, service.GetTempAssignedUser(9101, 2024, 'M', 3));
            Assert.Equal(-1, service.GetTempAssignedUser(9101, 2024, 'M', 4));
            Assert.DoesNotContain(9101, service.GetAssignedCompaniesForPeriod(4, 2024, 'M', 3));
            Assert.Contains(9101, service.GetAssignedCompaniesForPeriod(4, 2024, 'M', 4));
            Assert.Equal(new[] { 9101 }, service.GetAssignedCompaniesForPeriod(7, 2024, 'M', 3).Where(c => c == 9101));

            service.DeleteCompanyTempAssignment(9101, 7, 2024, 'M', 3);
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
            int shared = templates.CreateItem(new ReportPackTemplate { Name = "Shared", CompanyID = -1 });
            int client = templates.CreateItem(new ReportPackTemplate { Name = "Client 9102", CompanyID = 9102 });
            int pack = packs.CreateItem(new ReportPack { ReportPackTemplateID = client });

            Assert.Contains(templates.GetReportPackTemplatesByCompanyID(-1), t => t.ID == shared);
            Assert.Equal(new[] { client }, templates.GetReportPackTemplatesByCompanyID(9102).Select(t => t.ID));
            Assert.Equal("Client 9102", templates.GetReportPackTemplateForCompany(9102).Name);
            Assert.Equal(new[] { pack }, packs.GetReportPacksInReportPackTemplate(client).Select(p => p.ID));
        }

        [Fact]
        public void TaskListRowsTakeTheStatusOfTheirAuditRecord()
        {
            DashboardTests.Add(new TaskListTask { ID = 9103, ClientID = 9103, AuditTaskID = 9103, PeriodID = 91, Description = "Import" });
            DashboardTests.Add(new ChecklistTaskAudit { ID = 9103, ChecklistTaskID = 9103, PeriodID = 91, Status = 2 });

            var row = new TaskListController().GetTaskList(2026, "M", 9, 1, false, false).Single(t => t.ClientID == 9103);

            Assert.Equal(new[] { 2, 9103 }, new[] { row.StatusID, row.AuditID });
        }

        [Fact]
        public void CopyingATemplateChecklistLeavesTheTemplateAsItWas()
        {
            DashboardTests.Add(new Checklist { ID = 9104, Name = "Weekly", Description = "", IsTemplate = true });
            DashboardTests.Add(new ChecklistTask { ID = 9104, ChecklistID = 9104, TaskID = 9104, Sequence = 1, Name = "Import", Description = "" });

            new ClientChecklistController().CreateCompanyPeriodChecklist(9104, 9104, 'W');

            var template = BaseRepository<Checklist>._items.Single(c => c.ID == 9104);
            Assert.Equal(new object[] { true, 0, "" }, new object[] { template.IsTemplate, template.ParentID, template.Description });
            Assert.Single(BaseRepository<ChecklistTask>._items, t => t.ChecklistID == 9104);
        }
    }
}
