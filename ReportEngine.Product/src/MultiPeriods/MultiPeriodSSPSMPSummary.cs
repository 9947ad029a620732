/*
 * Lists statutory-payment history across the chosen periods. It reuses MultiPeriodPayrollSQL under
 * the dataset name PayrollSummaryDataSet and narrows it with SqlWhere to rows where at least one
 * of seven paid columns is non-zero. PerformPreProcessing runs base pre-processing, copies cost
 * centres, and builds the costing database only for the cost-centre orders. Sort clauses match the
 * history summary, and the layout parameters add the tax year and omit any leavers setting.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    /// <summary>
    /// :version: 22.240.019.34: removed unused code
    /// :version: 22.150.037.32: initial version
    /// </summary>
    public class MultiPeriodSSPSMPSummary : AbstractMulti
    {
        /// <summary>
        /// :version: 22.150.037.32: initial version
        /// </summary>
        public MultiPeriodSSPSMPSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// :version: 22.150.037.32: initial version
        /// </summary>
        public override string ReportDescription
        {
            get { return "History Statutory Payments"; }
        }

        /// <summary>
        /// :version: 22.150.037.32: initial version
        /// </summary>
        public override int ReportId
        {
            get { return (int)ReportType.MultiPeriodSSPSMPSummary; }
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
                    new SQLStatement((int) DBType.Processing, "PayrollSummaryDataSet", MultiPeriodPayrollSQL, true)
                 };
            }
        }

        /// <summary>
        /// :version: 22.150.037.32: initial version
        /// </summary>
        public override string CompanySQL
        {
            get { return "SELECT Name FROM Company "; }
        }

        /// <summary>
        /// :version: 22.150.037.32: initial version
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
            // TaxYear is the one parameter this report adds to the period, detail and order set;
            // no leavers parameter is sent.
            ReportParameter taxYear = new ReportParameter("TaxYear", Options.TaxYear.ToString());

            report.SetParameters(new ReportParameter[] { detailLevel, weekToNo, monthToNo, weekFromNo, monthFromNo, order, taxYear });
        }

        /// <summary>
        /// Each clause ends with the pay-run period, so an employee's rows stay in period order.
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

        /// <summary>
        /// :version: 22.240.019.34: initial version
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                StringBuilder sqlWhereBuilder = new StringBuilder();

                sqlWhereBuilder.Append(base.SqlWhere);

                // The AND joiner is added only when the base returned non-blank text, so an empty
                // base gives a clause that opens with the bracketed test.
                if (!String.IsNullOrWhiteSpace(sqlWhereBuilder.ToString()))
                    sqlWhereBuilder.Append(" AND ");

                // A row passes when any one of the seven columns is non-zero. A null column
                // compares as unknown in SQL, so a row whose seven columns are all zero or null is
                // dropped.
                sqlWhereBuilder.Append(" (SMPPaidTP <> 0 or SSPPaidTP <> 0 or SAPPaidTP <> 0 or SPPPaidTP <> 0 or ASPPPaidTP <> 0  or SPBPPaidTP <> 0 or SNCPPaidTP <> 0)");

                return sqlWhereBuilder.ToString();
            }
        }

        public override bool PerformPreProcessing()
        {
            DatabaseAdmin dbHandler = new DatabaseAdmin(this.Options);

                // Base pre-processing must succeed before the cost-centre work; otherwise the
                // method goes to the shared failure exit.
                if (base.PerformPreProcessing())
                {
                    try
                    {
                        dbHandler.CopyCostCentresToREPO();
                        base.ReportPercentageCompleted(70);

                        // Only the cost-centre orders build the costing database and rebuild
                        // employee payments from the consolidation as of the last payroll date.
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
                        // Shows the exception text, then falls through to the shared exit instead
                        // of returning here.
                        MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
            // Shared failure exit for a failed base step or a caught exception; progress still
            // reads 75 percent.
            base.ReportPercentageCompleted(75);
            return false;
        }
    }
}
