/*
 * Provides the two pages of the multi-period overtime summary, which share report ID 409 and the
 * same description and differ only in their filter. Page 1 keeps rows with a non-zero PayAtFactor1
 * to 6, and page 2 keeps rows with a non-zero PayAtFactor7 to 12. Each page reads the company name
 * from Access and the inherited overtime and factor-narrative queries from SQLite. Each passes the
 * same period-range parameters and sorts so that one employee's periods appear in period order.
 * Both append their factor test to the inherited filter. Both copy cost centres before the queries
 * run, and add the costing consolidation when ordering by cost centre.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;
using System.Text;
using System;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    /// <summary>
    /// Page 1 of the overtime summary. Its code matches MultiPeriodOvertimeSummaryPage2 except for
    /// the factor columns tested in SqlWhere, so a change to shared behaviour has to be made in
    /// both classes.
    /// </summary>
    public class MultiPeriodOvertimeSummaryPage1 : AbstractMulti
    {
        public MultiPeriodOvertimeSummaryPage1(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }
        public override string ReportDescription {get { return "Multi Period Overtime Summary"; }}
        public override int ReportId { get { return 409; } }
       
        /// <summary>
        /// The overtime and factor-narrative queries are inherited; only the company header query
        /// is overridden here. Dataset names must match those in the report definition.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.Access, "CompanyDataSet", CompanySQL),
                     new SQLStatement(DBType.Sqlite, "OvertimeDataSet", OvertimeSQL, true) ,
                     new SQLStatement(DBType.Sqlite, "FactorNarrativeDataSet", FactorNarrativeSQL)

                };
            }
        }

        /// <summary>
        /// Only the company name is read for the header dataset.
        /// </summary>
        public override string CompanySQL
        {
            get
            {
                return "SELECT Name FROM Company ";
            }
        }

        /// <summary>
        /// Sends the same six parameters as page 2. SetParameters matches parameters by name, so
        /// the order of the array does not matter.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter DetailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            ReportParameter toWeek = new ReportParameter("WeekToNo", Options.HistoryWeekTo.ToString());
            ReportParameter toMonth = new ReportParameter("MonthToNo", Options.HistoryMonthTo.ToString());
            ReportParameter fromWeek = new ReportParameter("WeekFromNo", Options.WeekNo.ToString());
            ReportParameter fromMonth = new ReportParameter("MonthFromNo", Options.MonthNo.ToString());
            ReportParameter Order = new ReportParameter("Order", Options.Order.ToString());

            report.SetParameters(new[] { DetailLevel, toWeek, toMonth, fromWeek, fromMonth, Order });


        }
        
        /// <summary>
        /// Every ordering ends with PayrunPeriodNo, so one employee's periods stay together in
        /// period order. Department and cost-centre orderings put the group name first. The
        /// cost-centre ones sort by CostCentres.CostCentreName, which therefore has to be available
        /// in the inherited overtime query. Unlisted values fall back to department and then
        /// employee code.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                // Clock ID and employee number both sort by EmployeeCode.
                case SortOrder.ClockIdCode:
                    return " Order By Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
                case SortOrder.EmployeeNo:
                    return " Order By Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
                case SortOrder.Alphabetical:
                    return " Order By Employees.Surname,Employees.Forename1,EmployeePayments.PayrunPeriodNo";
                case SortOrder.Department:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode,EmployeePayments.PayrunPeriodNo";
                case SortOrder.Alphabetical2:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1,EmployeePayments.PayrunPeriodNo";
                case SortOrder.CostCentreCode:
                    return " Order By CostCentres.CostCentreName, Employees.EmployeeCode,EmployeePayments.PayrunPeriodNo";
                case SortOrder.CostCentre:
                    return " Order By CostCentres.CostCentreName, Employees.Surname, Employees.Forename1,EmployeePayments.PayrunPeriodNo";
                default:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode,EmployeePayments.PayrunPeriodNo";
            }

        }

        /// <summary>
        /// Builds on the inherited filter. A base filter X gives "X AND (PayAtFactor1 &lt;&gt; 0 or
        /// ...)". An empty or whitespace-only base gives just the factor test, with no leading AND.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(base.SqlWhere);

                if (!string.IsNullOrWhiteSpace(sb.ToString()))
                {
                    sb.Append(" AND ");
                }

                // These factor columns are unqualified, so each name has to be unique among the
                // tables joined by the inherited overtime query.
                sb.Append("(PayAtFactor1 <> 0 or PayAtFactor2 <> 0 or PayAtFactor3 <> 0 or PayAtFactor4 <> 0 or PayAtFactor5 <> 0 or PayAtFactor6 <> 0 )");

                return sb.ToString();
            }
        }


        /// <summary>
        /// Runs the inherited pre-processing first and does nothing more if it fails. There is no
        /// Employees2 step here, so progress goes from 70 to 75 percent.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin dbAdmin = new DatabaseAdmin(Options);

            if (base.PerformPreProcessing())
            {
                try
                {
                    dbAdmin.CopyCostCentresToREPO();
                    this.ReportPercentageCompleted(70);

                    // Only the cost-centre orderings need the costing database and the
                    // consolidation built from the last payroll date.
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
                    // An exception in these steps is shown in a message box instead of
                    // propagating, and the method falls through to return false.
                    System.Windows.Forms.MessageBox.Show
                        ("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message,
                            "Print Report Error",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            // Progress ends at 75 on failure as well as on success.
            this.ReportPercentageCompleted(75);
            return false;
        }
    }

    /// <summary>
    /// Page 2 of the overtime summary. It differs from page 1 only in the factor columns its filter
    /// tests.
    /// </summary>
    public class MultiPeriodOvertimeSummaryPage2 : AbstractMulti
    {
        public MultiPeriodOvertimeSummaryPage2(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }
       
        public override string ReportDescription { get { return "Multi Period Overtime Summary"; } }
  
        public override int ReportId { get { return 409; } }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.Access, "CompanyDataSet", CompanySQL),
                     new SQLStatement(DBType.Sqlite, "OvertimeDataSet", OvertimeSQL, true) ,
                     new SQLStatement(DBType.Sqlite, "FactorNarrativeDataSet", FactorNarrativeSQL)

                };
            }
        }

        public override string CompanySQL
        {
            get
            {
                return "SELECT Name FROM Company ";
            }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter DetailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            ReportParameter toWeek = new ReportParameter("WeekToNo", Options.HistoryWeekTo.ToString());
            ReportParameter toMonth = new ReportParameter("MonthToNo", Options.HistoryMonthTo.ToString());
            ReportParameter fromWeek = new ReportParameter("WeekFromNo", Options.WeekNo.ToString());
            ReportParameter fromMonth = new ReportParameter("MonthFromNo", Options.MonthNo.ToString());
            ReportParameter Order = new ReportParameter("Order", Options.Order.ToString());

            report.SetParameters(new[] { DetailLevel, toWeek, toMonth, fromWeek, fromMonth, Order });
        }
        
        /// <summary>
        /// Uses the same orderings as page 1, so both pages list employees in the same sequence.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.ClockIdCode:
                    return " Order By Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
                case SortOrder.EmployeeNo:
                    return " Order By Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
                case SortOrder.Alphabetical:
                    return " Order By Employees.Surname,Employees.Forename1,EmployeePayments.PayrunPeriodNo";
                case SortOrder.Department:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode,EmployeePayments.PayrunPeriodNo";
                case SortOrder.Alphabetical2:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1,EmployeePayments.PayrunPeriodNo";
                case SortOrder.CostCentreCode:
                    return " Order By CostCentres.CostCentreName, Employees.EmployeeCode,EmployeePayments.PayrunPeriodNo";
                case SortOrder.CostCentre:
                    return " Order By CostCentres.CostCentreName, Employees.Surname, Employees.Forename1,EmployeePayments.PayrunPeriodNo";
                default:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode,EmployeePayments.PayrunPeriodNo";
            }

        }

        public override string SqlWhere
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(base.SqlWhere);

                if (!string.IsNullOrWhiteSpace(sb.ToString()))
                {
                    sb.Append(" AND ");
                }

                // Factors 7 to 12 are tested here and 1 to 6 on page 1. An employee paid only at
                // factor 3 in a period appears on page 1 for that period but not on page 2.
                sb.Append("(PayAtFactor7 <> 0 or PayAtFactor8 <> 0 or PayAtFactor9 <> 0 or PayAtFactor10 <> 0 or PayAtFactor11 <> 0 or PayAtFactor12 <> 0 )");
                return sb.ToString();
            }
        }
        
        /// <summary>
        /// Same steps and progress values as page 1. An exception shows a message box and returns
        /// false.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin dbAdmin = new DatabaseAdmin(Options);

            if (base.PerformPreProcessing())
            {
                try
                {
                    dbAdmin.CopyCostCentresToREPO();
                    this.ReportPercentageCompleted(70);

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
                    System.Windows.Forms.MessageBox.Show
                        ("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message,
                            "Print Report Error",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            this.ReportPercentageCompleted(75);
            return false;
        }
    }
}
