using System;
using System.IO;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.ReportClasses.BACS_Payments;
using Xunit;

namespace ReportEngine.Tests
{
    public class BacsExportTests
    {
        [Fact]
        public void ABankFileWhoseEmployeesCannotBeReadIsNotReportedAsWritten()
        {
            var folder = Path.Combine(Path.GetTempPath(), "bacs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var options = new ReportOptions { PayrollProduct = Common.Enums.Product.Earnie, ApplicationPath = folder, RDLCLocation = folder,
                CompanyDBPath = Path.Combine(folder, "DATA.MDB"), TaxYear = 2023, MonthNo = 2023105, OperatorID = 1, CompanyID = 1 };
            var report = new NorthernBankBACS(new ReportPrerequisites(), options, 1);
            report.Pages = new System.Collections.Generic.List<string> { "BacsSchedule", "NorthernBankBACS" };

            // DATA.MDB cannot be read (no OleDb here), so no bank file is written.
            Assert.False(report.CreateBACSExport());
            Assert.Empty(Directory.GetFiles(folder, "*", SearchOption.AllDirectories));
        }
    }
}
