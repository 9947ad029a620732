/*
 * Sets up the Obvezo 105 L Datamailer payslip, ReportId 4, which sends the same seven parameters
 * as the laser payslip. No TaxYear parameter is sent.
 */
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;

namespace ReportEngine.Product.ReportClasses.Payslips
{
    public class Obvezo105LDatamailer : AbstractPayslip
    {
        public Obvezo105LDatamailer(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            // do nothing
        }

        public override int ReportId => 4;        
        
        public override string ReportDescription => "Obvezo 105 L Datamailer";

        public override void PopulateReportParameters(LocalReport report)
        {
            // DisplayHolidayRemaining, MaxRates, Figure and GrossPay all come from PreRequisites
            // and are turned into text for the report.
            var reportParameterShowHolidays = new ReportParameter("IncludeHolidays", this.PreRequisites.DisplayHolidayRemaining.ToString());
            var reportParameterMaxRates = new ReportParameter("NumberOfRates", this.PreRequisites.MaxRates.ToString());
            var reportParameterRateType = new ReportParameter("RateType", this.PreRequisites.Figure.ToString());
            var reportParameterGrossPay = new ReportParameter("GrossPay", this.PreRequisites.GrossPay.ToString());
            var reportParameterEmployee = new ReportParameter("EmployeeToPublish", this.EmployeeToPublish.ToString());
            // IncludeEmailEmployees supplies the EmailOption value, and Narrative carries the
            // payslip message from Options unchanged.
            var reportParameterEmail = new ReportParameter("EmailOption", this.IncludeEmailEmployees());
            var reportParameterpayslipNarrative = new ReportParameter("Narrative", this.Options.PayslipMessage);
            // SetParameters matches parameters by name, so the order here does not matter. Each
            // name must be declared in the report definition.
            report.SetParameters(new ReportParameter[] {
                reportParameterShowHolidays,
                reportParameterMaxRates,
                reportParameterRateType,
                reportParameterGrossPay,
                reportParameterEmployee,
                reportParameterpayslipNarrative,
                reportParameterEmail
            });
        }
    }
}
