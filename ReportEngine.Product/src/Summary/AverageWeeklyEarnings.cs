/*
 * Builds the average weekly earnings summary. A company header query runs over OLE DB, and a query
 * over ODBC joins each payment row to its holiday calculation period, employee, department and
 * cost centre. PopulateReportParameters passes the chosen order, the week and month numbers and
 * the department/company totals setting to the report. PerformPreProcessing runs before the
 * queries. Once the base step succeeds, it can build costing data for two department orders and
 * then copies the holiday calculation periods.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Database;
using Microsoft.Reporting.WinForms;
using SQLStatement = ReportEngine.Common.Utilities.SQLStatement;


namespace ReportEngine.Product.ReportClasses.Summary
{
    public class AverageWeeklyEarnings : AbstractSummary
    {
        #region Constructors
        public AverageWeeklyEarnings(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }
        #endregion

        #region AbstractReportOverrides

        public override string ReportDescription
        {
            get
            {
                return "Average Weekly Earnings";
            }
        }
        public override int ReportId
        {
            get
            {
                return 783;
            }
        }
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The data query goes through ODBC while the header goes through OLE DB; only the
                // data statement passes true as the third argument.
                return new List<SQLStatement> { new SQLStatement(DBType.Oledb, "HeaderDataSet", CompanySQL),
                                                new SQLStatement(DBType.Odbc, "AvgWeeklyEarningsDataSet", AverageWeeklyEarningsSQL, true) };

            }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            // Week and month numbers are taken straight from the options and sent under the names
            // WeekFromNo and MonthFromNo.
            var orderParameter = new ReportParameter("Order", Options.Order.ToString());
            var weekParameter = new ReportParameter("WeekFromNo", Options.WeekNo.ToString());
            var monthParameter = new ReportParameter("MonthFromNo", Options.MonthNo.ToString());
            // DetailLevel is the text form of PreRequisites.DeptCoTotals.
            var detailLevelParameter = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            report.SetParameters(new[] { orderParameter, weekParameter, monthParameter, detailLevelParameter });
        }

        public virtual string AverageWeeklyEarningsSQL
        {
            get
            {
                // The statement ends after the last join, with no WHERE or ORDER BY of its own.
                var strSql = new StringBuilder();

                strSql.Append("SELECT EmployeePayments.WeeklyPay");
                strSql.Append(",EmployeePayments.HolidayContractDaysPerWeek");
                strSql.Append(",EmployeePayments.HolidayContractHoursPerWeek");
                strSql.Append(",EmployeePayments.HolidayEnhancedRate");
                strSql.Append(",EmployeePayments.HolidayAvgWeeklyEarnings");
                strSql.Append(",EmployeePayments.HolidayAverageHoursPerWeek");
                strSql.Append(",EmployeePayments.EmployeeNo");
                strSql.Append(",EmployeePayments.PayrunPeriodNo");
                strSql.Append(",Employees.EmployeeCode");
                strSql.Append(",Employees.Surname");
                strSql.Append(",Employees.Forename1");
                strSql.Append(",Employees.Forename2");
                strSql.Append(",Employees.AccessLevel");
                strSql.Append(",Employees.DepartmentNo");
                strSql.Append(",EmployeeHolidayCalcPeriods.CalcPeriod");
                strSql.Append(",EmployeeHolidayCalcPeriods.TotalEarnings");
                strSql.Append(",EmployeeHolidayCalcPeriods.TotalHours");
                strSql.Append(",EmployeeHolidayCalcPeriods.PeriodNo");
                strSql.Append(",CompanyDepartments.DepartmentName");
                strSql.Append(",CostCentres.CostCentreName");

                // A calculation period must match both the employee and the payrun period. Because
                // this is a left join, a payment with no matching period still keeps its row, with
                // null CalcPeriod, TotalEarnings, TotalHours and PeriodNo.
                strSql.Append(" FROM (((EmployeePayments LEFT JOIN EmployeeHolidayCalcPeriods ON (EmployeePayments.EmployeeNo = EmployeeHolidayCalcPeriods.EmployeeNo)");

                strSql.Append(" AND (EmployeePayments.PayrunPeriodNo = EmployeeHolidayCalcPeriods.PeriodNo))");

                // The nested parentheses pair each join with the ones before it, the grouping
                // Access-style SQL needs when more than one join is chained.
                strSql.Append(" LEFT JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo)");

                strSql.Append(" LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID)");
                
                // Department name and cost centre name are both looked up from the payment's
                // DepartmentNo, matched against DepartmentID and MyKey respectively.
                strSql.Append(" LEFT JOIN CostCentres ON EmployeePayments.DepartmentNo = CostCentres.MyKey");

                return strSql.ToString();
            }
        }

        public override bool PerformPreProcessing()
        {
            // The DatabaseAdmin is built from the same options before the base step runs.
            var databaseAdmin = new DatabaseAdmin(Options);
            // When the base step fails, nothing below runs; the method reports 75 percent and
            // returns false.
            if (base.PerformPreProcessing())
            {
                try
                {
                    //If we have chosen "By Department" or "By Activity" we'll need to create a new table
                    if (Options.Order == SortOrder.DepartmentCode || Options.Order == SortOrder.DepartmentName)
                    {
                        // Only DepartmentCode and DepartmentName lead here; DepartmentLabelAsc and
                        // the activity orders skip the costing step. The costing data is created
                        // first, and the payment table is then built from its consolidation for
                        // the last payroll date.
                        CreateCostingDatabase();
                        DateTime payDate = databaseAdmin.GetLastPayrollDate();
                        databaseAdmin.CreateREPOEmpPayFromREPOCostConsolidation(payDate);
                    }

                    // Holiday calculation periods are copied for every order, after any costing
                    // step has finished.
                    databaseAdmin.CopyEmployeeHolidayCalcPeriods();

                    // Progress is reported only once all preprocessing has succeeded.
                    base.ReportPercentageCompleted(75);
                    return true;
                }
                catch(Exception ex)
                {
                    // On an exception, the error is shown and false is returned without the 75
                    // percent progress report.
                    base.ShowPreprocessingErrorMessage(ex);
                    return false;
                }
            }

            // Reached only when the base preprocessing returned false.
            base.ReportPercentageCompleted(75);
            return false;
        }
        #endregion
    }
}
