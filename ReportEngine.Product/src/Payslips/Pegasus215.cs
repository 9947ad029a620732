/*
 * Ties the Pegasus 215 layout to report 26 and sets the six named report parameters that every
 * layout here shares. It reads them from the inherited PreRequisites, EmployeeToPublish and
 * Options when PopulateReportParameters runs.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Payslips
{
    /// <summary>
    /// Adds no fields. Besides the id and description, only the parameter setup is overridden, and
    /// it is identical to that of the other Pegasus layouts.
    /// </summary>
    public class Pegasus215 : AbstractPayslip
    {
        public Pegasus215(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId) { }

        public override int ReportId
        {
            // Report 26, next after the Pegasus 52 layout's 25.
            get { return 26; }
        }
        public override string ReportDescription
        {
            get { return "Pegasus 215"; }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter includeHolidayParameter = new ReportParameter("IncludeHolidays", PreRequisites.DisplayHolidayRemaining.ToString());

            ReportParameter maxRatesParameter = new ReportParameter("NumberOfRates", PreRequisites.MaxRates.ToString());

            ReportParameter rateTypeParameter = new ReportParameter("RateType", PreRequisites.Figure.ToString());

            ReportParameter grossPayParameter = new ReportParameter("GrossPay", PreRequisites.GrossPay.ToString());

            ReportParameter employeeToPublishParameter = new ReportParameter("EmployeeToPublish", EmployeeToPublish.ToString());

            ReportParameter messageParameter = new ReportParameter("Narrative", Options.PayslipMessage);
            // One call sets all six. Values bind to report parameters by name, so the definition
            // must declare each of them.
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
