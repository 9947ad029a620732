/*
 * Defines the job card summary report (ID 145), which reads company, job card and adjustment
 * datasets through queries inherited from the base class, keeps only rows with a job card and an
 * employee number above zero, and passes the week and month numbers to the report.
 */
using System.Collections.Generic;
using System.Text;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class JobcardByEmployee : AbstractSummary
    {
        public JobcardByEmployee(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {

        }
        public override string ReportDescription { get { return "Job Card Summary"; } }
        public override int ReportId { get { return 145; } }
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return (new List<SQLStatement>{
                   new SQLStatement(DBType.SQLServer, "CompanyDataSet", CompanySQL),
                   new SQLStatement(DBType.SQLServer, "JobCardDataSet", JobCardSQL, true),
                   new SQLStatement(DBType.SQLServer, "AdjustmentsDataSet", AdjustmentsSQL)
                               }
                      );
            }
        }
        public override string SqlWhere
        {
            get
            {
                var sqlWhere = new StringBuilder();
                // The inherited filter is joined with AND only when it is non-blank, so an empty
                // base filter leaves no leading AND. The result is then just the job card test and
                // the employee number test.
                sqlWhere.Append(base.SqlWhere);
                if (!string.IsNullOrWhiteSpace(sqlWhere.ToString()))
                {
                    sqlWhere.Append(" AND ");
                }
                sqlWhere.Append(" Not IsNull(EmployeeJobCards.ID) ");
                sqlWhere.Append(" AND (EmployeePayments.EmployeeNo > 0) ");

                return sqlWhere.ToString();
            }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            // Both numbers come from Options and are converted to text, because ReportParameter
            // takes string values.
            var weekNo = new ReportParameter("WeekNo", Options.WeekNo.ToString());
            var monthNo = new ReportParameter("MonthNo", Options.MonthNo.ToString());

            report.SetParameters(new[] { weekNo, monthNo });

        }
    }
}
