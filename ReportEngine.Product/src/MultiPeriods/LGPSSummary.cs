/*
 * Supplies the LGPS summary report with its header and LGPS datasets, its report parameters, its
 * filter and sort order, and the pre-processing that prepares data before the queries run. The
 * LGPS query lists employees' payment periods joined to their AdjGroups totals and department. The
 * filter keeps only rows where Group16TP or Group17TP is non-zero. Pre-processing first calls the
 * inherited step, then the Employees2 and cost-centre steps, and for cost-centre orderings the
 * costing consolidation. It returns false on any failure.
 */
using System;
using System.Collections.Generic;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;
using System.Text;
using System.Windows.Forms;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    public class LGPSSummary : AbstractMulti
    {
        private string RepoDBLocation { get; set; }
        public LGPSSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }
        public override string ReportDescription { get { return "LGPS Summary"; } }
        public override ReportType Type { get { return ReportType.Overtime; } }
        public override int ReportId { get { return 779; } }
        /// <summary>
        /// Builds the publish file prefix from the tax year plus the selected week range and/or
        /// month range. With WeekNo 5, HistoryWeekTo 12 and MonthNo 0 the result is the tax year
        /// followed by " Week 5-12". With both ranges set it reads "... Week 5-12 &amp; Month 2-3".
        /// With neither range set it is just the tax year.
        /// </summary>
        public override string PublishFilePrefix
        {
            get
            {
                StringBuilder info = new StringBuilder();
                info.Append(Options.TaxYear);

                if (Options.WeekNo > 0)
                {
                    // The % 100 keeps only the last two digits of each period number, so 105 and
                    // 112 print as "5-12".
                    info.Append(" Week " + Options.WeekNo % 100 + "-" + Options.HistoryWeekTo % 100);
                }
                // The separator is added only when both ranges are present, so it never leads or
                // trails the text.
                if ((Options.MonthNo > 0) && (Options.WeekNo > 0))
                {
                    info.Append(" &");
                }
                if (Options.MonthNo > 0)
                {
                    info.Append(" Month " + Options.MonthNo % 100 + "-" + Options.HistoryMonthTo % 100);
                }

                return info.ToString();
            }
        }

        /// <summary>
        /// Passes the period range, sort order and detail level to the report; each name has to
        /// match a parameter declared in the report definition.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            try
            {
                ReportParameter WeekFrom = new ReportParameter("WeekFromNo", Options.WeekNo.ToString());
                ReportParameter WeekTo = new ReportParameter("WeekToNo", Options.HistoryWeekTo.ToString());
                ReportParameter MonthFrom = new ReportParameter("MonthFromNo", Options.MonthNo.ToString());
                ReportParameter MonthTo = new ReportParameter("MonthToNo", Options.HistoryMonthTo.ToString());

                // The sort order is sent as the text of its enum name, not its numeric value.
                ReportParameter Order = new ReportParameter("Order", Options.Order.ToString());
                ReportParameter DetailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());

                report.SetParameters(new[] { WeekFrom, WeekTo, MonthFrom, MonthTo, Order, DetailLevel });
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace, so any failure reaches the caller
                // unchanged.
                throw;
            }
        }

        /// <summary>
        /// Two datasets: the company header read from the Access database and the LGPS rows read
        /// from SQLite. Dataset names must match those used in the report definition.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.Access, "HeaderDataSet", CompanySQL),
                    new SQLStatement(DBType.Sqlite, "LGPSDataSet", this.LGPSSQL, true)
                };
            }
        }

        /// <summary>
        /// Holds only the SELECT and FROM parts; the filter and ordering are supplied separately by
        /// SqlWhere and GetSortOrder. Being virtual, a subclass can replace the column list.
        /// </summary>
        public virtual string LGPSSQL
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT EmployeePayments.PayrunPeriodNo");
                sb.Append(",EmployeePayments.Counter");
                sb.Append(",EmployeePayments.LGPSPercent");
                sb.Append(",EmployeePayments.LGPSPensionablePay");
                sb.Append(",AdjGroups.Group16TP");
                sb.Append(",AdjGroups.Group17TP");
                sb.Append(",EmployeePayments.LGPS50");
                sb.Append(",EmployeePayments.EmployeeNo");
                sb.Append(",Employees.EmployeeCode");
                sb.Append(",Employees.CurrentPayFrequency");
                sb.Append(",Employees.Surname");
                sb.Append(",Employees.Forename1");
                sb.Append(",Employees.Forename2");
                sb.Append(",Employees.AccessLevel");
                sb.Append(",CompanyDepartments.DepartmentName ");
                // Employees is the outermost table, so without a filter an employee with no
                // payment rows would still appear, with nulls in the payment columns. The
                // parentheses fix the order in which the left joins apply.
                sb.Append("FROM ((Employees ");
                sb.Append("LEFT JOIN Employees2 ON Employees.EmployeeNo = Employees2.EmployeeNo) ");
                sb.Append("LEFT JOIN (EmployeePayments ");
                // AdjGroups is matched on both period and employee, so each payment row pairs with
                // the same employee's adjustment row for the same period.
                sb.Append("LEFT JOIN AdjGroups ON (EmployeePayments.PayrunPeriodNo = AdjGroups.PeriodNo) AND (EmployeePayments.EmployeeNo = AdjGroups.EmployeeNo)) ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) ");
                sb.Append("LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID ");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Starts with the LGPS test, then appends employee-selection and access-level conditions
        /// from the inherited helpers, each of which is handed the builder as built so far.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // A payment row with no AdjGroups match has NULL in both columns, and NULL <> 0 is
                // not true in SQL. Such rows drop out here, as do rows where both values are zero.
                sb.Append(" (AdjGroups.Group16TP <> 0 OR AdjGroups.Group17TP <> 0) ");
                sb.Append(this.GetEmployeeSelectionSQL(sb));
                sb.Append(this.GetAccessLevelSQL(sb));
                // Additional selection conditions apply only for the PayrollProduct and TaxYearEnd
                // products.
                if (this.Options.PayrollProduct == ReportEngine.Common.Enums.Product.PayrollProduct || this.Options.PayrollProduct == ReportEngine.Common.Enums.Product.TaxYearEnd)
                {
                    sb.Append(this.GetAdditionalSelectionSQL(sb));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// The query joins no cost-centre table. Employee number, clock ID, department and
        /// cost-centre code all sort by EmployeeCode. The alphabetical and cost-centre orders sort
        /// by surname and then first forename. Any other value falls back to EmployeeCode.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.EmployeeNo:
                case SortOrder.ClockIdCode:
                case SortOrder.Department:
                case SortOrder.CostCentreCode:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.Alphabetical:
                case SortOrder.Alphabetical2:
                case SortOrder.CostCentre:
                    return " Order By Employees.Surname,Employees.Forename1";
                default:
                    return " Order By Employees.EmployeeCode";
            }

        }

        /// <summary>
        /// run before db connection in publish report
        /// if error occurs return false else true
        /// </summary>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin dbAdmin = new DatabaseAdmin(Options);

            // Nothing else runs if the inherited pre-processing fails; the method goes straight to
            // returning false.
            if (base.PerformPreProcessing())
            {
                try
                {
                    dbAdmin.CreateREPOEmployees2();
                    // Progress is reported after each step: 65, then 70, then 75 percent.
                    this.ReportPercentageCompleted(65);

                    dbAdmin.CopyCostCentresToREPO();
                    this.ReportPercentageCompleted(70);

                    // Only the two cost-centre orderings build the costing database and the cost
                    // consolidation, which is keyed on the last payroll date.
                    if (Options.Order == SortOrder.CostCentre || Options.Order == SortOrder.CostCentreCode)
                    {
                        this.CreateCostingDatabase();
                        DateTime lastPayDate = dbAdmin.GetLastPayrollDate();
                        dbAdmin.CreateREPOEmpPayFromREPOCostConsolidation(lastPayDate);
                    }
                    this.ReportPercentageCompleted(75);

                    return true;
                }
                catch (Exception ex)
                {
                    // Any exception in these steps is shown in a message box instead of
                    // propagating, and the method falls through to return false.
                    System.Windows.Forms.MessageBox.Show
                    ("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message,
                        "Print Report Error",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                }
            }

            // Progress is also set to 75 on every failure path, so it ends at the same percentage
            // whether or not pre-processing succeeded.
            this.ReportPercentageCompleted(75);
            return false;
        }
    }
}
