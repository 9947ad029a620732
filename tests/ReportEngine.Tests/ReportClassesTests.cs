/*
 * Tests the report engine's factory, report classes, SQL building, report parameters, export file
 * naming and BACS file handling against throwaway option sets. Each test takes a fresh
 * ReportOptions from Options. That folder is unique and serves as both the application path and
 * the layout folder, so any layout file a test writes there is the one the factory reads. Reports
 * are built either directly, from a prerequisites object, the options and 1, or through
 * ReportFactory and ReportFactoryController. The tests then read back SqlWhere, GetSortOrder,
 * SqlStatements, layout parameters or files on disk.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.Factories;
using ReportEngine.Product.ReportClasses.BACS_Payments;
using ReportEngine.Product.ReportClasses.Companies;
using ReportEngine.Product.ReportClasses.Credits;
using ReportEngine.Product.ReportClasses.Log;
using ReportEngine.Product.ReportClasses.MultiPeriods;
using ReportEngine.Product.ReportClasses.Others;
using ReportEngine.Product.ReportClasses.Payslips;
using ReportEngine.Product.ReportClasses.Summary;
using ReportEngine.Product.ReportClasses.Yearly;
using Xunit;

namespace ReportEngine.Tests
{
    public class ReportClassesTests
    {
        private static ReportOptions Options(SortOrder order = SortOrder.Code)
        {
            // A folder of its own, ending in a separator as the temp folder does: the report
            // classes add layout names straight onto it.
            var folder = Path.Combine(Path.GetTempPath(), "report-classes-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            // MonthNo 2023105 is the payrun period that later tests expect to find in the
            // generated WHERE clauses, and Order defaults to SortOrder.Code unless a test passes
            // another order.
            return new ReportOptions { PayrollProduct = Common.Enums.Product.Earnie, ApplicationPath = folder, RDLCLocation = folder,
                CompanyDBPath = Path.Combine(folder, "DATA.MDB"), TaxYear = 2023, MonthNo = 2023105, OperatorID = 1, Order = order };
        }

        [Fact]
        public void FactoryFindsTheClassByPageNameInAnyCaseAndFlagsABankingReportAskedForAsAnotherType()
        {
            var options = Options();

            // The page name "laserPAYSLIP" differs only in case from the class name, yet
            // LaserPayslip comes back holding this same options object.
            var payslip = ReportFactory.Make(ReportType.Payslip, new ReportPrerequisites(), options, "laserPAYSLIP");
            Assert.IsType<LaserPayslip>(payslip);
            Assert.Same(options, payslip.Options);
            Assert.False(options.TypeNotValid);

            // A BACS class asked for as a Summary report is still built, but the shared options
            // are flagged: TypeNotValid becomes true and progress display is turned off.
            Assert.IsType<bacsout>(ReportFactory.Make(ReportType.Summary, new ReportPrerequisites(), options, "BACSOUT"));
            Assert.True(options.TypeNotValid);
            Assert.True(options.DontShowProgress);
        }

        [Fact]
        public void BankingRowsMakeTheClassOfPageTwoAndKeepBothPages()
        {
            var options = Options();
            var factory = new ReportFactoryController(318, 0, ReportType.Banking, new ReportPrerequisites(), options, "Northern Bank BACS", "", 0);

            // With two pages the controller builds the class of the second page, sets options.Page
            // to 2 and keeps both names in order on the report.
            var report = factory.MakeReport(new System.Collections.Generic.List<string> { "BacsSchedule", "NorthernBankBACS" });

            Assert.IsType<NorthernBankBACS>(report);
            Assert.Equal(2, options.Page);
            Assert.Equal(new[] { "BacsSchedule", "NorthernBankBACS" }, report.Pages);
            // The options object is shared, so Page reflects only the latest MakeReport call: one
            // page gives that page's class and a Page of 1.
            Assert.IsType<BacsSchedule>(factory.MakeReport(new System.Collections.Generic.List<string> { "BacsSchedule" }));
            Assert.Equal(1, options.Page);
        }

        [Fact]
        public void APageWhoseLayoutNamesItselfGivesTheNotFoundErrorInsteadOfRecursing()
        {
            var options = Options();
            var page = "Loop" + Guid.NewGuid().ToString("N");
            // The layout lands in RDLCLocation, where the factory reads layouts, and its
            // ReportName property names the same page, so following it would only lead back to
            // this file.
            File.WriteAllText(Path.Combine(options.RDLCLocation, page + ".rdlc"),
                "<Report xmlns=\"http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition\"><CustomProperties>" +
                "<CustomProperty><Name>ReportName</Name><Value>" + page + "</Value></CustomProperty></CustomProperties></Report>");

            // Assert.Throws<Exception> passes only for exactly System.Exception, so a derived
            // exception such as a stack overflow or a missing-file error would fail the test.
            var error = Assert.Throws<Exception>(() => ReportFactory.Make(ReportType.Summary, new ReportPrerequisites(), options, page));
            Assert.StartsWith("Report can not be found in the library", error.Message);
        }

        [Fact]
        public void StatementsReadTheDatabaseThatHoldsTheirTables()
        {
            // Single throws if the key is absent or repeated, so each lookup also proves that
            // exactly one statement carries that key.
            Func<AbstractReport, string, DBType> database = (report, key) => report.SqlStatements.Single(s => s.Key == key).DBase;
            var audit = new log32(new ReportPrerequisites(), Options(), 1);
            var payslip = new CISPlainPaperPayslip(new ReportPrerequisites(), Options(), 1);
            var loans = new MultiPeriodStudentLoanSummary(new ReportPrerequisites(), Options(), 1);
            var accountGroups = new AccountGroupListing(new ReportPrerequisites(), Options(), 1);
            var autopay = new NatWestAutopayPage1(new ReportPrerequisites(), Options(), 1);
            var pensionStatus = new PensionStatusPage2(new ReportPrerequisites(), Options(), 1);

            // One report can read several databases: the audit log takes its log, operators and
            // employees from three different sources.
            Assert.Equal(DBType.Log, database(audit, "LogDataSet"));
            Assert.Equal(DBType.E32Sys, database(audit, "OperatorsDataset"));
            Assert.Equal(DBType.MainData, database(audit, "EmployeesDataSet"));
            Assert.Equal(DBType.REPO, database(payslip, "PayslipDataSet"));
            Assert.Equal(DBType.REPO, database(loans, "CompanyDataSet"));
            Assert.Equal(DBType.MainData, database(loans, "StudentLoanDataSet"));
            // Company, employees and cost splits are only in the company database.
            Assert.Equal(DBType.MainData, database(accountGroups, "HeaderDataSet"));
            Assert.Equal(DBType.MainData, database(accountGroups, "AccountGroupDataSet"));
            // Pre-processing builds this run's payments and banks in the report database.
            Assert.Equal(DBType.REPO, database(autopay, "NatWestAutoPayDataSet"));
            Assert.Equal(DBType.REPO, database(autopay, "NatWestCalcDataSet"));
            // The second page reads where its first page and its own empty check read.
            Assert.Equal(DBType.MainData, database(pensionStatus, "CompanyDataSet"));
            Assert.Equal(DBType.MainData, database(pensionStatus, "PensionStatusDataSet"));
        }

        [Fact]
        public void AnAuditLogWithNoPreparedFilterReadsTheWholeLog()
        {
            var options = Options();
            // An empty DynamicParameters stands for a prepared filter that has nothing in it.
            options.DynamicParameters = new DynamicParameters();
            var audit = new logact32(new ReportPrerequisites(), options, 1);

            string sql = audit.SqlStatements.Single(s => s.Key == "AuditLogDataSet").SQL;

            // With nothing to filter or sort, the statement must have neither a WHERE nor an ORDER
            // BY clause.
            Assert.DoesNotContain("WHERE", sql);
            Assert.DoesNotContain("ORDER BY", sql);
        }

        [Fact]
        public void CreditReportsForASecondCompanyBankSelectThatBanksPayments()
        {
            // The object initializer runs after the constructor, so the SQL read below must
            // reflect a company bank number set after construction.
            var giro = new Pegasus260Giro(new ReportPrerequisites(), Options(), 1) { _CompanyBankNo = 2 };
            var autopay = new NatWestAutopayPage2(new ReportPrerequisites(), Options(), 1) { _CompanyBankNo = 2 };

            Assert.Contains("EmployeeBanks.FromCompanyBankNo = 2", giro.SqlWhere);
            // Selection goes by the bank the payment comes from, not by the employee's own bank
            // number.
            Assert.DoesNotContain("EmployeeBanks.BankNo", giro.SqlWhere);
            string totals = autopay.SqlStatements.Single(s => s.Key == "NatWestCalcDataSet").SQL;
            Assert.Contains("EmployeeBanks.FromCompanyBankNo = 2", totals);
            // The default bank 1 must not remain in the totals query next to bank 2.
            Assert.DoesNotContain("FromCompanyBankNo = 1", totals);
        }

        [Fact]
        public void CreditReportsShowTheBankDateTheCallerChose()
        {
            var options = Options();
            options.BankDate = new DateTime(2023, 7, 28);
            foreach (var report in new AbstractReport[] { new RoyalBankofScotlandCredit(new ReportPrerequisites(), options, 1),
                new NatWestAutopayPage1(new ReportPrerequisites(), options, 1), new NatWestAutopayPage2(new ReportPrerequisites(), options, 1) })
            {
                // A bare LocalReport serves as the target; PopulateReportParameters sets
                // parameters on it, and GetParameters reads them back.
                var layout = new Microsoft.Reporting.WinForms.LocalReport();
                report.PopulateReportParameters(layout);
                // The date is compared as the single string DateTime.ToString gives in the current
                // culture, so each report must pass BankDate through and not another date.
                Assert.Equal(new[] { options.BankDate.ToString() }, layout.GetParameters().Single(p => p.Name == "BankDate").Values);
            }
        }

        [Fact]
        public void SummaryPayslipAndBacsReportsBuildTheirSelectionAndOrderFromTheOptions()
        {
            var summaryOptions = Options(SortOrder.EmployeeSurname);
            summaryOptions.IncludeLeavers = true;
            var summary = new ShortSummary(new ReportPrerequisites(), summaryOptions, 1);
            var payslip = new LaserPayslip(new ReportPrerequisites(), Options(SortOrder.DeptAlpha), 1);
            var bacs = new bacsout(new ReportPrerequisites(), Options(), 1);

            // Both where clauses end with the payrun period taken from MonthNo, including the
            // summary that has leavers included.
            Assert.EndsWith("EmployeePayments.PayrunPeriodNo=2023105)", summary.SqlWhere);
            Assert.Equal(" Order By Employees.Surname,Employees.Forename1", summary.GetSortOrder());
            Assert.EndsWith("EmployeePayments.PayrunPeriodNo=2023105)", payslip.SqlWhere);
            // DeptAlpha orders by department name, then surname, forename and employee code, so
            // ties within a department fall back to the employee.
            Assert.Equal(" Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1, Employees.EmployeeCode", payslip.GetSortOrder());
            // The BACS selection fixes the pay method, the default company bank 1, the last-paid
            // and last-payrun conditions against period 2023105, and a non-empty sort code.
            Assert.Contains("AND (EmployeePayments.PayMethod = '4' AND EmployeeBanks.FromCompanyBankNo = 1 AND Employees.LastPayRun <> Employees.LastPaid " +
                "AND Employees.LastPaid <> 0 AND Employees.LastPaid <> 2023105) AND (Employees.LastPayRun = 0 OR Employees.LastPayRun = 2023105) " +
                "AND EmployeeBanks.SortCode <> '' ", bacs.SqlWhere);
            // Within one employee, banks come in descending bank number.
            Assert.Equal(" Order By Employees.EmployeeCode, EmployeeBanks.BankNo DESC", bacs.GetSortOrder());
        }

        [Fact]
        public void AReportPackPrintOfThePaymentDeductionSummaryPassesAllAdjustments()
        {
            var options = Options();
            options.IsReportPackPrint = true;
            var report = new PaymentDeductionSummaryYTD(new ReportPrerequisites(), options, 1);
            var layout = new Microsoft.Reporting.WinForms.LocalReport();

            report.PopulateReportParameters(layout);

            // For a report pack print the Adjustment parameter carries the single value "ALL".
            Assert.Equal(new[] { "ALL" }, layout.GetParameters().Single(p => p.Name == "Adjustment").Values);
        }

        [Fact]
        public void SingleFilePublishesAreNamedInThePortalFolderTheViewerGives()
        {
            var options = Options();
            var report = (AbstractReport)new ReportFactoryController(20, 0, ReportType.Summary, new ReportPrerequisites(), options, "Short Summary", "", 0)
                .MakeReport(new System.Collections.Generic.List<string> { "ShortSummary" });
            // These are set after the report is made, so export naming must read the options at
            // export time.
            options.CompanyName = "Demo Ltd";
            options.ExportFileLocation = "last e-mail export.pdf";

            foreach (var type in new[] { PublishType.OpenSpaceSingleFile, PublishType.EpayWindowSingleFile })
            {
                report.PublishFileDirectory = "portal\\" + type + "\\";
                // Export may fail in this environment; Record.Exception swallows any error because
                // only the file name written back to the options is under test.
                Record.Exception(() => report.ExportReport(type, ExportFormats.PDF, ExportDestinations.File, null, 0, "ShortSummary"));
                // Each export replaces the earlier ExportFileLocation with the publish file name
                // of page 0, built from the folder set just before.
                Assert.Equal(report.GetPublishFileName(0), options.ExportFileLocation);
                // The enum name becomes part of the folder, and the name inside it begins with the
                // page index padded to four digits.
                Assert.StartsWith("portal\\" + type + "\\0000 - ", options.ExportFileLocation);
            }
        }

        [Fact]
        public void ADiskOSPublishWritesEveryPageInTheReportsPublishFolder()
        {
            var options = Options();
            options.OutputDestination = Output_Destination.DiskOS;
            options.CompanyName = "Demo Ltd";
            var pages = new System.Collections.Generic.List<string> { "PayrollSummaryPage1", "PayrollSummaryPage2" };
            // A bare "<Report />" layout for each page is enough for ProduceReport to publish it.
            pages.ForEach(page => File.WriteAllText(Path.Combine(options.RDLCLocation, page + ".rdlc"), "<Report />"));
            var report = (AbstractReport)new ReportFactoryController(110, 0, ReportType.Summary, new ReportPrerequisites(), options, "Payroll Summary", "", 0).MakeReport(pages);
            // GetPublishFileName drops a leading "/": the folder is given relative to the current one.
            report.PublishFileDirectory = "diskos-" + Guid.NewGuid().ToString("N") + "/";

            // Every page index must yield its own file, so both pages of the DiskOS publish are
            // checked before the folder is removed.
            Assert.True(report.ProduceReport());
            Assert.True(File.Exists(report.GetPublishFileName(0)));
            Assert.True(File.Exists(report.GetPublishFileName(1)));
            Directory.Delete(report.PublishFileDirectory, true);
        }

        [Fact]
        public void BacsFilesGoToTheCompanyLocationFileOrTheReportPackFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "bacs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The location file for company 1 holds a folder path whose <CompanyNo> placeholder is
            // filled in per company.
            File.WriteAllText(Path.Combine(folder, "BACSLoc.001"), Path.Combine(folder, "Bacs<CompanyNo>") + Environment.NewLine);
            var controller = new ExportController();

            // Company 1 gets the placeholder filled as 0001, a trailing backslash added and the
            // folder created.
            Assert.Equal(Path.Combine(folder, "Bacs0001") + "\\", controller.GetBACSLocation(folder, 1, ""));
            Assert.True(Directory.Exists(Path.Combine(folder, "Bacs0001")));
            // No location file exists for company 2, so the given folder itself is returned.
            Assert.Equal(folder, controller.GetBACSLocation(folder, 2, ""));
            // A non-empty report pack folder overrides the location file and is returned
            // unchanged.
            Assert.Equal("/packs/run1", controller.GetBACSLocation(folder, 1, "/packs/run1"));
        }

        [Fact]
        public void AP11WorkingSheetWhoseReportDatabaseCannotBeMadeIsNotProduced()
        {
            // The application folder holds no rempty32.mdb to copy the report database from.
            var report = new P11WorkingSheetPage2(new ReportPrerequisites(), Options(), 1);
            var messages = new List<string>();
            // PerformPreProcessing shows a modal message box; the modal loop still runs WinForms
            // timers, so this Tick can read the box and close it.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                var box = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault();
                if (box != null)
                {
                    // The message text is held in the box's private msgbox_text field, so it is
                    // read by reflection before the first button is clicked to dismiss the box.
                    messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Controls.OfType<System.Windows.Forms.Button>().First().PerformClick();
                }
            };
            timer.Start();

            bool prepared = report.PerformPreProcessing();
            timer.Stop();

            Assert.False(prepared);
            // Exactly one message is expected, which shows that the failure to create the report
            // database is reported once and stops pre-processing.
            Assert.Equal(new[] { "Unable to print report, An Error Occurred during Pre Processing. Unable to Create Report Database - Check Logs for more information" }, messages);
        }

        [Fact]
        public void PensionRefundsWriteTheEmptyOptOutDateInTheOrderAccessReadsWhateverTheCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // The German culture writes dates day first, so the check below fails if the date
                // literal is built from the current culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                var refunds = new PensionRefunds(new ReportPrerequisites(), Options(), 1);

                // Access date literals between # signs are read month first, and 12/30/1899 is the
                // zero date of OLE Automation, which is what an empty opt-out date holds.
                Assert.Contains("(EmployeePayments.OptOutDate > #12/30/1899#)", refunds.SqlWhere);
            }
            finally
            {
                // The thread's culture is restored even on failure, so later tests on this thread
                // keep theirs.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void TheCisYearToDateSummaryJoinsTheCostCentresItsCostCentreOrderNames()
        {
            var summary = new CISYeartoDateSummary(new ReportPrerequisites(), Options(SortOrder.Cost2_EmpNo), 1);

            // The Cost2_EmpNo order sorts first by cost centre name, which the query can do only
            // if it joins CostCentres.
            Assert.StartsWith(" Order By CostCentres.CostCentreName", summary.GetSortOrder());
            Assert.Contains("JOIN CostCentres ON", summary.SqlStatements.Single(s => s.Key == "YTDSummaryDataSet").SQL);
        }

        [Fact]
        public void PaymentsWithNoTaxPeriodsAreLeftOutWithOrWithoutASelection()
        {
            var admin = new DatabaseAdmin(Options());

            // Even with no selection a WHERE clause is added, so payments with no tax periods are
            // always left out.
            Assert.EndsWith(" WHERE EmployeePayments.taxperiods > 0", admin.BuildEmployeePaymentsSQL("", ""));
            // A selection given alone is joined to the tax-period condition with AND, with two
            // spaces after it.
            Assert.EndsWith(" WHERE EmployeePayments.PayrunPeriodNo=2023105 AND  EmployeePayments.taxperiods > 0",
                admin.BuildEmployeePaymentsSQL("EmployeePayments.PayrunPeriodNo=2023105"));
        }

        [Fact]
        public void ABankFileWhoseEmployeesCannotBeReadIsNotReportedAsWritten()
        {
            var options = Options();
            // CompanyID 1 is set so that the export has a company whose employees it tries to
            // read.
            options.CompanyID = 1;
            var report = new NorthernBankBACS(new ReportPrerequisites(), options, 1);
            // The pages are set by hand, as MakeReport would set them for a BACS report.
            report.Pages = new System.Collections.Generic.List<string> { "BacsSchedule", "NorthernBankBACS" };

            // DATA.MDB cannot be read (no OleDb here), so no bank file is written.
            Assert.False(report.CreateBACSExport());
            // The search covers all subfolders, so no file may appear anywhere under the
            // application folder, including a BACS folder.
            Assert.Empty(Directory.GetFiles(options.ApplicationPath, "*", SearchOption.AllDirectories));
        }
    }
}
