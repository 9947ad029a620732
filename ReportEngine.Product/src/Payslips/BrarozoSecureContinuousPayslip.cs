/*
 * Ties the Brarozo Secure Continuous layout to report 19 and fills its six named report parameters
 * from state kept by the base class. The constructor passes its arguments straight to the base.
 * PreRequisites, Options and EmployeeToPublish therefore hold whatever the base stored.
 * PopulateReportParameters expects a LocalReport whose definition declares each name it sets.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Payslips
{
    /// <summary>
    /// Payslip layout for Brarozo Secure Continuous stationery; all data selection lives in
    /// AbstractPayslip, this class only fixes the id, title and report parameters.
    /// </summary>
    public class BrarozoSecureContinuousPayslip : AbstractPayslip
    {
        /// <summary>
        /// Keeps no state of its own; all three arguments go to the base constructor.
        /// </summary>
        public BrarozoSecureContinuousPayslip(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override int ReportId
        {
            get { return 19; }
        }
        public override string ReportDescription
        {
            get { return "Brarozo Secure Continuous Payslip"; }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            // Settings become text through ToString, because these ReportParameter values are
            // strings.
            ReportParameter includeHolidayParameter = new ReportParameter("IncludeHolidays", PreRequisites.DisplayHolidayRemaining.ToString());

            ReportParameter maxRatesParameter = new ReportParameter("NumberOfRates", PreRequisites.MaxRates.ToString());

            ReportParameter rateTypeParameter = new ReportParameter("RateType", PreRequisites.Figure.ToString());

            ReportParameter grossPayParameter = new ReportParameter("GrossPay", PreRequisites.GrossPay.ToString());

            ReportParameter employeeToPublishParameter = new ReportParameter("EmployeeToPublish", EmployeeToPublish.ToString());

            ReportParameter messageParameter = new ReportParameter("Narrative", Options.PayslipMessage);

            // Values are matched by name, so the order in the array is free. Each name must exist
            // in the report definition, or the call throws.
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
