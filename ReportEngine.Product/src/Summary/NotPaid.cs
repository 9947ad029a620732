/*
 * Lists active employees whose payment row has no payrun period number, with a company header
 * alongside. SqlWhere builds the filter from the employee and additional selection clauses and
 * then adds that test. The report parameters pass the department/company totals setting, the
 * period numbers and the sort order.
 */
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using System.Collections.Generic;
using System;
using Microsoft.Reporting.WinForms;
using System.Windows.Forms;
using System.Text;

    namespace ReportEngine.Product.ReportClasses.Summary
{
    public class NotPaid : AbstractSummary
    {
        public NotPaid(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get { return "Not Paid"; }
        }

        public override int ReportId
        {
            get { return 142; }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            try
            {
            ReportParameter detailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            ReportParameter weekNo = new ReportParameter("WeekNo", WeekPeriodNo);
            ReportParameter monthNo = new ReportParameter("MonthNo", MonthPeriodNo);
            ReportParameter order = new ReportParameter("Order", Options.Order.ToString());

            report.SetParameters(new[] { detailLevel, weekNo, monthNo, order });
            }
            catch (Exception)
            {

                throw;
            }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The header is read from the server database and the not-paid rows from the temp
                // database; NotPaidSQL itself is inherited.
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.ServerDatabase, "HeaderDataSet", CompanySQL),
                    new SQLStatement(DBType.TempatabseDatabase, "NotPaidDataSet", NotPaidSQL, true)
                };
            }
        }

        public override string SqlWhere
        {
            get
            {
                StringBuilder sqlWhere = new StringBuilder();
                // Each helper receives the builder as it stands, and whatever it returns is
                // appended to it.
                sqlWhere.Append(GetEmployeeSelectionSQL(sqlWhere));
                sqlWhere.Append(GetAdditionalSelectionSQL(sqlWhere));
                if (Options.PayrollProduct == ReportEngine.Common.Enums.Product.OpenSpace || Options.PayrollProduct == ReportEngine.Common.Enums.Product.WebHub)
                {
                    sqlWhere.Append(GetAdditionalSelectionSQL(sqlWhere));
                }


                // An AND is added only when earlier clauses produced text. With no selection at
                // all, the clause starts directly with the parenthesised test.
                if (!string.IsNullOrWhiteSpace(sqlWhere.ToString()))
                {
                    sqlWhere.Append(" AND ");
                }

                // A NULL PayrunPeriodNo marks an active employee with no payment period recorded,
                // and these are the rows the report lists.
                sqlWhere.Append("(Employees.ActiveStatus = 1 AND EmployeePayments.PayrunPeriodNo is NULL) ");

                return sqlWhere.ToString();
            }

        }
    }
}
