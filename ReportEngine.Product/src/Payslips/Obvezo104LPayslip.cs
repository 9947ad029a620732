/*
 * Ties the Obvezo 104 L layout to report 2 and sets seven named report parameters: the six that
 * every layout here sends, plus EmailOption. Those six are read from the inherited PreRequisites,
 * EmployeeToPublish and Options. EmailOption comes from the inherited IncludeEmailEmployees,
 * evaluated each time PopulateReportParameters runs.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Payslips
{
    /// <summary>
    /// Payslip layout for Obvezo 104 L stationery; like the laser address layout, it also passes the
    /// e-mail option.
    /// </summary>
    public class Obvezo104LPayslip : AbstractPayslip
    {
        public Obvezo104LPayslip(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId) { }

        public override int ReportId
        {
            // Report 2; the 101 L layout, which has no e-mail option, is report 1.
            get { return 2; }
        }
        public override string ReportDescription
        {
            get { return "Obvezo 104 L Payslip"; }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter includeHolidayParameter = new ReportParameter("IncludeHolidays", PreRequisites.DisplayHolidayRemaining.ToString());

            ReportParameter maxRatesParameter = new ReportParameter("NumberOfRates", PreRequisites.MaxRates.ToString());

            ReportParameter rateTypeParameter = new ReportParameter("RateType", PreRequisites.Figure.ToString());

            ReportParameter grossPayParameter = new ReportParameter("GrossPay", PreRequisites.GrossPay.ToString());

            ReportParameter employeeToPublishParameter = new ReportParameter("EmployeeToPublish", EmployeeToPublish.ToString());

            // The value from IncludeEmailEmployees is used as it is, not passed through ToString
            // like the settings above.
            ReportParameter emailParameter = new ReportParameter("EmailOption", IncludeEmailEmployees());

            ReportParameter messageParameter = new ReportParameter("Narrative", Options.PayslipMessage);

            // Narrative and EmailOption sit in the same order as in the laser address layout.
            // Since values bind by name, that order has no effect on the output.
            report.SetParameters(new[]
                                        {
                                            includeHolidayParameter, 
                                            maxRatesParameter,
                                            rateTypeParameter,
                                            grossPayParameter,
                                            employeeToPublishParameter,
                                            messageParameter,
                                            emailParameter

                                        });
        }
    }
}
