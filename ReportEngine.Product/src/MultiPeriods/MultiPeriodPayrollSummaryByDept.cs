using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    /// <summary>
    /// :version: 25.110.064.36: as per request uk.25.100.00366, amend to pass DeptCoTotals variable
    /// :version: 24.120.008.32: Better error handling to return a friendly message as opposed to a MySqlexception wrapper (Defect 2743)
    /// :version: 22.180.048.32: initial version
    /// </summary>
    public class MultiPeriodPayrollSummaryByDept : AbstractMulti
    {
        /// <summary>
        /// :version: 22.150.038.32: initial version
        /// </summary>
        public MultiPeriodPayrollSummaryByDept(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// :version: 22.180.048.32: initial version
        /// </summary>
        public override string ReportDescription
        {
            get { return "History Summary (Department Totals By Period)"; }
        }

        /// <summary>
        /// :version: 22.150.038.32: initial version
        /// </summary>
        public override int ReportId
        {
            get { return (int)ReportType.MultiPeriodPayrollSummaryByDept; }
        }

        /// <summary>
        /// Get the SQL statements to run
        /// :version:24.290.033.33 use just ACUNIQUE
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                //
                // Get rid of repo sql when this process uses common db
                //
                return new List<SQLStatement>
                {
                    new SQLStatement((int) DBType.Company, "CompanyDataSet", CompanySQL),
                    new SQLStatement((int) DBType.Processing, "MultiPeriodPayrollDataSet", MultiPeriodPayrollSQL, true)
                 };
            }
        }

        /// <summary>
        /// :version: 22.150.038.32: initial version
        /// </summary>
        public override string CompanySQL
        {
            get { return "SELECT Name FROM Company "; }
        }

        /// <summary>
        /// :version: 25.110.064.36: as per request uk.25.100.00366, amend to pass DeptCoTotals variable
        /// </summary>
        /// <param name="report"></param>
        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter detailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            ReportParameter weekToNo = new ReportParameter("WeekToNo", Options.HistoryWeekTo.ToString());
            ReportParameter monthToNo = new ReportParameter("MonthToNo", Options.HistoryMonthTo.ToString());
            ReportParameter weekFromNo = new ReportParameter("WeekFromNo", Options.WeekNo.ToString());
            ReportParameter monthFromNo = new ReportParameter("MonthFromNo", Options.MonthNo.ToString());
            ReportParameter order = new ReportParameter("Order", Options.Order.ToString());


            // The same values as the pay/deds report, but without a leavers parameter.
            report.SetParameters(new ReportParameter[] { detailLevel, weekToNo, monthToNo, weekFromNo, monthFromNo, order });
        }

        public override string GetSortOrder()
        {
            // A single space rather than an ORDER BY, so row order is left to the query and the
            // report layout.
            return " ";
        }

        /// <summary>
        /// :version: 24.120.008.32: Better error handling to return a friendly message as opposed to a MySqlexception wrapper (Defect 2743)
        /// </summary>
        /// <returns></returns>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin dbHandler = new DatabaseAdmin(this.Options);

                // Nothing below runs unless base preprocessing succeeds. Unlike the pay/deds
                // report, no adjustment or pay/deds tables are built here.
                if (base.PerformPreProcessing())
                {
                    try
                    {
                        dbHandler.CopyCostCentresToREPO();
                        base.ReportPercentageCompleted(70);

                        // Cost-centre orders need the costing database and the consolidation dated
                        // from the last payroll.
                        if ((this.Options.Order == SortOrder.NumericalCostCentresAsc) || (this.Options.Order == SortOrder.NumericalCostCentresDesc))
                        {
                            base.CreateCostingDatabase();
                            DateTime lastPayrollDate = dbHandler.GetLastPayrollDate();
                            dbHandler.CreateREPOEmpPayFromREPOCostConsolidation(lastPayrollDate);
                        }
                        base.ReportPercentageCompleted(75);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Shows a readable message instead of letting the database exception
                        // escape. Execution falls through to return false.
                        MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
            // Failure paths also leave progress at 75.
            base.ReportPercentageCompleted(75);
            return false;
        }
    }
}
