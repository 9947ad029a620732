/*
 * Produces a TP pension summary listing each employee's per-period TP tier, pensionable pay and
 * career average with the period values of adjustment groups 14 and 15. TPSQL starts from
 * Employees and outer-joins the second employee table, payments, adjustment groups and
 * departments. SqlWhere adds a non-zero group 14 or 15 test to the inherited filter.
 * PerformPreProcessing runs the base pre-processing and creates the second employee table, and for
 * cost-centre sorts it also builds the costing data. The report classifies itself as
 * ReportType.Stakeholder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ReportEngine.Common;
using ReportEngine.Common.ReportClasses;
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;
using System.Windows.Forms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Product.ReportClasses.MultiPeriods;
using SortOrder = ReportEngine.Common.Enums.SortOrder;



namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    public class TPSummary : AbstractMulti
    {
        public TPSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get { return "TP Summary"; }
        }

		public override ReportType Type
		{
			get
			{
				return ReportType.Stakeholder;
			}
		}

        public override int ReportId
        {
            get { return 767; }
        }

        /// <summary>
        /// Sends the from and to week and month bounds, the sort order name and the detail level.
        /// The catch only rethrows, so errors reach the caller unchanged.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            try
            {
                var weekFromNo = new ReportParameter("WeekFromNo", Options.WeekNo.ToString());
                var weekToNo = new ReportParameter("WeekToNo", Options.HistoryWeekTo.ToString());
                var monthFromNo = new ReportParameter("MonthFromNo", Options.MonthNo.ToString());
                var monthToNo = new ReportParameter("MonthToNo", Options.HistoryMonthTo.ToString());
                var order = new ReportParameter("Order", Options.Order.ToString());
                var detailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());

                report.SetParameters(new[] {
                weekFromNo,
                weekToNo,
                monthFromNo,
                monthToNo,
                order,
                detailLevel});

            }
            catch (System.Exception)
            {

                throw;
            }


        }


        /// <summary>
        /// Only two datasets are produced: the header from Repo and the TP detail from Payroll. The
        /// detail statement is created with the extra true argument.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>()
                {
                    new SQLStatement(DBType.Repo,"HeaderDataSet", CompanySQL),
                    new SQLStatement(DBType.Payroll, "TPDataSet", TPSQL, true)
                    
                };
            }
        }

        public virtual string TPSQL
        {
            get
            {
                // Because Employees is the left-most table, an employee with no payments still
                // yields a row with NULL payment and group columns, and SqlWhere's group test then
                // removes it. Only the period (TP) values of groups 14 and 15 are selected, not
                // year-to-date values.
                StringBuilder sb = new StringBuilder();
                sb.Append(" SELECT Employees.EmployeeNo");
                sb.Append(" ,Employees.EmployeeCode");
                sb.Append(" ,Employees.Surname");
                sb.Append(" ,Employees.CurrentPayFrequency");
                sb.Append(" ,Employees.Forename1");
                sb.Append(" ,Employees.Forename2");
                sb.Append(" ,Employees.AccessLevel");
                sb.Append(" ,EmployeePayments.PayrunPeriodNo");
                sb.Append(" ,EmployeePayments.TPPensionTier");
                sb.Append(" ,EmployeePayments.TPPensionablePay");
                sb.Append(" ,Employees2.TPCareerAverage");
                sb.Append(" ,AdjGroups.Group14TP");
                sb.Append(" ,AdjGroups.Group15TP");
                sb.Append(" FROM (((Employees LEFT JOIN Employees2 ON Employees.EmployeeNo = Employees2.EmployeeNo");
                sb.Append(" ) LEFT JOIN EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo");
                sb.Append(" ) LEFT JOIN AdjGroups ON (EmployeePayments.PayrunPeriodNo = AdjGroups.PeriodNo)");
                sb.Append(" AND (EmployeePayments.EmployeeNo = AdjGroups.EmployeeNo))");
                sb.Append(" LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID");

                return sb.ToString();

            }
        }

        public override string PublishFilePrefix
        {
            get
            {
                // Tax year plus week and month ranges cut to their last two digits. For example,
                // WeekNo 2310, HistoryWeekTo 2312, MonthNo 2303 and HistoryMonthTo 2303 give "
                // Week 10-12 & Month 3-3" after the tax year.
                StringBuilder sb = new StringBuilder();
                sb.Append(Options.TaxYear);

                if (Options.WeekNo > 0)
                {
                    sb.Append(" Week " + Options.WeekNo % 100 + "-" + Options.HistoryWeekTo % 100);
                }


                if ((Options.MonthNo > 0) && (Options.WeekNo > 0))
                {
                    sb.Append(" &");
                }
                if (Options.MonthNo > 0)
                {
                    sb.Append(" Month " + Options.MonthNo % 100 + "-" + Options.HistoryMonthTo % 100);
                }

                return sb.ToString();
            }
        }

        public override string SqlWhere
        {
            get
            {
                // AND is added only after a non-empty inherited filter. The test is on period
                // values, so a period where groups 14 and 15 are both zero or missing is excluded
                // even if other periods had contributions.
                StringBuilder selectCriteria = new StringBuilder();
                selectCriteria.Append(base.SqlWhere);
                if (!string.IsNullOrWhiteSpace(selectCriteria.ToString()))
                {
                    selectCriteria.Append(" AND ");
                }

                selectCriteria.Append(" (AdjGroups.Group14TP <> 0 OR AdjGroups.Group15TP <> 0) ");

                return selectCriteria.ToString();

            }
        }

        public override string GetSortOrder()
        {
            // Department and cost-centre sorts fall back to employee-code or surname order, so the
            // SQL never orders by department or cost centre. Values not listed sort by code.
            switch (base.Options.Order)
            {
                case SortOrder.DeptCode:
                case SortOrder.EmployeeCode:
                case SortOrder.DeptEmpCode:
                case SortOrder.CCEmpCode:
                    {
                        return " Order By Employees.EmployeeCode";
                    }

                case SortOrder.Surname:
                case SortOrder.DeptEmpName:
                case SortOrder.CCSurname:
                        return " Order By Employees.Surname,Employees.Forename1";

                default:
                    {
                        return " Order By Employees.EmployeeCode";
                    }
            }
        }

        public override bool PerformPreProcessing()
        {
            DatabaseAdmin dbadmin = new DatabaseAdmin(base.Options);



            // Base pre-processing must succeed first. The second employee table is built before
            // the optional costing step. That step runs only for the two cost-centre sorts and
            // rebuilds payments from the costing consolidation using the last payroll date.
            if (base.PerformPreProcessing())
            {
                try
                {

                    dbadmin.CreateREPOEmployees2();
                    base.ReportPercentageCompleted(65);
                    if ((base.Options.Order == SortOrder.CCEmpCode) ||
                         (base.Options.Order == SortOrder.CCSurname))
                    {
                        CreateCostingDatabase();
                        // Create Costing Database and Employee Pay download WITH Costing Information ONLY WHEN
                        // Data need to be grouped by Cost Centre
                        DateTime lastPayrunDate = dbadmin.GetLastPayrollDate();
                        dbadmin.CreateREPOEmpPayFromREPOCostConsolidation(lastPayrunDate);
                    }
                    base.ReportPercentageCompleted(75);

                    return true;

                }
                catch (System.Exception ex)
                {

                    // The error is shown and not rethrown. Control then falls through to reporting
                    // 75 percent and returning false.
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message,
                        "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

            }
            base.ReportPercentageCompleted(75);
            return false;
        }
    }
}
