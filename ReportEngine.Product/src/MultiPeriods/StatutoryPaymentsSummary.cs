/*
 * Supplies the statutory payments summary. It reads the company header from Access and, from
 * SQLite, one row per employee payment period with pay, tax, NI, statutory payment, NI earnings
 * and RTI columns plus the department name. The filter keeps only periods where at least one of
 * the seven statutory payment columns is non-zero, appended to the inherited filter. Rows are
 * grouped by department first, then by employee code or name, then by period. It adds a TaxYear
 * parameter to the usual period-range parameters and keeps the inherited pre-processing.
 */
using System.Collections.Generic;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;
using System.Text;

namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    public class StatutoryPaymentsSummary : AbstractMulti
    {
        public StatutoryPaymentsSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription { get { return "Statutory Payments Summary"; } }
        public override int ReportId { get { return 426; } }

        /// <summary>
        /// Sends the same period and order parameters as the other multi-period reports plus
        /// TaxYear, all as text; the names must match the report definition.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter DetailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            ReportParameter Order = new ReportParameter("Order", Options.Order.ToString());
            ReportParameter toWeek = new ReportParameter("WeekToNo", Options.HistoryWeekTo.ToString());
            ReportParameter toMonth = new ReportParameter("MonthToNo", Options.HistoryMonthTo.ToString());
            ReportParameter fromWeek = new ReportParameter("WeekFromNo", Options.WeekNo.ToString());
            ReportParameter fromMonth = new ReportParameter("MonthFromNo", Options.MonthNo.ToString());
            ReportParameter TaxYear = new ReportParameter("TaxYear", Options.TaxYear.ToString());

            report.SetParameters(new[] { DetailLevel, Order, toWeek, toMonth, fromWeek, fromMonth, TaxYear });
        }

        /// <summary>
        /// Dataset names must match those used in the report definition.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.Access, "HeaderDataSet", CompanySQL),
                    new SQLStatement(DBType.Sqlite, "HistorySummaryDataSet", this.StatSummarySQL, true)
                };
            }
        }
        /// <summary>
        /// Holds only the SELECT and FROM parts; the filter and ordering come separately from
        /// SqlWhere and GetSortOrder. Being virtual, it can be replaced by a subclass.
        /// </summary>
        public virtual string StatSummarySQL
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" SELECT EmployeePayments.WeeklyPay ");
                sb.Append(" ,EmployeePayments.PayrunPeriodNo ");
                sb.Append(" ,EmployeePayments.NICode ");
                sb.Append(" ,EmployeePayments.NIAdjEmployer ");
                sb.Append(" ,EmployeePayments.NIAdjEmployee ");
                sb.Append(" ,EmployeePayments.SalaryPaidTP ");
                sb.Append(" ,EmployeePayments.GrossTaxableTP ");
                sb.Append(" ,EmployeePayments.TaxPaidTP ");
                sb.Append(" ,EmployeePayments.EmployeeNITP ");
                sb.Append(" ,EmployeePayments.EmployerNITP ");
                sb.Append(" ,EmployeePayments.SMPPaidTP ");
                sb.Append(" ,EmployeePayments.SSPPaidTP ");
                sb.Append(" ,EmployeePayments.ActualPayTP ");
                sb.Append(" ,EmployeePayments.BeforeTaxAdditionsTP ");
                sb.Append(" ,EmployeePayments.AfterTaxAdditionsTP ");
                sb.Append(" ,EmployeePayments.BeforeTaxDeductionsTP ");
                sb.Append(" ,EmployeePayments.AfterTaxDeductionsTP ");
                sb.Append(" ,EmployeePayments.TotalHoursTP ");
                sb.Append(" ,EmployeePayments.TotalHoursPayTP ");
                sb.Append(" ,EmployeePayments.HolidayTakenTP ");
                sb.Append(" ,EmployeePayments.HolidayValueTP ");
                sb.Append(" ,EmployeePayments.HolidayPeriod ");
                sb.Append(" ,EmployeePayments.SAPPaidTP ");
                sb.Append(" ,EmployeePayments.SPPPaidTP ");
                sb.Append(" ,EmployeePayments.ASPPPaidTP ");
                sb.Append(" ,EmployeePayments.SPBPPaidTP ");
                sb.Append(" ,EmployeePayments.SNCPPaidTP ");
                sb.Append(" ,Employees.EmployeeNo ");
                sb.Append(" ,Employees.EmployeeCode ");
                sb.Append(" ,Employees.Surname ");
                sb.Append(" ,Employees.Forename1 ");
                sb.Append(" ,Employees.Forename2 ");
                sb.Append(" ,EmployeePayments.TaxCode ");
                sb.Append(" ,EmployeePayments.GrossNIableTP ");
                sb.Append(" ,EmployeePayments.NIEarnings1cTP ");
                sb.Append(" ,EmployeePayments.NIEarnings1aTP ");
                sb.Append(" ,EmployeePayments.NIEarnings1bTP ");
                sb.Append(" ,EmployeePayments.NIEarnings1dTP ");
                sb.Append(" ,CompanyDepartments.DepartmentName ");
                sb.Append(" ,EmployeePayments.RTIField58A ");
                sb.Append(" ,EmployeePayments.RTIField58B ");
                sb.Append(" ,EmployeePayments.RTIField59 ");
                sb.Append(" ,EmployeePayments.RTIField60 ");
                sb.Append(" ,EmployeePayments.RTIField60A ");
                sb.Append(" ,EmployeePayments.RTIField60B ");
                sb.Append(" ,EmployeePayments.RTIField61 ");
                sb.Append(" ,EmployeePayments.RTIField62 ");
                sb.Append(" ,EmployeePayments.RTIField65 ");
                // The inner join returns only employees who have payment rows. The left join keeps
                // payments whose DepartmentNo matches no department, with a null DepartmentName.
                sb.Append(" FROM (EmployeePayments INNER JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo ");
                sb.Append(" ) LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID");
                return sb.ToString();
            }
        }

        /// <summary>
        /// A non-empty base filter X gives "X AND  (SMPPaidTP &lt;&gt; 0 OR ...)", and an empty one
        /// gives only the statutory test. A period where all seven statutory columns are zero is
        /// left out even if other pay was made.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                string where = base.SqlWhere;
                if (where != "")
                {
                    where += " AND";
                }
                where += "  (SMPPaidTP <> 0 OR SSPPaidTP <> 0 OR SAPPaidTP <> 0 OR SPPPaidTP <> 0 OR ASPPPaidTP <> 0 OR SPBPPaidTP <> 0 OR SNCPPaidTP <> 0) ";
                return where;
            }

        }

        /// <summary>
        /// Department is the first key whatever order is chosen. Employee number, clock ID,
        /// department and cost-centre code then sort by EmployeeCode. The alphabetical and
        /// cost-centre choices sort by surname and first forename. Every ordering ends with
        /// PayrunPeriodNo, and unlisted values use the EmployeeCode sort.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.EmployeeNo:
                case SortOrder.ClockIdCode:
                case SortOrder.Department:
                case SortOrder.CostCentreCode:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
                case SortOrder.Alphabetical:
                case SortOrder.Alphabetical2:
                case SortOrder.CostCentre:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1, EmployeePayments.PayrunPeriodNo";
                default:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
            }

        }
    }
}
