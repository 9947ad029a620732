/*
 * Ties the Pegasus 52 layout to report 25 and sets six named report parameters when
 * PopulateReportParameters runs. The values are read at that call from the inherited
 * PreRequisites, EmployeeToPublish and Options, not captured in the constructor.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Payslips
{
    /// <summary>
    /// No fields of its own; the constructor forwards everything to the base class.
    /// </summary>
    public class Pegasus52 : AbstractPayslip
    {
        public Pegasus52(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId) { }

        public override int ReportId
        {
            // Report 25, the lowest of the Pegasus ids here.
            get { return 25; }
        }
        public override string ReportDescription
        {
            get { return "Pegasus 52"; }
        }
        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter includeHolidayParameter = new ReportParameter("IncludeHolidays", PreRequisites.DisplayHolidayRemaining.ToString());

            // NumberOfRates carries the prerequisites' MaxRates, converted to text.
            ReportParameter maxRatesParameter = new ReportParameter("NumberOfRates", PreRequisites.MaxRates.ToString());

            ReportParameter rateTypeParameter = new ReportParameter("RateType", PreRequisites.Figure.ToString());

            ReportParameter grossPayParameter = new ReportParameter("GrossPay", PreRequisites.GrossPay.ToString());

            ReportParameter employeeToPublishParameter = new ReportParameter("EmployeeToPublish", EmployeeToPublish.ToString());

            ReportParameter messageParameter = new ReportParameter("Narrative", Options.PayslipMessage);
            // All six are applied in one call and bound by name. Each name must exist in this
            // layout's report definition.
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
