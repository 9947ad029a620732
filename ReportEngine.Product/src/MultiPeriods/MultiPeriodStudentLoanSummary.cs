/*
 * Builds the multi-period student loan summary report: a company name header plus detail rows from
 * one of two stored queries, chosen by tax year. Before the detail query runs, the text from its
 * first WHERE is copied in front of every UNION, with PGL column names swapped for student loan
 * ones in the copies. SqlWhere supplies the nonzero-amount condition, and GetSortOrder supplies an
 * ordering that ends with the pay period. PerformPreProcessing builds the REPO employee and cost
 * centre tables, but only after the base preparation succeeds.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SortOrder = ReportEngine.Common.Enums.SortOrder;
namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    public class MultiPeriodStudentLoanSummary : AbstractMulti
    {
        public MultiPeriodStudentLoanSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get { return "Multi Period Student Loan Summary"; }
        }

        public override int ReportId
        {
            get { return 412; }
        }

        /// <summary>
        /// CompanyDataSet is read from the REP database and StudentLoanDataSet from CMP; the detail
        /// statement's text depends on the tax year through StudentLoanSQL.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.REP, "CompanyDataSet", CompanySQL),
                               new SQLStatement(DBType.CMP, "StudentLoanDataSet", StudentLoanSQL, true)
                           };
            }
        }

        public override string CompanySQL
        {
            get { return "SELECT Name FROM Company "; }
        }

        /// <summary>
        /// Tax years before 2019 use the FY18 query and 2019 onward the FY19 query; SqlWhere splits
        /// on the same year, so the two tests must stay in step.
        /// </summary>
        public string StudentLoanSQL
        {
            get
            {
                if (Options.TaxYear < 2019)
                {
                    return Resources.MultiPeriodStudentLoanSummaryQueryFY18;
                }
                else
                {
                    return Resources.MultiPeriodStudentLoanSummaryQueryFY19;
                }

            }
        }

        /// <summary>
        /// Only text containing both UNION and WHERE is changed; null, empty or any other text is
        /// returned as given.
        /// </summary>
        protected override string PerformCommandTextPreExecutionProcessing(string CommandText)
        {

            var SqlToReturn = CommandText;
            if (!string.IsNullOrEmpty(CommandText) &&
            CommandText.IndexOf("UNION", 0, StringComparison.InvariantCultureIgnoreCase) > -1 &&
            CommandText.IndexOf("WHERE", 0, StringComparison.InvariantCultureIgnoreCase) > -1)
            {
                // Takes everything from the first WHERE to the end, then cuts it at ORDER BY and
                // at GROUP BY, leaving the condition alone. Example: "SELECT a FROM t UNION SELECT
                // b FROM u WHERE PGLThisPeriod <> 0 ORDER BY x" gives "WHERE PGLThisPeriod <> 0 ".
                var secondSql = CommandText.Substring(CommandText.IndexOf("WHERE", 0, StringComparison.InvariantCultureIgnoreCase));
                if (secondSql.IndexOf("ORDER BY", 0, StringComparison.InvariantCultureIgnoreCase) > -1)
                {
                    secondSql = secondSql.Substring(0, secondSql.IndexOf("ORDER BY", 0, StringComparison.InvariantCultureIgnoreCase));
                }
                if (secondSql.IndexOf("GROUP BY", 0, StringComparison.InvariantCultureIgnoreCase) > -1)
                {
                    secondSql = secondSql.Substring(0, secondSql.IndexOf("GROUP BY", 0, StringComparison.InvariantCultureIgnoreCase));
                }
                // Only the copy is renamed; the original text keeps its PGL names. These names
                // appear in the condition SqlWhere writes for 2019 onward; the pre-2019 condition
                // contains neither, so it is copied unchanged.
                secondSql = secondSql.Replace("PGLThisPeriod", "SLThisPeriod");
                secondSql = secondSql.Replace("PGLRefundThisPeriod", "StudentLoanRefund");
                var index = 0;
                var cont = true;

                // Inserts the condition plus a space in front of every UNION. After an insert, the
                // UNION just found sits at index + secondSql.Length + 1, so adding its five
                // letters moves the search past it and it is not matched again. The example above
                // becomes "SELECT a FROM t WHERE SLThisPeriod <> 0  UNION SELECT b ...".
                while (cont)
                {
                    // The length check keeps IndexOf from being given a start index past the end
                    // of the string, which would throw.
                    if (index <= SqlToReturn.Length)
                    {
                        index = SqlToReturn.IndexOf("UNION", index, StringComparison.InvariantCultureIgnoreCase);
                        cont = index > -1;
                        if (index > -1)
                        {
                            SqlToReturn = SqlToReturn.Insert(index, secondSql + " ");
                            index = index + "UNION".Length + secondSql.Length + 1;
                        }
                    }
                    else
                    {
                        cont = false;
                    }
                }
            }
            return SqlToReturn;
        }

        /// <summary>
        /// WeekNo and MonthNo are sent as the From values and HistoryWeekTo and HistoryMonthTo as
        /// the To values, alongside detail level and the sort option name.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            var parDept = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            var parWeekTo = new ReportParameter("WeekToNo", Options.HistoryWeekTo.ToString());
            var parMonthTo = new ReportParameter("MonthToNo", Options.HistoryMonthTo.ToString());
            var parWeekFrom = new ReportParameter("WeekFromNo", Options.WeekNo.ToString());
            var parMonthFrom = new ReportParameter("MonthFromNo", Options.MonthNo.ToString());
            var parOrder = new ReportParameter("Order", Options.Order.ToString());

            report.SetParameters(new[] { parDept, parWeekTo, parMonthTo, parWeekFrom, parMonthFrom, parOrder });
        }

        /// <summary>
        /// Every ordering ends with PayrunPeriodNo so each employee's periods come out in sequence.
        /// EmployeeNumberAll and EmployeeNumberEmployed share one ordering, and any other option
        /// falls back to department then employee code.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.EmployeeNumberAll:
                    return " Order By Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
                case SortOrder.EmployeeNumberEmployed:
                    return " Order By Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
                case SortOrder.EmployeeName:
                    return " Order By Employees.Surname,Employees.Forename1,EmployeePayments.PayrunPeriodNo";
                case SortOrder.DepartmentEmployeeNumberAll:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode,EmployeePayments.PayrunPeriodNo";
                case SortOrder.DepartmentEmployeeName:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1,EmployeePayments.PayrunPeriodNo";
                case SortOrder.CostCentreEmployeeNumberAll:
                    return " Order By CostCentres.CostCentreName, Employees.EmployeeCode,EmployeePayments.PayrunPeriodNo";
                case SortOrder.CostCentreEmployeeName:
                    return " Order By CostCentres.CostCentreName, Employees.Surname, Employees.Forename1,EmployeePayments.PayrunPeriodNo";

            }
            return
                " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode,EmployeePayments.PayrunPeriodNo";
        }

        /// <summary>
        /// The base condition is joined with AND only when it is not blank; with a blank base the
        /// result is just the parenthesised test. Rows are kept only when one of the two amounts
        /// for the year's columns is nonzero.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                var sql = new System.Text.StringBuilder();

                sql.Append(base.SqlWhere);

                if (!string.IsNullOrWhiteSpace(sql.ToString()))
                {
                    sql.Append(" AND ");
                }

                if (Options.TaxYear < 2019)
                {
                    sql.Append(" (EmployeePayments.StudentLoanTP <> 0 OR EmployeePayments.StudentLoanRefund <> 0) ");
                }
                else
                {
                    sql.Append(" (EmployeePayments.PGLThisPeriod <> 0 OR EmployeePayments.PGLRefundThisPeriod<> 0) ");
                }

                return sql.ToString();
            }
        }
        /// <summary>
        /// Only the calls after a successful base step are inside the try; an exception thrown by
        /// base.PerformPreProcessing itself is not caught here.
        /// </summary>
        public override bool PerformPreProcessing()
        {

            var databaseAdmin = new DatabaseAdmin(Options);
            if (base.PerformPreProcessing())
            {
                try
                {
                    databaseAdmin.CreateREPOEmployees2();

                    ReportPercentageCompleted(65);

                    //Create Cost Centres table in the REPO
                    databaseAdmin.CopyCostCentresToREPO();

                    ReportPercentageCompleted(70);
                    ReportPercentageCompleted(75);

                    return true;

                }
                catch (Exception ex)
                {
                    // After the message, control falls through to report 75 percent and return
                    // false, so progress reaches the same point on every path.
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            ReportPercentageCompleted(75);
            return false;
        }

    }

}
