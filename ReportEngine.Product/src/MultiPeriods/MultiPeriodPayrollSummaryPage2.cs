/*
 * Supplies a second history-summary report over the same MultiPeriodPayrollSQL data, with the same
 * description and ReportType value as MultiPeriodPayrollSummary and identical sort clauses and
 * layout parameters. Unlike that class, it always runs base pre-processing. It then copies cost
 * centres to REPO and, for the two cost-centre orders only, builds the costing database and
 * cost-consolidated payment rows. Progress goes to 75 and then 85 percent on success, while a
 * failure reports 75 and returns false.
 */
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
    /// :version: 22.250.020.34: initial version
    /// </summary>
    public class MultiPeriodPayrollSummaryPage2 : AbstractMulti
    {

        /// <summary>
        /// :version: 22.250.020.34: initial version
        /// </summary>
        public MultiPeriodPayrollSummaryPage2(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// :version: 22.250.020.34: initial version
        /// </summary>
        public override string ReportDescription
        {
            get { return "History Summary"; }
        }

        /// <summary>
        /// :version: 22.250.020.34: initial version
        /// </summary>
        public override int ReportId
        {
            // Shares this ReportType value with MultiPeriodPayrollSummary, so the two classes
            // cannot be told apart by ReportId.
            get { return (int)ReportType.MultiPeriodPayrollSummary; }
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
                    new SQLStatement((int) DBType.Processing, "MultiPeriodPayrollDataSet", MultiPeriodPayrollSQL, true,true)
                 };
            }
        }

        /// <summary>
        /// :version: 22.250.020.34: initial version
        /// </summary>
        public override string CompanySQL
        {
            get { return "SELECT Name FROM Company "; }
        }

        /// <summary>
        /// :version: 22.250.020.34: initial version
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
            // Sends LeaversOnSummary under the name IncludeLeavers, as MultiPeriodPayrollSummary
            // does.
            ReportParameter includeleavers = new ReportParameter("IncludeLeavers", PreRequisites.LeaversOnSummary.ToString());


            report.SetParameters(new ReportParameter[] { detailLevel, weekToNo, monthToNo, weekFromNo, monthFromNo, order,includeleavers });
        }

        /// <summary>
        /// Each clause ends with the pay-run period, so every employee's rows stay in period order.
        /// None matches NumericalClockNoAsc, and unlisted values fall to department name, then
        /// employee code.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.NumericalClockNoAsc:
                    return " Order By Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";

                case SortOrder.None:
                    return " Order By Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";

                case SortOrder.NumericalEmpNameAsc:
                    return " Order By Employees.Surname,Employees.Forename1,EmployeePayments.PayrunPeriodNo";

                case SortOrder.NumericalDepartmentAsc:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode,EmployeePayments.PayrunPeriodNo";

                case SortOrder.DepartmentEmpNameAsc:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1,EmployeePayments.PayrunPeriodNo";

                case SortOrder.NumericalCostCentresAsc:
                    return " Order By CostCentres.CostCentreName, Employees.EmployeeCode,EmployeePayments.PayrunPeriodNo";

                case SortOrder.NumericalCostCentresDesc:
                    return " Order By CostCentres.CostCentreName, Employees.Surname, Employees.Forename1,EmployeePayments.PayrunPeriodNo";

                default:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode,EmployeePayments.PayrunPeriodNo";
            }
        }

        public override bool PerformPreProcessing()
        {
            DatabaseAdmin dbHandler = new DatabaseAdmin(this.Options);

                // Base pre-processing must succeed before any REPO step; otherwise the method goes
                // straight to the shared failure exit.
                if (base.PerformPreProcessing())
                {
                    try
                    {
                        dbHandler.CopyCostCentresToREPO();
                        // Progress reaches 75 percent here, earlier than in the sibling reports,
                        // and 85 once the cost-centre step is done.
                        base.ReportPercentageCompleted(75);

                        // Only the two cost-centre orders build the costing database and the
                        // consolidated employee-payment rows dated by the last payroll date.
                        if ((this.Options.Order == SortOrder.NumericalCostCentresAsc) || (this.Options.Order == SortOrder.NumericalCostCentresDesc))
                        {
                            base.CreateCostingDatabase();
                            DateTime lastPayrollDate = dbHandler.GetLastPayrollDate();
                            dbHandler.CreateREPOEmpPayFromREPOCostConsolidation(lastPayrollDate);
                        }
                        base.ReportPercentageCompleted(85);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Shows the exception text, then falls through to the shared exit rather
                        // than returning here.
                        MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
            // Shared exit for a failed base step or a caught exception; it reports 75 percent and
            // returns false.
            base.ReportPercentageCompleted(75);
            return false;
        }
    }
}
