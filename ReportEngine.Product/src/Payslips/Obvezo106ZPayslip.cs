/*
 * Sets up the Obvezo 106Z payslip, ReportId 5. It sends the same payslip parameters as the other
 * layouts plus TaxYear, and it replaces the dataset list with three queries. The main payslip data
 * and the report options come from the Sql database, and the company details come from the Access
 * database, using the MainSql, CompanySql and ReportOptionsSQL queries it inherits.
 */
using System.Collections.Generic;
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;

namespace ReportEngine.Product.ReportClasses.Payslips
{
    public class Obvezo106ZPayslip : AbstractPayslip
    {        
        public Obvezo106ZPayslip(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            // do nothing
        }

        public override int ReportId => 5;        

        public override string ReportDescription => "Obvezo 106Z Payslip";

        public override void PopulateReportParameters(LocalReport report)
        {
            var reportParameterShowHolidays = new ReportParameter("IncludeHolidays", this.PreRequisites.DisplayHolidayRemaining.ToString());
            var reportParameterMaxRates = new ReportParameter("NumberOfRates", this.PreRequisites.MaxRates.ToString());
            var reportParameterRateType = new ReportParameter("RateType", this.PreRequisites.Figure.ToString());
            var reportParameterGrossPay = new ReportParameter("GrossPay", this.PreRequisites.GrossPay.ToString());
            // TaxYear is sent only by this layout among these payslips, so its report definition
            // must declare it.
            var reportParameter = new ReportParameter("TaxYear", this.Options.TaxYear.ToString());
            var reportParameterEmployee = new ReportParameter("EmployeeToPublish", this.EmployeeToPublish.ToString());
            var reportParameterEmail = new ReportParameter("EmailOption", this.IncludeEmailEmployees());
            var reportParameterpayslipNarrative = new ReportParameter("Narrative", this.Options.PayslipMessage);
            // The TaxYear parameter sits last in the array, but SetParameters matches by name, so
            // the position does not matter.
            report.SetParameters(new ReportParameter[] {
                reportParameterShowHolidays,
                reportParameterMaxRates,
                reportParameterRateType,
                reportParameterGrossPay,
                reportParameterEmployee,
                reportParameterpayslipNarrative,
                reportParameterEmail,
                reportParameter
            });
        }

        /// <summary>
        /// MainDataSet is built with two extra true arguments that the company and report-options
        /// statements do not pass.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                {                   
                    new SQLStatement(DBType.Sql, "MainDataSet", MainSql, true, true),
                    new SQLStatement(DBType.Access, "CompanyDataSet", CompanySql),
                    new SQLStatement(DBType.Sql, "ReportOptionsDataSet", ReportOptionsSQL)
                };
            }
        }
    }
}
