/*
 * Ties the Obvezo 103 CS layout to report 7 and fills six named report parameters from inherited
 * state. Once built with prerequisites, options and an operator id, PopulateReportParameters
 * copies values into a LocalReport. Those values come from PreRequisites, EmployeeToPublish and
 * Options as they stand at that call.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Payslips
{
    /// <summary>
    /// Payslip layout for Obvezo 103 CS stationery; it passes the six standard settings and no
    /// e-mail or taxable pay.
    /// </summary>
    public class Obvezo103CSPayslip : AbstractPayslip
    {
        /// <summary>
        /// Nothing beyond the base constructor runs.
        /// </summary>
        public Obvezo103CSPayslip(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId) {}

        /// <summary>
        /// Report 7; the 24 pin variant of the same stationery uses 36.
        /// </summary>
        public override int ReportId
        {
            get { return 7; }
        }
        public override string ReportDescription
        {
            get { return "Obvezo 103 CS Payslip"; }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter includeHolidayParameter = new ReportParameter("IncludeHolidays", PreRequisites.DisplayHolidayRemaining.ToString());

            ReportParameter maxRatesParameter = new ReportParameter("NumberOfRates", PreRequisites.MaxRates.ToString());

            // RateType carries the prerequisites' Figure value, converted to text.
            ReportParameter rateTypeParameter = new ReportParameter("RateType", PreRequisites.Figure.ToString());

            ReportParameter grossPayParameter = new ReportParameter("GrossPay", PreRequisites.GrossPay.ToString());

            ReportParameter employeeToPublishParameter = new ReportParameter("EmployeeToPublish", EmployeeToPublish.ToString());

            ReportParameter messageParameter = new ReportParameter("Narrative", Options.PayslipMessage);

            // Values are matched by name, not position. Any name missing from the report
            // definition makes this call throw.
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
