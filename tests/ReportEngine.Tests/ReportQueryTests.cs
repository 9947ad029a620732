using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.ReportClasses.Companies;
using ReportEngine.Product.ReportClasses.Credits;
using ReportEngine.Product.ReportClasses.MultiPeriods;
using ReportEngine.Product.ReportClasses.Others;
using ReportEngine.Product.ReportClasses.Summary;
using ReportEngine.Product.ReportClasses.Yearly;
using Xunit;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Tests
{
    /// <summary>
    /// What the report classes ask of the payroll databases: which database each data set reads,
    /// the SQL they build, and whether their preparation reports a failure.
    /// </summary>
    public class ReportQueryTests
    {
        private static ReportOptions Options(SortOrder order = SortOrder.Code)
        {
            var folder = Path.Combine(Path.GetTempPath(), "rqt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return new ReportOptions { PayrollProduct = Common.Enums.Product.Earnie, ApplicationPath = folder, RDLCLocation = folder,
                CompanyDBPath = Path.Combine(folder, "DATA.MDB"), TaxYear = 2023, MonthNo = 2023105, OperatorID = 1, Order = order };
        }

        private static DBType Database(AbstractReport report, string key)
        {
            return report.SqlStatements.Single(s => s.Key == key).DBase;
        }

        [Fact]
        public void ReportsReadEachDataSetFromTheDatabaseThatHoldsItsTables()
        {
            var accountGroups = new AccountGroupListing(new ReportPrerequisites(), Options(), 1);
            var autopay = new NatWestAutopayPage1(new ReportPrerequisites(), Options(), 1);
            var pensionStatus = new PensionStatusPage2(new ReportPrerequisites(), Options(), 1);

            // Company, employees and cost splits are only in the company database.
            Assert.Equal(DBType.MainData, Database(accountGroups, "HeaderDataSet"));
            Assert.Equal(DBType.MainData, Database(accountGroups, "AccountGroupDataSet"));
            // Pre-processing builds this run's payments and banks in the report database.
            Assert.Equal(DBType.REPO, Database(autopay, "NatWestAutoPayDataSet"));
            Assert.Equal(DBType.REPO, Database(autopay, "NatWestCalcDataSet"));
            // The second page reads where its first page and its own empty check read.
            Assert.Equal(DBType.MainData, Database(pensionStatus, "CompanyDataSet"));
            Assert.Equal(DBType.MainData, Database(pensionStatus, "PensionStatusDataSet"));
        }

        [Fact]
        public void AP11WorkingSheetWhoseReportDatabaseCannotBeMadeIsNotProduced()
        {
            // The application folder holds no rempty32.mdb to copy the report database from.
            var report = new P11WorkingSheetPage2(new ReportPrerequisites(), Options(), 1);
            var messages = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().LastOrDefault();
                if (box != null)
                {
                    messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Controls.OfType<Button>().First().PerformClick();
                }
            };
            timer.Start();

            bool prepared = report.PerformPreProcessing();
            timer.Stop();

            Assert.False(prepared);
            Assert.Equal(new[] { "Unable to print report, An Error Occurred during Pre Processing. Unable to Create Report Database - Check Logs for more information" }, messages);
        }

        [Fact]
        public void PensionRefundsWriteTheEmptyOptOutDateInTheOrderAccessReadsWhateverTheCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                var refunds = new PensionRefunds(new ReportPrerequisites(), Options(), 1);

                Assert.Contains("(EmployeePayments.OptOutDate > #12/30/1899#)", refunds.SqlWhere);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void TheCisYearToDateSummaryJoinsTheCostCentresItsCostCentreOrderNames()
        {
            var summary = new CISYeartoDateSummary(new ReportPrerequisites(), Options(SortOrder.Cost2_EmpNo), 1);

            Assert.StartsWith(" Order By CostCentres.CostCentreName", summary.GetSortOrder());
            Assert.Contains("JOIN CostCentres ON", summary.SqlStatements.Single(s => s.Key == "YTDSummaryDataSet").SQL);
        }

        [Fact]
        public void PaymentsWithNoTaxPeriodsAreLeftOutWithOrWithoutASelection()
        {
            var admin = new DatabaseAdmin(Options());

            Assert.EndsWith(" WHERE EmployeePayments.taxperiods > 0", admin.BuildEmployeePaymentsSQL("", ""));
            Assert.EndsWith(" WHERE EmployeePayments.PayrunPeriodNo=2023105 AND  EmployeePayments.taxperiods > 0",
                admin.BuildEmployeePaymentsSQL("EmployeePayments.PayrunPeriodNo=2023105"));
        }
    }
}
