/*
 * Produces the Working Time Directive report for a range of week and/or month periods. Three data
 * sets feed it. Company header details and adjustment-group totals come from the MAIN database.
 * Per-period employee payment rows, with the department name as the grouping column, come from the
 * PROGRAM database. PerformPreProcessing runs the base preprocessing first and, for the two bureau
 * department orders, also builds a costing database and consolidated payment data.
 * PopulateReportParameters passes the detail level, the tax year and the week and month bounds.
 */
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    public class WorkingTimeDirectiveReport : AbstractMulti
    {
        protected string groupByField;
        protected string groupByJoin;

        #region Constructor
        public WorkingTimeDirectiveReport(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {

        }
        #endregion

        #region Overrides     
        public override string ReportDescription
        {
            get { return "Working Time Directive"; }
        }
        public override int ReportId
        {
            get { return 421; }
        }
        /// <summary>
        /// Sets six parameters. The from bounds are WeekNo and MonthNo and the to bounds are
        /// HistoryWeekTo and HistoryMonthTo; any exception is rethrown unchanged.
        /// </summary>
        public override void PopulateReportParameters(Microsoft.Reporting.WinForms.LocalReport report)
        {
            try
            {
                Microsoft.Reporting.WinForms.ReportParameter detailLavelParameter = new Microsoft.Reporting.WinForms.ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());

                Microsoft.Reporting.WinForms.ReportParameter weekTo = new Microsoft.Reporting.WinForms.ReportParameter("WeekToNo", Options.HistoryWeekTo.ToString());
                Microsoft.Reporting.WinForms.ReportParameter monTo = new Microsoft.Reporting.WinForms.ReportParameter("MonthToNo", Options.HistoryMonthTo.ToString());

                Microsoft.Reporting.WinForms.ReportParameter weekFrom = new Microsoft.Reporting.WinForms.ReportParameter("WeekFromNo", Options.WeekNo.ToString());
                Microsoft.Reporting.WinForms.ReportParameter monFrom = new Microsoft.Reporting.WinForms.ReportParameter("MonthFromNo", Options.MonthNo.ToString());

                Microsoft.Reporting.WinForms.ReportParameter year = new Microsoft.Reporting.WinForms.ReportParameter("TaxYear", Options.TaxYear.ToString());

                report.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[]{ detailLavelParameter,
                                                    weekTo, monTo, weekFrom, monFrom, year});
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// Unlike the header and adjustment data sets, the directive rows are read from the PROGRAM
        /// database.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
               {
                   new SQLStatement(DBType.MAIN, "HeaderDataSet", CompanySQL),
                   new SQLStatement(DBType.PROGRAM, "WorkingTimeDirectiveDataSet", WorkingTimeDirectiveSQL, true),
                   new SQLStatement(DBType.MAIN, "AdjGroupsDataSet", AdjGroupsSQL)
               };
            }
        }
        /// <summary>
        /// Returns payment rows with no WHERE clause of its own. DepartmentName is aliased as
        /// GroupBy, and cost centres are matched on the same DepartmentNo against
        /// CostCentres.MyKey. The Employees and department joins are left joins, so a payment row
        /// is kept even when either lookup finds nothing.
        /// </summary>
        public string WorkingTimeDirectiveSQL
        {
            get
            {
                return
                    " SELECT EmployeePayments.PayrunPeriodNo " +
                    " ,EmployeePayments.WeeklyPay " +
                    " ,EmployeePayments.SalaryPaidTP " +
                    " ,EmployeePayments.SMPPaidTP " +
                    " ,EmployeePayments.SSPPaidTP " +
                    " ,EmployeePayments.TotalHoursTP " +
                    " ,EmployeePayments.TotalHoursPayTP " +
                    " ,EmployeePayments.SAPPaidTP " +
                    " ,EmployeePayments.SPPPaidTP " +
                    " ,EmployeePayments.ASPPPaidTP " +
                    " ,EmployeePayments.SPBPPaidTP " +
                    " ,EmployeePayments.SNCPPaidTP " +
                    " ,Employees.EmployeeNo " +
                    " ,Employees.EmployeeCode " +
                    " ,Employees.Surname " +
                    " ,Employees.Forename1 " +
                    " ,Employees.Forename2 " +
                    " ,Employees.NINo " +
                    " ,EmployeePayments.SCONNo " +
                    " ,EmployeePayments.GrossTaxableTP " +
                    " ,EmployeePayments.GrossNIableTP " +
                    " ,CompanyDepartments.DepartmentName " +
                   
                    " AS GroupBy " +
                    " ,CostCentres.CostCentreName " +

                    "FROM ((EmployeePayments LEFT JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) " +

                    "LEFT JOIN CostCentres ON EmployeePayments.DepartmentNo = CostCentres.MyKey ";

            }
        }

        
        /// <summary>
        /// Totals CalculatedValue and ValueToDate per period and employee, counting only
        /// adjustments whose company ReportGroup is in the fixed list. The period test applies an
        /// inclusive BETWEEN to both the week range and the month range, with no check for zero
        /// values. Example: WeekNo 1, HistoryWeekTo 4, MonthNo 7 and HistoryMonthTo 9 keep periods
        /// 1 to 4 and 7 to 9.
        /// </summary>
        public string AdjGroupsSQL
        {
            get
            {
                return
                   " SELECT SUM(EmployeeAdjustments.CalculatedValue) AS AdjGroupsValue " +
                   " ,SUM(EmployeeAdjustments.ValueToDate) AS AdjGroupsYTD " +
                   " ,EmployeeAdjustments.PeriodNo " +
                   " ,EmployeeAdjustments.EmployeeNo " +
                   " FROM ( " +
                   " CompanyAdjustments INNER JOIN EmployeeAdjustments ON CompanyAdjustments.AdjustmentNo " +
                    " =EmployeeAdjustments.AdjustmentNo " +
                   " ) " +
                   " WHERE ( " +
                   " CompanyAdjustments.ReportGroup IN ( " +
                   " 3 " +
                   " ,4 " +
                   " ,5 " +
                   " ,6 " +
                   " ,11 " +
                   " ) " +
                   " ) " +
                   " AND ((EmployeeAdjustments.PeriodNo between " + this.Options.WeekNo.ToString() + " and " + Options.HistoryWeekTo.ToString() + ") OR (EmployeeAdjustments.PeriodNo between " + this.Options.MonthNo.ToString() + " and " + Options.HistoryMonthTo.ToString() + ")) " +
                   " GROUP BY " +
                   " EmployeeAdjustments.PeriodNo " +
                   " ,EmployeeAdjustments.EmployeeNo ";
            }
        }
        /// <summary>
        /// Builds the same caption as the variance report: the tax year plus each set range cut to
        /// its last two digits, joined by " &amp;" when both week and month are set.
        /// </summary>
        public override string PublishFilePrefix
        {
            get
            {
                StringBuilder caption = new StringBuilder();
                caption.Append(Options.TaxYear);

                if (Options.WeekNo > 0)
                {
                    caption.Append(" Week " + Options.WeekNo % 100 + "-" + Options.HistoryWeekTo % 100);
                }

                if (Options.MonthNo > 0 && Options.WeekNo > 0)
                {
                    caption.Append(" &");
                }

                if (Options.MonthNo > 0)
                {
                    caption.Append(" Month " + Options.MonthNo % 100 + "-" + Options.HistoryMonthTo % 100);
                }

                return caption.ToString();
            }
        }
        /// <summary>
        /// Runs the base preprocessing first. If that fails, or if a step here throws, progress is
        /// still set to 75 and false is returned. An exception shows an error dialog instead of
        /// propagating.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin adminDB = new DatabaseAdmin(Options);
            if (base.PerformPreProcessing())
            {
                try
                {
                    switch (this.Options.Order)
                    {
                        // Only these two orders build the costing database and then consolidate
                        // the cost data into payment data for the last payroll date; all other
                        // orders skip this step.
                        case SortOrder.BureauDepartment:
                        case SortOrder.BureauDepartmentAlpha:
                            CreateCostingDatabase();

                            DateTime period = adminDB.GetLastPayrollDate();
                            adminDB.CreateREPOEmpPayFromREPOCostConsolidation(period);
                            break;
                        default:
                            break;
                    }

                    // Progress is set to 75 on success as well as on failure, so both paths end at
                    // the same value.
                    ReportPercentageCompleted(75);

                    return true;
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + exc.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            ReportPercentageCompleted(75);
            return false;
        }
        #endregion
    }
}
