namespace ReportEngine.Product.ReportClasses.Summary
{
    using System.Text;

    using Microsoft.Reporting.WinForms;

    using ReportEngine.Common.Database;
    using ReportEngine.Common.Enums;
    using ReportEngine.Common.Utilities;

    /// <summary>
    /// Payment Summary With Year To Dates with columns for payment this year 
    /// and last year. This will bring back Year to Dates as well as period figures to compare a tax period with the previous year.
    /// </summary>
    public class PaymentSummarywithYearToDates : AbstractSummary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PaymentSummarywithYearToDates"/> class.
        /// </summary>
        /// <param name="preRequisites">
        /// The prerequisites.
        /// </param>
        /// <param name="options">
        /// The options.
        /// </param>
        /// <param name="operatorId">
        /// The operatorId id.
        /// </param>
        public PaymentSummarywithYearToDates(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// Gets ReportDescription.
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                return "Payroll Summary with Year To Dates";
            }
        }

        /// <summary>
        /// Gets ReportId.
        /// </summary>
        public override int ReportId
        {
            get
            {
                return 112;
            }
        }

        /// <summary>
        /// Populates the Report with its parameters which is different for each report.
        /// </summary>
        /// <param name="report">
        /// The report.
        /// </param>
        public override void PopulateReportParameters(Microsoft.Reporting.WinForms.LocalReport report)
        {
            // These parameter names must match the report definition. IncludeLeavers passes the
            // prerequisite's enum name as text.
            var detailLevel = new ReportParameter("DetailLevel", this.PreRequisites.DeptCoTotals.ToString());
            var order = new ReportParameter("Order", this.Options.Order.ToString());
            var weekParam = new ReportParameter("WeekNo", this.WeekPeriodNo);
            var monthParam = new ReportParameter("MonthNo", this.MonthPeriodNo);
            var taxYear = new ReportParameter("TaxYear", this.Options.TaxYear.ToString());
            var leavers = new ReportParameter("IncludeLeavers", this.PreRequisites.LeaversOnSummary.ToString());

            report.SetParameters(new[] { detailLevel, order, weekParam, monthParam, taxYear, leavers });
        }

        /// <summary>
        /// Gets SqlStatements.
        /// </summary>
        public override System.Collections.Generic.List<SQLStatement> SqlStatements
        {
            get
            {
                // Unlike the header, the YTD data set is read through the Access connection, which
                // relies on PerformPreProcessing first building the CompanyCosts table.
                return new System.Collections.Generic.List<SQLStatement>
                    {
                        //// First is the Header Data Set.
                        new SQLStatement(DBType.SQLServer, "HeaderDataSet", this.CompanySQL), 
                        new SQLStatement(DBType.Access, "PaymentSummaryYTDDataSet", this.PaymentSummaryWithYTDsSQL, true)
                    };
            }
        }

        /// <summary>
        /// The get period sql.
        /// </summary>
        /// <param name="builder">
        /// The builder.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public override string GetPeriodSQL(StringBuilder builder)
        {
            //// As the function uses values stored away in a different table we overwrite it to get the required effect
            return string.Empty;
        }

        /// <summary>
        /// Gets PaymentSummaryWithYTDsSQL.
        /// </summary>
        public virtual string PaymentSummaryWithYTDsSQL
        {
            get
            {
                // CompanyCosts drives the joins, so an employee with cost rows appears even with
                // no payment row. In that case the period (TP) columns come back null.
                return "SELECT CompanyCosts.TaxPaidYTD, CompanyCosts.SSPYTD, CompanyCosts.SMPYTD, CompanyCosts.ActualPayYTD, "
                       + "CompanyCosts.TotalHoursPayYTD, CompanyCosts.SalaryYTD, CompanyCosts.HolidayPeriod, "
                       + "CompanyCosts.GrossTaxableYTD, CompanyCosts.EmployerNIYTD, CompanyCosts.EmployeeNIYTD, "
                       + "CompanyCosts.AfterTaxAdditionsYTD, CompanyCosts.AfterTaxDeductionsYTD, CompanyCosts.HolidayTakenYTD, "
                       + "CompanyCosts.BeforeTaxAdditionsYTD, CompanyCosts.BeforeTaxDeductionsYTD, CompanyCosts.HolidayValueYTD, "
                       + "CompanyCosts.SAPYTD, CompanyCosts.SPPYTD, CompanyCosts.DepartmentNo, "
                       + "EmployeePayments.SMPPaidTP, EmployeePayments.SSPPaidTP, EmployeePayments.GrossTaxableTP, "
                       + "EmployeePayments.TaxPaidTP, EmployeePayments.PayrollDate, EmployeePayments.ActualPayTP, "
                       + "EmployeePayments.TotalHoursPayTP, EmployeePayments.SalaryPaidTP, "
                       + "EmployeePayments.BeforeTaxAdditionsTP, EmployeePayments.BeforeTaxDeductionsTP, "
                       + "EmployeePayments.HolidayTakenTP, EmployeePayments.HolidayValueTP, "
                       + "EmployeePayments.EmployerNITP, EmployeePayments.EmployeeNITP, EmployeePayments.AfterTaxAdditionsTP, "
                       + "EmployeePayments.AfterTaxDeductionsTP, EmployeePayments.SAPPaidTP, EmployeePayments.SPPPaidTP, "
                       + "EmployeePayments.NIAdjEmployee, EmployeePayments.NIAdjEmployer, "
                       + "Employees.EmployeeCode, Employees.Surname, Employees.Forename1, Employees.Forename2, Employees.ActiveStatus, "
                       + "Employees.NINo, Employees.PreviousEmploymentGross, Employees.PreviousEmploymentTaxPaid, Employees.NewEmployee, "
                       + "Employees.InitialTaxPaidYTD, Employees.InitialGrossTaxableYTD, Employees.EmployeeNo, Employees.FinishDate, CompanyDepartments.DepartmentName, "
                       + "EmployeePayments.ASPPPaidTP, CompanyCosts.ASPPYTD, CompanyCosts.Class1AYTD, EmployeePayments.Class1ATP, EmployeePayments.SPBPPaidTP, CompanyCosts.SPBPYTD, EmployeePayments.SNCPPaidTP, CompanyCosts.SNCPYTD "
                       + "FROM ((("
                       + "CompanyCosts LEFT OUTER JOIN EmployeePayments "
                       + "ON CompanyCosts.EmployeeNo = EmployeePayments.EmployeeNo) "
                       + "LEFT OUTER JOIN CompanyDepartments "
                       + "ON CompanyCosts.DepartmentNo = CompanyDepartments.DepartmentID) "
                       + "LEFT OUTER JOIN Employees ON CompanyCosts.EmployeeNo = Employees.EmployeeNo) ";
            }
        }

        /// <summary>
        /// Override to deal with Data Table creation
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public override bool PerformPreProcessing()
        {
            // The base preprocessing must succeed before the cost tables are built. If it fails,
            // the method skips straight to returning false.
            var databaseAdmin = new DatabaseAdmin(this.Options);
            if (base.PerformPreProcessing())
            {
                try
                {
                    // CompanyCosts must be created before the summary query runs, because that
                    // query selects from it.
                    databaseAdmin.CreateREPOCompanyCosts(this.Options, false);
                    this.ReportPercentageCompleted(60);
                    databaseAdmin.CopyCostCentresToREPO();
                    databaseAdmin.REPOEditor.CopyTableToRepo("EmployeeStdCostSplits", string.Empty);
                    this.ReportPercentageCompleted(75);
                    return true;
                }
                catch (System.Exception ex)
                {
                    // The error is shown to the user instead of being rethrown, so a failure falls
                    // through to returning false.
                    this.ShowPreprocessingErrorMessage(ex);
                }
            }

            // Progress is set to 75% on the failure path as well, so the reported progress still
            // reaches that point.
            this.ReportPercentageCompleted(75);
            return false;
        }

        /// <summary>
        /// Gets SortOrder.
        /// </summary>
        /// <returns>
        /// The <see cref="string" />.
        /// </returns>
        public override string GetSortOrder()
        {
            // Sort orders that differ only in their secondary key share one ORDER BY here. Any
            // value not listed falls back to department name and then employee code.
            switch (this.Options.Order)
            {
                case SortOrder.EmployeeCodePayrollNo:
                case SortOrder.EmployeeCodeAccessSecurity:
                case SortOrder.EmployeeCodeCompanyDepartment:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.EmployeeSurnamePayrollNo:
                case SortOrder.EmployeeSurnameAccessSecurity:
                case SortOrder.EmployeeSurnameCompanyDepartment:
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";
                case SortOrder.DepartmentCompanyEmployeeCode:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case SortOrder.DepartmentCompanyEmployeeSurname:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                default:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
            }
        }
    }
}
