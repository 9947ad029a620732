/*
 * Lists employees who were not paid in the selected period. SqlStatements pairs a company header
 * query from the main database with the not-paid query from the report database. SqlWhere supplies
 * that query's filter, ending with a test for a missing pay-run period number.
 * PopulateReportParameters passes the detail level, week and month numbers, and the sort order to
 * the report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Database;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class EmployeesNotPaid : AbstractSummary
    {
        #region Report Creation Functions

        public EmployeesNotPaid(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {

        }

        public override string ReportDescription
        {
            get { return "Employees Not Paid Summary"; }
        }

        public override int ReportId
        {
            get { return 103; }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter DetailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            ReportParameter WeekNo = new ReportParameter("WeekNo", WeekPeriodNo);
            ReportParameter MonthNo = new ReportParameter("MonthNo", MonthPeriodNo);
            // The sort order is sent as the enum member's name from Options.Order.ToString.
            ReportParameter Order = new ReportParameter("Order", Options.Order.ToString());
            report.SetParameters(new ReportParameter[] { DetailLevel, WeekNo, MonthNo, Order });
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                List<SQLStatement> SQLStatements = new List<SQLStatement>();

                SQLStatements.Add(new SQLStatement(DBType.Main, "CompanyDataSet", CompanySQL));
                SQLStatements.Add(new SQLStatement(DBType.ReportDatabase, "NotPaidDataSet", NotPaidSQL, true));

                return SQLStatements;
            }
        }

        /// <summary>
        /// Override the SqlWhere and use this to add any further conditions needed.
        /// </summary>
        public override string SqlWhere
        {
            // Joins the employee selection and the additional selection, plus the base additional
            // selection for the Professional or Link products, then requires
            // EmployeePayments.PayrunPeriodNo to be NULL. The builder is passed into each helper
            // while it already holds the text written so far.
            get
            {
                StringBuilder sql = new StringBuilder();

                sql.Append(this.GetEmployeeSelectionSQL(sql));
                sql.Append(this.GetAdditionalSelectionSQL(sql));

                if (Options.PayrollProduct == ReportEngine.Common.Enums.Product.Professional || Options.PayrollProduct == ReportEngine.Common.Enums.Product.Link)
                {
                    sql.Append(base.GetAdditionalSelectionSQL(sql));
                }

                // " AND " is added only when an earlier selection wrote text. With no selections
                // the filter is just the NULL test.
                if (!String.IsNullOrWhiteSpace(sql.ToString()))
                {
                    sql.Append(" AND ");
                }

                sql.Append("(EmployeePayments.PayrunPeriodNo is NULL) ");

                return sql.ToString();
            }
        }

        #endregion
    }
}
