/*
 * Ties the laser address layout to report 21 and sets seven named report parameters: the six that
 * every layout here sends, plus EmailOption. Those six come from the inherited PreRequisites,
 * EmployeeToPublish and Options. EmailOption comes from the inherited IncludeEmailEmployees, which
 * is called each time PopulateReportParameters runs.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Payslips
{
    /// <summary>
    /// Laser layout with address; unlike the Obvezo 101 L, it also passes the e-mail option.
    /// </summary>
    public class LaserPayslipWithAddress : AbstractPayslip
    {
        public LaserPayslipWithAddress(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// Report 21; each layout in this folder returns a different number.
        /// </summary>
        public override int ReportId
        {
            get { return 21; }
        }
        public override string ReportDescription
        {
            get { return "Laser Payslip With Address"; }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter includeHolidayParameter = new ReportParameter("IncludeHolidays", PreRequisites.DisplayHolidayRemaining.ToString());

            ReportParameter maxRatesParameter = new ReportParameter("NumberOfRates", PreRequisites.MaxRates.ToString());

            ReportParameter rateTypeParameter = new ReportParameter("RateType", PreRequisites.Figure.ToString());

            ReportParameter grossPayParameter = new ReportParameter("GrossPay", PreRequisites.GrossPay.ToString());

            ReportParameter employeeToPublishParameter = new ReportParameter("EmployeeToPublish", EmployeeToPublish.ToString());

            // IncludeEmailEmployees is called here once per call, and its result goes straight
            // into EmailOption without ToString.
            ReportParameter emailParameter = new ReportParameter("EmailOption", IncludeEmailEmployees());

            ReportParameter narrativeParameter = new ReportParameter("Narrative", Options.PayslipMessage);

            // All seven go in one call. The report matches each value by name, so EmailOption
            // being last has no effect on which field it fills.
            report.SetParameters(new[]
                                        {
                                            includeHolidayParameter, 
                                            maxRatesParameter,
                                            rateTypeParameter,
                                            grossPayParameter,
                                            employeeToPublishParameter,
                                            narrativeParameter,
                                            emailParameter

                                        });
        }
    }
}
