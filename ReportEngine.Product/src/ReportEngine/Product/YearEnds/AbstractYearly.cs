/*
 * Shared base for tax-year reports that read year-to-date pay figures. It supplies a company
 * header query and a year-to-date query that joins Employees, CompanyCosts, CompanyDepartments and
 * Employees2, and it builds the WHERE clause that decides which employees appear. Subclasses
 * override the SQL properties and SqlStatements to change the data set, and inherit the filter,
 * publish naming, parameters and pre-processing. PerformPreProcessing first runs the base class's
 * work, then creates the working copies of departments, cost centres, employees and company costs,
 * reporting progress between steps. PrepareAdvancedReport passes the same SqlWhere and
 * GetSortOrder results to the advanced report engine.
 */
using System.Collections.Generic;
using System.Text;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.YearEnds
{
    public abstract class AbstractYearly : AbstractReport
    {
        public AbstractYearly(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// The company header comes from the SQL Server database and the year-to-date rows come
        /// from the Jet database. The extra true argument is set only on the year-to-date
        /// statement.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return (new List<SQLStatement>()
                {
                    new SQLStatement(DBType.SQLServer, "HeaderDataSet", CompanySQL),
                    new SQLStatement(DBType.JetEngine, "YTDDataSet", YTDSQL, true)
                });
            }
        }

        public override ReportType Type
        {
            get { return (ReportType.Yearly); }
        }

        /// <summary>
        /// A non-blank bespoke clause in the options replaces the whole generated filter. Otherwise
        /// conditions are joined in a fixed order: access level, employee selection,
        /// product-specific selection, pay frequency, leavers, and finally the activity test.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Options.BespokeWhereClause))
                {
                    StringBuilder joinSb = new StringBuilder();
                    // The helper receives the builder as built so far, and whatever string it
                    // returns is appended. The next two calls follow the same pattern.
                    joinSb.Append(GetAccessLevelSQL(joinSb));
                    joinSb.Append(GetEmployeeSelectionSQL(joinSb));
                    // The additional selection is added only for the ePayroll and iPayroll
                    // products.
                    if (Options.PayrollProduct == ReportEngine.Common.Enums.Product.ePayroll || Options.PayrollProduct == ReportEngine.Common.Enums.Product.iPayroll)
                    {
                        joinSb.Append(GetAdditionalSelectionSQL(joinSb));
                    }

                    // A frequency filter is added only when exactly one of WeekNo or MonthNo is
                    // non-zero. WeekNo 0 with MonthNo 3 keeps employees whose LastPeriodWeeklyPaid
                    // is false, and WeekNo 12 with MonthNo 0 keeps those whose
                    // LastPeriodWeeklyPaid is true. If both are zero or both are non-zero, neither
                    // filter is added.
                    if (Options.WeekNo == 0 && Options.MonthNo != 0)
                    {
                        // Each condition is preceded by AND only when the builder already holds
                        // text, so the clause never starts with a dangling AND.
                        if (!string.IsNullOrWhiteSpace(joinSb.ToString()))
                        {
                            joinSb.Append(" AND ");
                        }
                        joinSb.Append("Employees.LastPeriodWeeklyPaid = false ");
                    }
                    if (Options.WeekNo != 0 && Options.MonthNo == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(joinSb.ToString()))
                        {
                            joinSb.Append(" AND ");
                        }
                        joinSb.Append("Employees.LastPeriodWeeklyPaid = true ");
                    }

                    // ActiveStatus = 1 is required only when the prerequisites say leavers are
                    // excluded from the summary.
                    if (PreRequisites.LeaversOnSummary == LeaversOnSummaryPrereq.Exclude)
                    {
                        if (!string.IsNullOrWhiteSpace(joinSb.ToString()))
                        {
                            joinSb.Append(" AND ");
                        }
                        joinSb.Append(" Employees.ActiveStatus = 1");
                    }

                    if (!string.IsNullOrWhiteSpace(joinSb.ToString()))
                    {
                        joinSb.Append(" AND ");
                    }

                    // This closing block is always added, so a generated clause is never empty. It
                    // drops ActiveStatus 4 and requires a positive value in at least one listed
                    // current or initial figure. For example, an employee whose only non-zero
                    // figure is InitialSSPYTD 50 is kept, while one with every figure zero or null
                    // is not. The referenced tables are the ones joined in YTDSQL.
                    joinSb.Append("((Employees.ActiveStatus <> 4) AND (");
                    joinSb.Append("(CompanyCosts.NetPayYTD > 0)");
                    joinSb.Append(" OR (Employees.InitialNetPayYTD > 0)");
                    joinSb.Append(" OR (CompanyCosts.GrossTaxableYTD > 0)");
                    joinSb.Append(" OR (Employees.InitialGrossTaxableYTD > 0)");
                    joinSb.Append(" OR (Employees.InitialEmployerNIYTD > 0)");
                    joinSb.Append(" OR (CompanyCosts.EmployerNIYTD > 0)");
                    joinSb.Append(" OR (Employees.InitialSSPYTD > 0)");
                    joinSb.Append(" OR (Employees2.InitialSPBPYTD > 0)");
                    joinSb.Append(" OR (Employees2.InitialSNCPYTD > 0)");
                    joinSb.Append(" OR (CompanyCosts.SSPYTD > 0)");
                    joinSb.Append("))");
                    return (joinSb.ToString());
                }

                return (Options.BespokeWhereClause);
            }
        }

        /// <summary>
        /// The prefix is the TaxYear value, a space, and then OpenSpacePeriodString.
        /// </summary>
        public override string PublishFilePrefix
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(Options.TaxYear);
                sb.Append(" ");
                sb.Append(OpenSpacePeriodString);
                return (sb.ToString());
            }
        }

        /// <summary>
        /// A page suffix is added only when the report has more than one page, and it is numbered
        /// from 1. pageNumber 0 appends " Page1" and pageNumber 2 appends " Page3"; a negative
        /// pageNumber adds nothing.
        /// </summary>
        protected override void IncludePageNumberInPublishName(int pageNumber, StringBuilder pageNameBuilder)
        {
            if (Pages.Count > 1 && pageNumber >= 0)
            {
                pageNameBuilder.Append(" Page" + (pageNumber + 1).ToString());
            }
        }

        /// <summary>
        /// The description comes from ReportDescriptionOverride unless a subclass overrides this
        /// property, as both yearly reports in this document do.
        /// </summary>
        public override string ReportDescription => (ReportDescriptionOverride);

        public virtual string CompanySQL
        {
            get
            {
                return ("SELECT Name, ReportOptionsString FROM Company");
            }
        }

        /// <summary>
        /// Employees is the left-most table and every other table is attached by LEFT joins, so
        /// each employee is returned even without CompanyCosts, department or Employees2 rows;
        /// those columns are then null. An employee with several CompanyCosts rows appears once per
        /// row. The CompanyCosts previous-employment tax column is aliased so it does not clash
        /// with the Employees column of the same name.
        /// </summary>
        public virtual string YTDSQL
        {
            get
            {
                return ("SELECT CompanyCosts.GrossTaxableYTD, CompanyCosts.PreviousEmploymentGrossTaxable" +
                       ", CompanyCosts.TaxPaidYTD, CompanyCosts.EmployerNIYTD, CompanyCosts.EmployeeNIYTD, CompanyCosts.SSPYTD" +
                       ", CompanyCosts.SMPYTD, CompanyCosts.NetPayYTD, Employees.ActiveStatus, Employees.NewEmployee, Employees.EmployeeCode" +
                       ", Employees.Surname, Employees.Forename1, Employees.Forename2, Employees.PreviousEmploymentGross, Employees.PreviousEmploymentTaxPaid" +
                       ", Employees.InitialGrossTaxableYTD, Employees.InitialTaxPaidYTD, Employees.InitialEmployerNIYTD, Employees.InitialEmployeeNIYTD" +
                       ", Employees.InitialSSPYTD, Employees.InitialSMPYTD, Employees.InitialNetPayYTD, Employees.CurrentPayFrequency" +
                       ", CompanyDepartments.DepartmentName, CompanyCosts.PreviousEmploymentTaxPaid AS CompanyCostsPreviousEmploymnetTaxPaid" +
                       ", Employees.NINo, Employees.DOB, Employees.StartDate, Employees.FinishDate, Employees.CurrentTaxCode, Employees.Week1" +
                       ", Employees.InitialSAPYTD, Employees.InitialSPPYTD, Employees.InitialASPPYTD, CompanyCosts.StudentLoanYTD" +
                       ", CompanyCosts.SAPYTD, CompanyCosts.SPPYTD, CompanyCosts.ASPPYTD, Employees.InitialStudentLoan, Employees2.InitialSPBPYTD" +
                       ", CompanyCosts.SPBPYTD, Employees2.InitialSNCPYTD, CompanyCosts.SNCPYTD" +
                       " FROM ((Employees LEFT OUTER JOIN (CompanyCosts LEFT OUTER JOIN CompanyDepartments ON" +
                       " CompanyCosts.DepartmentNo = CompanyDepartments.DepartmentID) ON Employees.EmployeeNo = CompanyCosts.EmployeeNo) LEFT JOIN" +
                       " Employees2 ON Employees.EmployeeNo = Employees2.EmployeeNo)");
            }
        }

        /// <summary>
        /// Same columns and joins as YTDSQL, plus the cost centre name and the Class 1A figures.
        /// CostCentres is matched through the same CompanyCosts.DepartmentNo column used for the
        /// department join.
        /// </summary>
        public virtual string YearToDateSQL
        {
            get
            {
                return ("SELECT CompanyCosts.GrossTaxableYTD, CompanyCosts.PreviousEmploymentGrossTaxable" +
                        ", CompanyCosts.TaxPaidYTD, CompanyCosts.EmployerNIYTD, CompanyCosts.EmployeeNIYTD, CompanyCosts.SSPYTD" +
                        ", CompanyCosts.SMPYTD, CompanyCosts.NetPayYTD, Employees.ActiveStatus, Employees.NewEmployee, Employees.EmployeeCode" +
                        ", Employees.Surname, Employees.Forename1, Employees.Forename2, Employees.PreviousEmploymentGross, Employees.PreviousEmploymentTaxPaid" +
                        ", Employees.InitialGrossTaxableYTD, Employees.InitialTaxPaidYTD, Employees.InitialEmployerNIYTD, Employees.InitialEmployeeNIYTD" +
                        ", Employees.InitialSSPYTD, Employees.InitialSMPYTD, Employees.InitialNetPayYTD, Employees.CurrentPayFrequency" +
                        ", CompanyDepartments.DepartmentName, CompanyCosts.PreviousEmploymentTaxPaid AS CompanyCostsPreviousEmploymnetTaxPaid" +
                        ", Employees.NINo, Employees.DOB, Employees.StartDate, Employees.FinishDate, Employees.CurrentTaxCode, Employees.Week1" +
                        ", Employees.InitialSAPYTD, Employees.InitialSPPYTD, Employees.InitialASPPYTD, CompanyCosts.StudentLoanYTD" +
                        ", CompanyCosts.SAPYTD, CompanyCosts.SPPYTD, CompanyCosts.ASPPYTD, Employees.InitialStudentLoan" +
                        ", CostCentres.CostCentreName, CompanyCosts.Class1AYTD, Employees2.InitialClass1AYTD, Employees2.InitialSPBPYTD" +
                        ", CompanyCosts.SPBPYTD, Employees2.InitialSNCPYTD, CompanyCosts.SNCPYTD" +
                       " FROM ((Employees LEFT JOIN (CompanyCosts LEFT JOIN CompanyDepartments ON" +
                       " CompanyCosts.DepartmentNo = CompanyDepartments.DepartmentID) ON Employees.EmployeeNo = CompanyCosts.EmployeeNo) LEFT JOIN" +
                       " Employees2 ON Employees.EmployeeNo = Employees2.EmployeeNo) LEFT JOIN CostCentres ON CompanyCosts.DepartmentNo = CostCentres.MyKey " +
                       "");
            }
        }

        /// <summary>
        /// Each value is sent as a string via ToString, so the LeaversOnSummary enum arrives as its
        /// member name, such as Exclude.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter DetailLevelParameter = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            ReportParameter OrderParameter = new ReportParameter("Order", Options.Order.ToString());
            ReportParameter WeekFromNoParameter = new ReportParameter("WeekFromNo", Options.WeekNo.ToString());
            ReportParameter MonthFromNoParameter = new ReportParameter("MonthFromNo", Options.MonthNo.ToString());
            ReportParameter TaxYearParameter = new ReportParameter("TaxYear", Options.TaxYear.ToString());
            ReportParameter IncludeLeaversParameter = new ReportParameter("IncludeLeavers", PreRequisites.LeaversOnSummary.ToString());
            report.SetParameters(new[] { DetailLevelParameter, WeekFromNoParameter, MonthFromNoParameter, OrderParameter, TaxYearParameter, IncludeLeaversParameter });
        }

        /// <summary>
        /// The base pre-processing must succeed before any working table is built; if it fails,
        /// nothing in the try block runs. An exception from any step is shown in a message box and
        /// not rethrown. Both failure paths report 75 percent and return false, so callers see only
        /// the boolean.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin dbAdmin = new DatabaseAdmin(Options);
            if (base.PerformPreProcessing())
            {
                try
                {
                    // Progress is reported after each step, at 57, 65, 70 and then 75 percent.
                    dbAdmin.CreateREPOCompanyDepartments();
                    ReportPercentageCompleted(57);
                    dbAdmin.CopyCostCentresToREPO();
                    ReportPercentageCompleted(65);
                    dbAdmin.CreateREPOEmployees();
                    ReportPercentageCompleted(70);
                    dbAdmin.CreateREPOCompanyCosts(Options, false);
                    ReportPercentageCompleted(75);
                    return (true);
                }
                catch (System.Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. "
                        + ex.Message, "Print Report Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
            ReportPercentageCompleted(75);
            return (false);
        }

        /// <summary>
        /// For an .rdlx name, compared case-insensitively, a file with an extra trailing "e" is
        /// used instead if it exists on disk; for example, Report.rdlx becomes Report.rdlxe.
        /// Otherwise the name is used unchanged.
        /// </summary>
        public override bool PrepareAdvancedReport(string reportName)
        {
            if (reportName.ToLower().EndsWith(".rdlx"))
            {
                string newFileName = reportName + "e";
                if (System.IO.File.Exists(newFileName))
                {
                    reportName = newFileName;
                }
            }
            // Margins are loaded before the engine is created. The engine receives the same filter
            // and sort order used elsewhere, and the method returns true whenever no exception is
            // thrown.
            LoadMargins();
            AdvancedReportEngine = new global::AdvancedReportEngine.Engine(this,
                                                                    reportName,
                                                                    SqlWhere,
                                                                    GetSortOrder(),
                                                                    null);

            AdvancedReport = AdvancedReportEngine.PrepareReport(EarnieReportParameters, 0, "ALL");
            return (true);
        }


        protected override void PrintAdvancedReport()
        {
            AdvancedReportEngine.PrintReport();
        }

        /// <summary>
        /// Additional pages are built by the report factory from the given type, prerequisites,
        /// options and report name.
        /// </summary>
        public override IReport MakeAdditionalPage(ReportType type, ReportPrerequisites preReq, ReportOptions options,
            string reportName)
        {
            return (Factories.ReportFactory.Make(type, preReq, options, reportName));
        }
    }
}
