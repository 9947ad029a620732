/*
 * Exercises the configuration jobs end to end through services resolved from Container.Get:
 * creating, reading, updating and deleting checklists, variance templates, report packs and errors
 * or warnings. Each test creates its own rows and reads them back through the same services or
 * through a newly resolved one. Ids come from the create calls, so the tests never assume fixed
 * ids for the rows they add.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Models.Enums;
using Xunit;

namespace Bureau.Tests
{
    /// <summary>
    /// The configuration jobs through the services the container binds, in Mock mode.
    /// </summary>
    public class MockServiceTests
    {
        [Fact]
        public void ChecklistWithTasksIsCreatedUpdatedAndDeleted()
        {
            var checklists = Container.Get<IChecklistService>();
            var tasks = Container.Get<IChecklistTaskService>();

            int id = checklists.CreateItem(new Checklist { Name = "Weekly", Description = "Weekly payroll", IsTemplate = true });
            int first = tasks.CreateItem(new ChecklistTask { ChecklistID = id, Sequence = 1, Name = "Get Timesheet" });
            int second = tasks.CreateItem(new ChecklistTask { ChecklistID = id, Sequence = 2, Name = "Payroll Run", Action = (int)ActionType.CompanyEnd });
            // The item is fetched, changed and saved with UpdateItem. A newly resolved service
            // then reads the new name, which shows the change is held in the shared store and not
            // only in this service instance.
            var checklist = checklists.GetItem(id);
            checklist.Name = "Weekly payroll";
            checklists.UpdateItem(checklist);

            Assert.Equal("Weekly payroll", Container.Get<IChecklistService>().GetItem(id).Name);
            Assert.Equal(new[] { first, second }, tasks.GetItems().Where(t => t.ChecklistID == id).OrderBy(t => t.Sequence).Select(t => t.ID));

            Assert.True(tasks.DeleteItem(second));
            // Deleting the checklist does not remove its remaining task. Task first still carries
            // the deleted checklist's id afterwards.
            Assert.True(checklists.DeleteItem(id));
            Assert.DoesNotContain(checklists.GetItems(), c => c.ID == id);
            Assert.Equal(new[] { first }, tasks.GetItems().Where(t => t.ChecklistID == id).Select(t => t.ID));
        }

        [Fact]
        public void ChecklistAndVarianceTemplateAreAssignedToACompany()
        {
            var companyChecklists = Container.Get<ICompanyChecklistService>();
            var templates = Container.Get<IVarianceTemplateService>();
            var templateVariances = Container.Get<IVarianceTemplateVarianceService>();
            var companyVariances = Container.Get<ICompanyVarianceService>();

            // Company 3's checklist assignment and variance template link are separate rows. The
            // template is reached through the CompanyVariances row's VarianceTemplateID.
            int assignment = companyChecklists.CreateItem(new CompanyChecklist { CompanyID = 3, ChecklistID = 2, PayFrequency = "M" });
            int template = templates.CreateItem(new VarianceTemplate { Name = "Gross pay", Description = "Gross up 10%", IsTemplate = true });
            templateVariances.CreateItem(new VarianceTemplateVariance { VarianceTemplateID = template, VarianceID = 1, Sequence = 1, DifferencePercentage = 10m, IsIncluded = true });
            companyVariances.CreateItem(new CompanyVariances { CompanyID = 3, VarianceTemplateID = template, PayFrequency = "M" });

            Assert.Equal(2, companyChecklists.GetItems().Single(c => c.CompanyID == 3).ChecklistID);
            Assert.Equal(assignment, companyChecklists.GetItems().Single(c => c.CompanyID == 3).ID);
            Assert.Equal("Gross pay", templates.GetItem(companyVariances.GetItems().Single(c => c.CompanyID == 3).VarianceTemplateID).Name);
            Assert.Equal(10m, templateVariances.GetItems().Single(v => v.VarianceTemplateID == template).DifferencePercentage);
        }

        [Fact]
        public void ReportPackTemplateKeepsItsPacksAndZipPassword()
        {
            var templates = Container.Get<IReportPackTemplateService>();
            var packs = Container.Get<IReportPackService>();

            int template = templates.CreateItem(new ReportPackTemplate { Name = "Monthly pack", CompanyID = 1 });
            int pack = packs.CreateItem(new ReportPack { ReportPackTemplateID = template, ReportPackType = ReportPackType.Client_Approval, Zipped = true, ZipPassword = "s3cret" });

            var extended = templates.GetReportPackTemplateExtended(template);
            Assert.Equal("Monthly pack", extended.Name);
            // The extended template adds the company's name, here the one expected for company 1.
            // It also lists its packs as ReportGroups, each with the zip password readable as set.
            Assert.Equal("Company 1", extended.CompanyName);
            Assert.Equal("s3cret", extended.ReportGroups.Single(p => p.ID == pack).ZipPassword);
        }

        [Fact]
        public void ErrorsAndWarningsAreRaisedAndResolved()
        {
            var service = Container.Get<IErrorWarningService>();

            // The error is raised with an operator name, which is kept as RaisedBy. The warning is
            // created without one.
            int error = service.CreateError(2, DateTime.Now, 2024, "M", 3, "Tax code missing", "Smith", 9, "Payroll Run", operatorName: "Jane");
            int warning = service.CreateWarning(2, DateTime.Now, 2024, "M", 3, "Low net pay");
            // Only the error's id is passed. Resolving it sets IsResolved, ResolvedBy and
            // ResolvedOn, and leaves the warning unresolved and not an error.
            service.ResolveErrorsAndWarnings("Bob", new List<int> { error });

            var resolved = service.GetItem(error);
            Assert.True(resolved.IsError && resolved.IsResolved);
            Assert.Equal("Bob", resolved.ResolvedBy);
            Assert.Equal("Jane", resolved.RaisedBy);
            Assert.NotNull(resolved.ResolvedOn);
            Assert.False(service.GetItem(warning).IsResolved || service.GetItem(warning).IsError);
        }
    }
}
