/*
 * Ties the Pegasus 220 layout to report 34 and sets six named report parameters from inherited
 * state. Holidays, rate count, rate type and gross pay come from PreRequisites, followed by the
 * employee selection and the payslip message as Narrative.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Payslips
{
    /// <summary>
    /// Same shape as Pegasus 215 and 52; only the id and description differ.
    /// </summary>
    public class Pegasus220 : AbstractPayslip
    {
        public Pegasus220(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId) { }

        public override int ReportId
        {
            // Report 34; the Pegasus ids here (25, 26, 34) are not consecutive.
            get { return 34; }
        }
        public override string ReportDescription
        {
            get { return "Pegasus 220"; }
        }
        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter includeHolidayParameter = new ReportParameter("IncludeHolidays", PreRequisites.DisplayHolidayRemaining.ToString());

            ReportParameter maxRatesParameter = new ReportParameter("NumberOfRates", PreRequisites.MaxRates.ToString());

            ReportParameter rateTypeParameter = new ReportParameter("RateType", PreRequisites.Figure.ToString());

            ReportParameter grossPayParameter = new ReportParameter("GrossPay", PreRequisites.GrossPay.ToString());

            ReportParameter employeeToPublishParameter = new ReportParameter("EmployeeToPublish", EmployeeToPublish.ToString());

            // The message goes in unconverted, unlike the ToString values above.
            ReportParameter messageParameter = new ReportParameter("Narrative", Options.PayslipMessage);
            // Names must match the report definition exactly, and an undeclared one makes
            // SetParameters throw. The order in the array is irrelevant.
            report.SetParameters(new[]
                                        {
                                            includeHolidayParameter, 
                                            maxRatesParameter,
                                            rateTypeParameter,
                                            grossPayParameter,
                                            employeeToPublishParameter,
                                            messageParameter
                                        });
        }
    }
}
