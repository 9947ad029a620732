/*
 * Builds the Company Costs summary. PerformPreProcessing has DatabaseAdmin build the
 * report-database tables this report reads and stores the small employer relief flag.
 * SqlStatements then supplies four named queries, with SqlWhere and GetSortOrder supplying their
 * filter and ordering. PopulateReportParameters and GetParametersForAdvanced pass that flag, with
 * the detail level, period numbers and tax year, on to the report. The relief flag is the state
 * these methods share: it stays false, and is sent as "False", unless PerformPreProcessing has run
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Database;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class CompanyCosts : AbstractSummary
    {
        #region Report Creation Functions
        /// <summary>
        /// Written only by PerformPreProcessing, from DatabaseAdmin.GetSmallEmployerRelief. Read as
        /// text by both parameter methods, where bool.ToString gives "True" or "False".
        /// </summary>
        bool smallEmployerRelief;
        public CompanyCosts(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {

        }

        public override string ReportDescription
        {
            get { return "Company Costs"; }
        }

        public override int ReportId
        {
            get { return 102; }
        }

        /// <summary>
        /// Builds six parameters but sends only five of them for tax year 2017 and later. PeriodNo,
        /// which carries Options.MonthNo, goes to the report only for earlier years.
        /// LocalReport.SetParameters throws for a parameter name the loaded report does not
        /// declare, so each list has to match the report definition used for that year.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            try
            {
                ReportParameter DetailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
                ReportParameter WeekNo = new ReportParameter("WeekNo", WeekPeriodNo);
                ReportParameter MonthNo = new ReportParameter("MonthNo", MonthPeriodNo);
                ReportParameter TaxYear = new ReportParameter("TaxYear", Options.TaxYear.ToString());
                ReportParameter SmallEmployerRelief = new ReportParameter("SmallEmployerRelief", this.smallEmployerRelief.ToString());
                ReportParameter PeriodNo = new ReportParameter("PeriodNo", Options.MonthNo.ToString());
                // Example: TaxYear 2016 takes the else branch and sends six parameters including
                // PeriodNo. TaxYear 2017 sends the first five only.
                if (Options.TaxYear >= 2017)
                {
                    report.SetParameters(new ReportParameter[] { DetailLevel, WeekNo, MonthNo, TaxYear, SmallEmployerRelief });
                }
                else
                {
                    report.SetParameters(new ReportParameter[] { DetailLevel, WeekNo, MonthNo, TaxYear, SmallEmployerRelief, PeriodNo });
                }
            }
            catch(Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The dictionary uses a case-insensitive invariant comparer, so a lookup of
        /// "smallemployerrelief" finds the same entry. Only the relief flag is supplied, as "True"
        /// or "False".
        /// </summary>
        protected override Dictionary<string, string> GetParametersForAdvanced()
        {
            Dictionary<string, string> CustomPrams = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

            // Add small employer relief
            CustomPrams.Add("SmallEmployerRelief", (this.smallEmployerRelief.ToString()));
            return CustomPrams;
        }

        /// <summary>
        /// Builds a new list on every read. The header query runs against the main database; the
        /// other three run against the report database that preprocessing fills. Only the costs
        /// entry passes the extra true argument. The data set names are the names the report binds
        /// to.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                List<SQLStatement> SQLStatements = new List<SQLStatement>();

                SQLStatements.Add(new SQLStatement(DBType.Main, "HeaderDataSet", CompanySQL));
                SQLStatements.Add(new SQLStatement(DBType.ReportDatabase, "CompanyCostsDataSet", CompanyCostsSQL, true));

                //This gets rid of the warnings
                SQLStatements.Add(new SQLStatement(DBType.ReportDatabase, "EmpAllowDataSet", EmpAllowSQL));
                SQLStatements.Add(new SQLStatement(DBType.ReportDatabase, "AppLevyDataSet", AppLevySQL));

                return SQLStatements;
            }
        }

        /// <summary>
        /// Returns every row of EmpAllow with no filter of its own. CreateEmpAllow builds this
        /// table for Options.TaxYear during preprocessing.
        /// </summary>
        public string EmpAllowSQL
        {
            get 
            {
                return "SELECT EmpAllow, EmpAllowYTD, MonthNo FROM EmpAllow ";
            }
        }

        /// <summary>
        /// Returns every AppLevy row with its month number, this-period value and year-to-date
        /// value. There is no filter in the text.
        /// </summary>
        public string AppLevySQL
        {
            get
            {
                return "SELECT MonthNo, AppLevyTP, AppLevyYTD FROM AppLevy ";
            }
        }

        /// <summary>
        /// Builds Access-style SQL (IIF, IsNull, nested parenthesised joins) starting from
        /// CompanyCosts. Departments, employees, adjustment groups and payments are all
        /// left-joined, so a costs row is kept even when a joined table has no match. Unmatched
        /// columns then come back null, which the IIF wrappers below turn into 0.
        /// </summary>
        public string CompanyCostsSQL
        {
            get
            {
                StringBuilder sql = new StringBuilder();

                // An employee with no AdjGroups row yields nulls here. IIF(IsNull(x),0,x) turns
                // each into 0, so report sums see numbers. For example, a missing Group2YTD
                // becomes 0.
                sql.Append(" SELECT IIF(IsNull(AdjGroups.Group2YTD),0,AdjGroups.Group2YTD) AS Group2YTD ");
                sql.Append(" ,IIF(IsNull(AdjGroups.Group11YTD),0,AdjGroups.Group11YTD) AS Group11YTD ");
                sql.Append(" ,IIF(IsNull(AdjGroups.Group13YTD),0,AdjGroups.Group13YTD) AS Group13YTD ");
                sql.Append(" ,IIF(IsNull(AdjGroups.Group15YTD),0,AdjGroups.Group15YTD) AS Group15YTD ");
                sql.Append(" ,IIF(IsNull(AdjGroups.Group17YTD),0,AdjGroups.Group17YTD) AS Group17YTD ");
                sql.Append(" ,CompanyCosts.TaxPaidYTD ");
                sql.Append(" ,CompanyCosts.PreviousEmploymentTaxPaid ");
                sql.Append(" ,CompanyCosts.EmployerNIYTD ");
                sql.Append(" ,CompanyCosts.EmployeeNIYTD ");
                sql.Append(" ,CompanyCosts.SSPYTD ");
                sql.Append(" ,CompanyCosts.SMPYTD ");
                sql.Append(" ,CompanyCosts.SalaryYTD ");
                sql.Append(" ,CompanyCosts.HolidayTakenYTD ");
                sql.Append(" ,CompanyCosts.BeforeTaxAdditionsYTD ");
                sql.Append(" ,CompanyCosts.AfterTaxAdditionsYTD ");
                sql.Append(" ,CompanyCosts.BeforeTaxDeductionsYTD ");
                sql.Append(" ,CompanyCosts.AfterTaxDeductionsYTD ");
                sql.Append(" ,CompanyCosts.TotalHoursPayYTD ");
                sql.Append(" ,CompanyCosts.ActualPayYTD ");
                sql.Append(" ,CompanyCosts.HolidayValueYTD ");
                sql.Append(" ,CompanyCosts.HolidayPeriod ");
                sql.Append(" ,CompanyCosts.StudentLoanYTD ");
                sql.Append(" ,CompanyCosts.TaxCreditYTD ");
                sql.Append(" ,CompanyCosts.SAPYTD ");
                sql.Append(" ,CompanyCosts.SPPYTD ");
                sql.Append(" ,CompanyCosts.SPBPYTD ");
                sql.Append(" ,CompanyCosts.SNCPYTD ");
                sql.Append(" ,CompanyCosts.ASPPYTD ");
                sql.Append(" ,CompanyCosts.Class1AYTD ");
                // An empty-string or null department name is returned as the literal 'BLANK', so
                // every row has a non-empty DepartmentName. When no department row matches, the
                // left join gives null and the row also gets 'BLANK'.
                sql.Append(" ,IIF(CompanyDepartments.DepartmentName = '' ");
                sql.Append(" OR IsNull(CompanyDepartments.DepartmentName), 'BLANK', CompanyDepartments.DepartmentName) AS DepartmentName ");
                sql.Append(" ,EmployeePayments.PayrollDate ");
                // These payment year-to-date columns get an EmpPay prefix because CompanyCosts
                // columns with the same names (SMPYTD, SAPYTD, SPPYTD, ASPPYTD) are already
                // selected above. Without the alias the result would hold two columns with one
                // name.
                sql.Append(" ,IIF(IsNull(EmployeePayments.SMPYTD),0,EmployeePayments.SMPYTD) AS EmpPaySMPYTD ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.SAPYTD),0,EmployeePayments.SAPYTD) AS EmpPaySAPYTD ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.SPPYTD),0,EmployeePayments.SPPYTD) AS EmpPaySPPYTD ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.ASPPYTD),0,EmployeePayments.ASPPYTD) AS EmpPayASPPYTD ");
                sql.Append(" ,Employees.EmployeeCode ");
                sql.Append(" ,Employees.Surname ");
                sql.Append(" ,Employees.Forename1 ");
                sql.Append(" ,Employees.Forename2 ");
                sql.Append(" ,EmployeePayments.NIPeriods ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.NIAdjEmployer),0,EmployeePayments.NIAdjEmployer) AS NIAdjEmployer ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.NIAdjEmployee),0,EmployeePayments.NIAdjEmployee) AS NIAdjEmployee ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.SalaryPaidTP),0,EmployeePayments.SalaryPaidTP) AS SalaryPaidTP ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.TaxPaidTP),0,EmployeePayments.TaxPaidTP) AS TaxPaidTP ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.EmployeeNITP),0,EmployeePayments.EmployeeNITP) AS EmployeeNITP ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.EmployerNITP),0,EmployeePayments.EmployerNITP) AS EmployerNITP ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.SMPPaidTP),0,EmployeePayments.SMPPaidTP) AS SMPPaidTP ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.SSPPaidTP),0,EmployeePayments.SSPPaidTP) AS SSPPaidTP ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.ActualPayTP),0,EmployeePayments.ActualPayTP) AS ActualPayTP ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.BeforeTaxAdditionsTP),0,EmployeePayments.BeforeTaxAdditionsTP) AS BeforeTaxAdditionsTP ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.AfterTaxAdditionsTP),0,EmployeePayments.AfterTaxAdditionsTP) AS AfterTaxAdditionsTP ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.BeforeTaxDeductionsTP),0,EmployeePayments.BeforeTaxDeductionsTP) AS BeforeTaxDeductionsTP ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.AfterTaxDeductionsTP),0,EmployeePayments.AfterTaxDeductionsTP) AS AfterTaxDeductionsTP ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.TotalHoursPayTP),0,EmployeePayments.TotalHoursPayTP) AS TotalHoursPayTP ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.HolidayTakenTP),0,EmployeePayments.HolidayTakenTP) AS HolidayTakenTP ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.HolidayValueTP),0,EmployeePayments.HolidayValueTP) AS HolidayValueTP ");
                // Renamed to EmpPayHolidayPeriod because CompanyCosts.HolidayPeriod is already
                // selected. A null value here becomes 0.
                sql.Append(" ,IIF(IsNull(EmployeePayments.HolidayPeriod),0,EmployeePayments.HolidayPeriod) AS EmpPayHolidayPeriod ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.NIRebateEETP),0,EmployeePayments.NIRebateEETP) AS NIRebateEETP ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.StudentLoanTP),0,EmployeePayments.StudentLoanTP) AS StudentLoanTP ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.TaxCreditTP),0,EmployeePayments.TaxCreditTP) AS TaxCreditTP ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.SAPPaidTP),0,EmployeePayments.SAPPaidTP) AS SAPPaidTP ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.SPPPaidTP),0,EmployeePayments.SPPPaidTP) AS SPPPaidTP ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.ASPPPaidTP),0,EmployeePayments.ASPPPaidTP) AS ASPPPaidTP ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.SPBPPaidTP),0,EmployeePayments.SPBPPaidTP) AS SPBPPaidTP ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.SNCPPaidTP),0,EmployeePayments.SNCPPaidTP) AS SNCPPaidTP ");
                sql.Append(" ,IIF(IsNull(EmployeePayments.Class1ATP),0,EmployeePayments.Class1ATP) AS Class1ATP ");
                sql.Append(" ,IIF(IsNull(AdjGroups.Group2TP),0,AdjGroups.Group2TP) AS Group2TP ");
                sql.Append(" ,IIF(IsNull(AdjGroups.Group11TP),0,AdjGroups.Group11TP) AS Group11TP ");
                sql.Append(" ,IIF(IsNull(AdjGroups.Group13TP),0,AdjGroups.Group13TP) AS Group13TP ");
                sql.Append(" ,IIF(IsNull(AdjGroups.Group15TP),0,AdjGroups.Group15TP) AS Group15TP ");
                sql.Append(" ,IIF(IsNull(AdjGroups.Group17TP),0,AdjGroups.Group17TP) AS Group17TP ");
                sql.Append(" ,EmployeePayments.EmployeeNo ");
                // Picks HolidayTakenTP when HolidayPeriod is 'A' and HolidayValueTP otherwise. The
                // whole choice is repeated inside IsNull so that a null pick becomes 0. For
                // example, period 'A' with HolidayTakenTP null gives 0 even if HolidayValueTP is
                // 12.5. A null HolidayPeriod makes the comparison null, which IIF treats as false,
                // so HolidayValueTP is used.
                sql.Append(" ,IIF(IsNull(IIF(EmployeePayments.HolidayPeriod = 'A', EmployeePayments.HolidayTakenTP, EmployeePayments.HolidayValueTP)),0,IIF(EmployeePayments.HolidayPeriod = 'A', EmployeePayments.HolidayTakenTP, EmployeePayments.HolidayValueTP)) AS HolidayAmount ");
                // Access needs every join after the first wrapped in parentheses, hence the
                // nesting. Payments are matched on both pay-run period and employee number, so
                // each costs row meets the payment for the same employee and pay run only.
                sql.Append(" FROM (\t( (CompanyCosts LEFT JOIN CompanyDepartments ON CompanyCosts.DepartmentNo = CompanyDepartments.DepartmentID ");
                sql.Append(" ) LEFT JOIN Employees ON CompanyCosts.EmployeeNo = Employees.EmployeeNo ");
                sql.Append(" ) LEFT JOIN AdjGroups ON (CompanyCosts.EmployeeNo = AdjGroups.EmployeeNo)) ");
                sql.Append(" LEFT JOIN EmployeePayments ON (CompanyCosts.PayrunPeriodNo = EmployeePayments.PayrunPeriodNo) ");
                sql.Append(" AND (CompanyCosts.EmployeeNo = EmployeePayments.EmployeeNo) ");

                return sql.ToString();
            }
        }

        /// <summary>
        /// Override the SqlWhere and use this to add any further conditions needed.
        /// </summary>
        public override string SqlWhere
        {
            // Adds a condition only when leavers are set to Zero: it limits rows to ActiveStatus
            // 1, 2 or 3. For any other setting it returns an empty string and adds no condition.
            get
            {
                StringBuilder sql = new StringBuilder();

                if (base.PreRequisites.LeaversOnSummary == LeaversOnSummaryPrereq.Zero)
                {
                    if (!String.IsNullOrWhiteSpace(sql.ToString()))
                    {
                        sql.Append(" AND ");
                    }

                    sql.Append(" (ActiveStatus = 1 or ActiveStatus = 2 or ActiveStatus = 3) ");
                }

                return sql.ToString();
            }
        }

        /// <summary>
        /// Ignores Options.Order. Rows always sort by department name, then by the internal
        /// employee number.
        /// </summary>
        public override string GetSortOrder()
        {
            return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeNo ";

        }

        /// <summary>
        /// The table steps run only when base preprocessing returns true. They run in order, and
        /// the first exception skips the remaining steps, is shown through
        /// ShowPreprocessingErrorMessage, and leads to false. Progress is reported as 75 on
        /// success, on failure and when the base step fails.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin adminDatabase = new DatabaseAdmin(Options);

            if (base.PerformPreProcessing())
            {
                try
                {
                    adminDatabase.CreateREPOCompanyCosts(Options, false);
                    smallEmployerRelief = adminDatabase.GetSmallEmployerRelief();
                    adminDatabase.CreateEmpAllow(Options.TaxYear);
                    // The Company form of the period string limits the pay and deduction table
                    // built next.
                    string sPeriodString = this.GetPeriodString(PeriodStringType.Company);
                    adminDatabase.CreateREPOPayDedsTable(Options, sPeriodString);
                    bool bAddSortLabels = true;
                    // Passes true so that the adjustment groups table is built with sort labels.
                    adminDatabase.CreateAdjustmentGroupsTable(Options, bAddSortLabels);
                    ReportPercentageCompleted(75);
                    return true;
                }
                catch (Exception ex)
                {
                    ShowPreprocessingErrorMessage(ex);
                }
            }
            ReportPercentageCompleted(75);
            return false;
        }
        #endregion
    }
}
