/*
 * Produces the audit of payslip transmissions. Pre-processing calls CreateREPOOpenPayslipsAudit
 * with the option week and month numbers, and the report then reads transmissions joined to
 * employees on the AccessTemp connection, with the company name from SqlServer. Week, month and
 * tax year are passed as report parameters. Progress is reported as 75 percent whether
 * pre-processing succeeds or fails.
 */
using System;
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class OpenPayslipsAudit : AbstractSummary
    {
        public OpenPayslipsAudit(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get
            {
                return "OpenPayslips Audit";
            }
        }

        public override int ReportId
        {
            get
            {
                return 151;
            }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            // WeekPeriodNo and MonthPeriodNo are inherited values used as is, while the tax year
            // is converted from Options.
            ReportParameter week = new ReportParameter("WeekNo", WeekPeriodNo);
            ReportParameter month = new ReportParameter("MonthNo", MonthPeriodNo);
            ReportParameter taxYear = new ReportParameter("TaxYear", Options.TaxYear.ToString());

            report.SetParameters(new[] { week, month, taxYear });
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>()
			    {
                    new SQLStatement(DBType.SqlServer, "CompanyDataSet", CompanySQL), 
                    new SQLStatement(DBType.AccessTemp, "PublishAuditDataset", PublishAuditSQL), 
			    };
            }
        }

        public override string CompanySQL
        {
            get
            {
                // The header needs only the company name.
                return "SELECT Name FROM Company";
            }
        }

        /// <summary>
        /// The inner join drops transmissions with no matching employee; the property is private,
        /// so subclasses reuse it unchanged.
        /// </summary>
        private string PublishAuditSQL
        {
            get
            {
                return "SELECT Employees.EmployeeCode, Employees.Forename1, Employees.Surname, OpenPayslipTransmissions.SendSuccessful, OpenPayslipTransmissions.FailReason, OpenPayslipTransmissions.PeriodNo, OpenPayslipTransmissions.ReportType FROM Employees INNER JOIN OpenPayslipTransmissions ON Employees.EmployeeNo = OpenPayslipTransmissions.EmployeeNo";
            }
        }

        public override bool PerformPreProcessing()
        {
            DatabaseAdmin databaseAdmin = new DatabaseAdmin(Options);

            if (base.PerformPreProcessing())
            {
                try
                {
                    // Runs only after base pre-processing succeeds; any exception is shown below
                    // and the method returns false.
                    databaseAdmin.CreateREPOOpenPayslipsAudit(Options.WeekNo, Options.MonthNo);

                    ReportPercentageCompleted(75);
                    return true;
                }
                catch (Exception ex)
                {
                    ShowPreprocessingErrorMessage(ex);
                }
            }

            ReportPercentageCompleted(75);
            return false;
        }
    }
}
