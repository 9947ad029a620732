/*
 * Builds a year-to-date summary from company header fields, including CISCompany, and a dataset
 * joining company cost rows to employees, standard adjustments, departments and cost centres.
 * PerformPreProcessing runs the base step, then builds the departments, employees, company costs
 * and standard adjustment data in turn. SqlWhere adds an ActiveStatus = 1 condition to the
 * inherited filter, and GetSortOrder picks the ORDER BY. The SortOrder alias points at the report
 * enum, because System.Windows.Forms, imported here for MessageBox, also defines a SortOrder type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using static ReportEngine.Common.Utilities.Extensions;
using Microsoft.Reporting.WinForms;
using ReportEngine.Product.YearEnds;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.Yearly
{
    /// <summary>
    /// Yearly Report for YTD Summary
    /// </summary>
    /// <remarks></remarks>
    public class CISYeartoDateSummary : AbstractYearly
    {
        #region Settings & Constructors & properties

        public CISYeartoDateSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
		{
		}

        #region Report Description & ID

        /// <summary>
        /// Gets the Report Description.
        /// </summary>
        /// <value>The report description.</value>
        /// <remarks></remarks>
        public override string ReportDescription
        {
            get
            {
                return "Year To Date Summary (CIS Only)";
            }
        }
        

        /// <summary>
        /// Gets the report id.
        /// </summary>
        /// <value>The report id.</value>
        /// <remarks></remarks>
        public override int ReportId
        {
            get
            {
                return 132;
            }
        }
        #endregion

        #endregion

        #region Set Report Parameters

        /// <summary>
        /// Populates the report parameters.
        /// </summary>
        /// <param name="report">The report.</param>
        /// <remarks></remarks>
        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter detailLevelParam = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            ReportParameter orderParam = new ReportParameter("Order", Options.Order.ToString());
            ReportParameter weekNoParam = new ReportParameter("WeekNo", Options.WeekNo.ToString());
            ReportParameter monthNoParam = new ReportParameter("MonthNo", Options.MonthNo.ToString());

            report.SetParameters(new[] { detailLevelParam, orderParam, weekNoParam, monthNoParam });
        }

        #endregion

        #region SqlStatements

        /// <summary>
        /// Gets the SQL statements.
        /// </summary>
        /// <value>The SQL statements.</value>
        /// <remarks></remarks>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.Company, "CompanyDataSet", CompanySQL),
                    new SQLStatement(DBType.Custom, "YTDSummaryDataSet", CISYTDSQL, true)
                };
            }
        }

        public override string CompanySQL
        {
            get
            {
                // The same header columns as the other summaries, plus CISCompany.
                return "SELECT  Name, Address1, Address2, Address4, Address3, Address5, TaxEmployerRef, TaxDistrictNo, UniqueTaxRef, CurrentTaxYear, CISCompany FROM Company ";
            }
        }

        /// <summary>
        /// Gets the YTD SQL.
        /// </summary>
        /// <value>The YTD SQL.</value>
        /// <remarks></remarks>
        public virtual string CISYTDSQL
        {
            get
            {
                // The RIGHT OUTER JOIN onto Employees keeps every employee even when no
                // CompanyCosts row exists; such rows carry null cost and adjustment columns.
                // Standard adjustments are joined on employee number alone, so each cost row
                // repeats once per adjustment the employee has. For example, two cost rows and
                // three adjustments give six rows.
                return "SELECT CompanyCosts.PayrollDate, CompanyCosts.GrossTaxableYTD, CompanyCosts.TaxPaidYTD, CompanyCosts.EmployeeNIYTD, " +
                    " CompanyCosts.ActualPayYTD, Employees.ActiveStatus, Employees.EmploymentStatus, Employees.NewEmployee, Employees.EmployeeCode, " +
                    " Employees.Surname, Employees.Forename2, Employees.Forename1, Employees.InitialGrossTaxableYTD, Employees.InitialTaxPaidYTD, " +
                    " Employees.InitialEmployeeNIYTD, Employees.InitialNetPayYTD, Employees.UniqueTaxRef, EmployeeStandardAdjustments.AdjustmentNo, " +
                    " EmployeeStandardAdjustments.ValueToDate, CompanyDepartments.DepartmentID, CompanyDepartments.DepartmentName, CompanyCosts.VATReverseChargeYTD " +
                    " FROM ((((CompanyCosts LEFT OUTER JOIN EmployeeStandardAdjustments ON CompanyCosts.EmployeeNo = EmployeeStandardAdjustments.EmployeeNo) " +
                    " LEFT OUTER JOIN CompanyDepartments ON CompanyCosts.DepartmentNo = CompanyDepartments.DepartmentID) " +
                    " LEFT JOIN Employees2 ON CompanyCosts.EmployeeNo = Employees2.EmployeeNo) RIGHT OUTER JOIN Employees ON CompanyCosts.EmployeeNo = Employees.EmployeeNo)" +
                    " LEFT JOIN CostCentres ON CompanyCosts.DepartmentNo = CostCentres.MyKey";
            }
        }

        #endregion

        public override string SqlWhere
        {
            get
            {
                System.Text.StringBuilder sqlWhere = new System.Text.StringBuilder();

                // The inherited filter is kept, and " AND " is added only when it is non-blank. A
                // blank base filter yields " Employees.ActiveStatus = 1 ".
                sqlWhere.Append(base.SqlWhere);
                if (!string.IsNullOrWhiteSpace(sqlWhere.ToString()))
                {
                    sqlWhere.Append(" AND ");
                }

                // Only employees with ActiveStatus 1 pass this condition, including those kept by
                // the right join without cost rows.
                sqlWhere.Append(" Employees.ActiveStatus = 1 ");

                return sqlWhere.ToString();
            }
        }

        #region Sort Orders

        /// <summary>
        /// Gets the sort order.
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public override string GetSortOrder()
        {
            // The cost centre sorts name CostCentres, which the query joins on the cost row's
            // department number.
            switch (Options.Order)
            {
                case SortOrder.EmpNo:
                    return " Order By Employees.EmployeeCode";
                // Department, Dept_EmpNo and the default case all return the same clause:
                // department name then employee code.
                case SortOrder.Department:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case SortOrder.Surname:
                    return " Order By Employees.Surname,Employees.Forename1";
                case SortOrder.Dept_EmpNo:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case SortOrder.Dept_Surname:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                case SortOrder.Cost2_EmpNo:
                    return " Order By CostCentres.CostCentreName, Employees.EmployeeCode";
                case SortOrder.Cost2_Surname:
                    return " Order By CostCentres.CostCentreName, Employees.Surname, Employees.Forename1";
                default:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
            }
        }

        #endregion

        public override bool PerformPreProcessing()
        {
            // The steps run in a fixed order, with progress reported at 60 and 65. Any exception
            // stops the remaining steps and drops through to the failure path below.
            DatabaseAdmin da = new DatabaseAdmin(this.Options);
            if (base.PerformPreProcessing())
            {
                try
                {
                    da.CreateREPOCompanyDepartments();
                    da.CreateREPOEmployees();
                    ReportPercentageCompleted(60);
                    da.CreateREPOCompanyCosts(Options, false);
                    da.CopyEmployeeStandardAdjustments();
                    ReportPercentageCompleted(65);
                    return true;
                }
                catch (Exception ex)
                {
                    // The error is shown directly in a modal message box with the exception
                    // message appended, instead of through ShowPreprocessingErrorMessage.
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Progress is set to 57 and false is returned, both when the base step fails and after
            // an error.
            ReportPercentageCompleted(57);
            return false;
        }
    }
}
