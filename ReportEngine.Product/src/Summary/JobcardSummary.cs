/*
 * Defines the job card summary report (ID 106), which reads company, job card and adjustment
 * datasets through inherited queries, limits them to rows with a job card and a positive employee
 * number, and hands the week and month numbers to the report.
 */
using System.Collections.Generic;
using System.Text;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Database;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class JobcardSummary: AbstractSummary
    {
        public JobcardSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        { 

        }
        public override string ReportDescription { get { return "Job Card Summary"; } }

        public override int ReportId { get { return 106; } }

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
                // The base filter comes first. AND is appended only when that filter has visible
                // text, so a blank base filter yields just the two job card conditions and no
                // leading AND.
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
            // Week and month are taken from Options as text, since ReportParameter values are
            // strings.
            var weekNo = new ReportParameter("WeekNo", Options.WeekNo.ToString());
            var monthNo = new ReportParameter("MonthNo", Options.MonthNo.ToString());

            report.SetParameters(new[] { weekNo, monthNo});

        }
    }
}
