/*
 * Builds the Standard Rates of Pay report, which lists each employee's standard pay rates with the
 * rate narrative, hours, rate and figures to date. SqlStatements pairs the company query with
 * RatesSQL, which SqlWhere filters by access level and employee selection. GetSortOrder gives an
 * order, and PopulateReportParameters passes the detail level and the order to the report.
 */
using System.Collections.Generic;
using System.Text;
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;

namespace ReportEngine.Product.ReportClasses.Others
{
    public class StandardRatesofPay : AbstractOther
    {
        public StandardRatesofPay(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            // do nothing
        }

        public override string ReportDescription => "Standard Rates of Pay";

        public override int ReportId => 710;

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.Access, "MainDataSet", CompanySQL),
                    new SQLStatement(DBType.Access, "RatesDataSet", RatesSQL, overrideSelectFields: true)
                };
            }
        }

        /// <summary>
        /// Unlike the salary summary, no salary condition is added, so employees are not filtered
        /// on pay.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(GetAccessLevelSQL(sb));
                sb.Append(GetEmployeeSelectionSQL(sb));

                // The additional selection is applied for only the PayrollBasic and
                // PayrollManagerBasic products.
                if (Options.PayrollProduct == ReportEngine.Common.Enums.Product.PayrollBasic || Options.PayrollProduct == ReportEngine.Common.Enums.Product.PayrollManagerBasic)
                    sb.Append(GetAdditionalSelectionSQL(sb));                

                // An empty filter is returned as "" rather than "()", so a report with no
                // conditions adds no bracket pair.
                if (!string.IsNullOrEmpty(sb.ToString()))
                    return "(" + sb.ToString() + ")";

                return "";
            }
        }

        public override string GetSortOrder()
        {
            // RatesSQL selects no department name and does not join CostCentres, so the department
            // and cost-centre orders fall back to EmployeeCode. The surname variants sort by
            // Surname and then Forename1.
            switch ((SortOrder)Options.Order)
            {
                case SortOrder.BY_EMPLOYEE_NAME:
                case SortOrder.BY_EMPLOYEE_NO:                                  
                case SortOrder.BY_DEPT:                
                case SortOrder.BY_COSTCENTRE:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.BY_EMPLOYEE_SURNAME:
                case SortOrder.BY_DEPT_AND_EMPLOYEE_SURNAME:
                case SortOrder.BY_COSTCENTRE_AND_EMPLOYEE_SURNAME:
                    return " Order By Employees.Surname, Employees.Forename1";
                default:
                    return " Order By Employees.EmployeeCode";
            }            
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            // DetailLevel carries DeptCoTotals as text, and the report definition uses it to
            // choose how totals are shown.
            var detailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            var order = new ReportParameter("Order", Options.Order.ToString());

            report.SetParameters(new ReportParameter[] { detailLevel, order });
        }

        /// <summary>
        /// The INNER JOIN keeps only employees who have at least one EmployeeStandardRates row. The
        /// RIGHT OUTER JOIN to CompanyDepartments keeps those rows when no department matches. The
        /// outer LEFT JOIN keeps a rate row when no CompanyRates entry matches its RateNo, giving
        /// null narrative and RateNo.
        /// </summary>
        public virtual string RatesSQL
        {
            get
            {
                return "SELECT CompanyRateFactorNarratives.Narrative, Employees.EmployeeCode, Employees.Surname, " +
                       "Employees.Forename1, Employees.Forename2, Employees.AccessLevel, EmployeeStandardRates.Hours, " +
                       "EmployeeStandardRates.Rate, EmployeeStandardRates.HoursToDate, " +
                       "EmployeeStandardRates.ValueToDate, CompanyRates.RateNo " +
                       "FROM ((CompanyDepartments RIGHT OUTER JOIN " +
                       "(Employees INNER JOIN EmployeeStandardRates ON Employees.EmployeeNo = EmployeeStandardRates.EmployeeNo) " +
                       "ON CompanyDepartments.DepartmentID = Employees.DepartmentNo) LEFT OUTER JOIN " +
                       "(CompanyRateFactorNarratives RIGHT OUTER JOIN CompanyRates ON CompanyRateFactorNarratives.ID = CompanyRates.NarrativeNo) " +
                       "ON EmployeeStandardRates.RateNo = CompanyRates.RateNo) "; 
            }
        }
    }
}
