/*
 * Sets up the laser payslip, ReportId 3, which takes its page name from EarnieReportDescription
 * and sends the holiday, rate, gross pay, employee, email and narrative settings to the report as
 * parameters.
 */
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;

namespace ReportEngine.Product.ReportClasses.Payslips
{
    public class LaserPayslip : AbstractPayslip
    {
        public LaserPayslip(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            // do nothing
        }

        public override string OverridePageName => EarnieReportDescription;

        public override int ReportId => 3;

        public override void PopulateReportParameters(LocalReport report)
        {
            // This parameter set matches the Obvezo 105L layout's, without TaxYear. Adding a
            // parameter here also requires declaring it in the report definition.
            var reportParameterShowHolidays = new ReportParameter("IncludeHolidays", this.PreRequisites.DisplayHolidayRemaining.ToString());
            // MaxRates, Figure and GrossPay come from PreRequisites and are sent as text through
            // ToString.
            var reportParameterMaxRates = new ReportParameter("NumberOfRates", this.PreRequisites.MaxRates.ToString());
            var reportParameterRateType = new ReportParameter("RateType", this.PreRequisites.Figure.ToString());
            var reportParameterGrossPay = new ReportParameter("GrossPay", this.PreRequisites.GrossPay.ToString());
            // EmployeeToPublish is sent as text so the report can limit its output to the selected
            // employee.
            var reportParameterEmployee = new ReportParameter("EmployeeToPublish", this.EmployeeToPublish.ToString());
            var reportParameterEmail = new ReportParameter("EmailOption", this.IncludeEmailEmployees());
            var reportParameterpayslipNarrative = new ReportParameter("Narrative", this.Options.PayslipMessage);
            // LocalReport.SetParameters matches each value by name, so the order in this array has
            // no effect. Each name must still exist in the report definition.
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
