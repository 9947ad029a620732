/*
 * Builds the data queries, sort clause, report parameters and file prefix for a multi-period
 * weekly average gross report over employee payment rows. Reading SqlStatements first runs
 * sortByAccount, which fills the shared groupByField and groupByJoin strings.
 * WeeklyAvgGrossDataSQL and the LengthOfService branch of GetSortOrder then splice those strings
 * into their SQL. The grouping column is either the employee cost centre or the department name,
 * chosen from the sort order. A separate query sums selected adjustment groups per period and
 * employee for the report to use beside the payment rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;

namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    public class WeeklyAverageGrossReport : AbstractMulti
    {
        /// <summary>
        /// SQL column expression, aliased as GroupBy in the payment query; stays null until
        /// sortByAccount has run.
        /// </summary>
        protected string groupByField;
        /// <summary>
        /// Join fragment matching groupByField; its trailing ")" closes the outer "((" that the
        /// payment query opens in its FROM clause.
        /// </summary>
        protected string groupByJoin;

        public WeeklyAverageGrossReport(ReportPrerequisites preRequisites, ReportOptions options, Int32 operatorId)
            : base(preRequisites, options, operatorId) { }

        public override string ReportDescription
        {
            get { return "Weekly Average Gross Report"; }
        }

        public override Int32 ReportId
        {
            get { return 420; }
        }

		/// <summary>
		/// Returns four live-database statements, one per named report dataset; the payment-data
		/// statement is the only one passed the extra true flag.
		/// </summary>
		public override List<SQLStatement> SqlStatements
        {
            get
            {
                List<SQLStatement> sqlStatements = new List<SQLStatement>();
                try
                {
                    // Must run before WeeklyAvgGrossDataSQL is read, because that query
                    // concatenates groupByField and groupByJoin; unset, they would join in as
                    // empty text and leave the GroupBy column and the closing join missing.
                    sortByAccount();
                    sqlStatements.Add(new SQLStatement(Common.Enums.DBType.Live, "HeaderDataSet", CompanySQL));
                    sqlStatements.Add(new SQLStatement(Common.Enums.DBType.Live, "EmployeesDataSet", EmployeesSQL));
                    sqlStatements.Add(new SQLStatement(Common.Enums.DBType.Live, "WeeklyAvgGrossDataSet", WeeklyAvgGrossDataSQL,true));
                    sqlStatements.Add(new SQLStatement(Common.Enums.DBType.Live, "ReportGroupsDataSet", ReportGroupsSQL));

                    return sqlStatements;
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    // Clearing the local does not affect the caller, since the return statement
                    // has already passed back the list reference.
                    sqlStatements = null;
                }       
            }
        }

        /// <summary>
        /// Cost-centre orders group by EmployeeCostSplits.CostCentre, joined on both employee and
        /// payrun period so each period row meets its own split. Every other order groups by
        /// department name through CompanyDepartments.
        /// </summary>
        private void sortByAccount()
        {
            if (Options.Order == Common.Enums.SortOrder.CostCentreThenEmployeeCode
                || Options.Order == Common.Enums.SortOrder.CostCentreThenSurname)
            {
                groupByField = " EmployeeCostSplits.CostCentre ";
                groupByJoin = " LEFT JOIN EmployeeCostSplits ON (EmployeePayments.EmployeeNo = EmployeeCostSplits.EmpNo)  AND (EmployeePayments.PayrunPeriodNo = EmployeeCostSplits.PeriodNo)) ";
            }
            else
            {
                groupByField =  " CompanyDepartments.DepartmentName ";
                groupByJoin = " LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) ";
            }
        }

        public virtual string WeeklyAvgGrossDataSQL
        {
            get
            {
                // AdjColumn is the gross paid this period minus net pay, tax and employee NI. For
                // example, salary 500 with no other payments, and net 360, tax 80, NI 40, gives
                // 500 − 480 = 20. The query has no WHERE or ORDER BY of its own.
                string sql = " SELECT EmployeePayments.PayrunPeriodNo  "
                          + " ,EmployeePayments.SSPPaidTP  "
                          + " ,EmployeePayments.SMPPaidTP  "
                          + " ,EmployeePayments.SalaryPaidTP  "
                          + " ,EmployeePayments.TotalHoursPayTP  "
                          + " ,EmployeePayments.WeeklyPay  "
                          + " ,EmployeePayments.TotalHoursTP  "
                          + " ,EmployeePayments.SAPPaidTP  "
                          + " ,EmployeePayments.SPPPaidTP  "
                          + " ,EmployeePayments.HolidayValueTP  "
                          + " ,EmployeePayments.EmployeeNo  "
                          + " ,EmployeePayments.ASPPPaidTP  "
                          + " ,EmployeePayments.SPBPPaidTP  "
                          + " ,EmployeePayments.SNCPPaidTP  "
                          
                          + " ,(EmployeePayments.SalaryPaidTP + EmployeePayments.TotalHoursPayTP + EmployeePayments.SMPPaidTP + " 
                          + "  EmployeePayments.ASPPPaidTP + EmployeePayments.SAPPaidTP + EmployeePayments.SSPPaidTP + EmployeePayments.SPPPaidTP + "
                          + "  EmployeePayments.SPBPPaidTP + EmployeePayments.SNCPPaidTP) -  "
                          + "  (EmployeePayments.NetPayTP + EmployeePayments.TaxPaidTP + EmployeePayments.EmployeeNITP) AS AdjColumn  "
                              
                          + " ," + groupByField + " AS GroupBy "

                          + " FROM ((EmployeePayments "
                          + " INNER JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo)"
                          + groupByJoin;
                          

                return sql;
            }
        }

        public virtual string ReportGroupsSQL
        {
            get
            {
                // Sums CalculatedValue per period and employee over adjustments whose company
                // ReportGroup lies in 3 to 6 inclusive, so ReportGroup 2 or 7 is left out.
                string sql = "SELECT Sum(EmployeeAdjustments.CalculatedValue) AS SumOfCalculatedValue, EmployeeAdjustments.PeriodNo, EmployeeAdjustments.EmployeeNo "
                           + "FROM EmployeeAdjustments INNER JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo "
                           + "WHERE (((CompanyAdjustments.ReportGroup)>=3 And (CompanyAdjustments.ReportGroup)<=6)) "
                           + "GROUP BY EmployeeAdjustments.PeriodNo, EmployeeAdjustments.EmployeeNo";
                return sql;
            }
        }

        /// <summary>
        /// The "From" parameters come from WeekNo and MonthNo, and the "To" parameters from
        /// HistoryWeekTo and HistoryMonthTo. DetailLevel carries the DeptCoTotals prerequisite.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter deptCoTotals = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            ReportParameter order = new ReportParameter("Order", Options.Order.ToString());
            ReportParameter weekTo = new ReportParameter("WeekToNo", Options.HistoryWeekTo.ToString());
            ReportParameter monthTo = new ReportParameter("MonthToNo", Options.HistoryMonthTo.ToString());
            ReportParameter weekFrom = new ReportParameter("WeekFromNo", Options.WeekNo.ToString());
            ReportParameter monthFrom = new ReportParameter("MonthFromNo", Options.MonthNo.ToString());

            report.SetParameters(new ReportParameter[] { weekTo, monthTo, weekFrom, monthFrom, order, deptCoTotals });
        }

		public override string GetSortOrder()
		{
			switch (Options.Order)
			{
				case Common.Enums.SortOrder.EmployeeCode:
				return " Order By Employees.EmployeeCode ";
                case Common.Enums.SortOrder.LengthOfService:
                    // groupByField is set only once SqlStatements has been read; before that, this
                    // branch falls back to employee code alone.
                    if (groupByField == null){return " Order By Employees.EmployeeCode ";}
                    else{return " Order By " + groupByField + ",Employees.EmployeeCode ";}
				case Common.Enums.SortOrder.Surname:	
				return " Order By Employees.Surname,Employees.Forename1";
				case Common.Enums.SortOrder.DepartmentThenEmployeeCode:	
				return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
				case Common.Enums.SortOrder.DepartmentThenSurname:	
				return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                // These cost-centre orders name EmployeeCostSplits, which is joined only when
                // sortByAccount chose the cost-centre grouping; the department orders in the same
                // way rely on the CompanyDepartments join.
                case Common.Enums.SortOrder.CostCentreThenEmployeeCode:
                return " Order By EmployeeCostSplits.CostCentre, Employees.EmployeeCode";
                case Common.Enums.SortOrder.CostCentreThenSurname:
                return " Order By EmployeeCostSplits.CostCentre, Employees.Surname, Employees.Forename1";
                default:
				return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
			}
		}
        
        public override string PublishFilePrefix
        {
            get
            {
                StringBuilder publishFilePrefix = new StringBuilder();
                publishFilePrefix.Append(Options.TaxYear);
                // % 100 keeps the last two digits of each period number, so WeekNo 1203 with
                // HistoryWeekTo 1210 appends " Week 3-10".
                if (Options.WeekNo > 0) publishFilePrefix.Append(" Week " + (Options.WeekNo % 100) + "-" + (Options.HistoryWeekTo % 100));
                // The ampersand is added only when both week and month ranges are present, giving
                // "<TaxYear> Week 3-10 & Month 1-2".
                if (Options.MonthNo > 0 && Options.WeekNo > 0) publishFilePrefix.Append(" &");
                if (Options.MonthNo > 0) publishFilePrefix.Append(" Month " + (Options.MonthNo % 100) + "-" + (Options.HistoryMonthTo % 100));
                return publishFilePrefix.ToString();
            }
        }
    }
}
