/*
 * Ties the Obvezo 12 24 Pin layout to report 37 and sets seven named report parameters: the six
 * that every layout here sends, plus TaxablePay. All values are read from inherited state when
 * PopulateReportParameters runs. The report definition for this layout must therefore declare
 * TaxablePay as well as the shared names.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Payslips
{
    /// <summary>
    /// Payslip layout for Obvezo 12 on 24 pin printers; the only layout here that also passes
    /// taxable pay.
    /// </summary>
    public class Obvezo1224Pin : AbstractPayslip
    {
        public Obvezo1224Pin(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId) { }

        public override int ReportId
        {
            // Report 37, next after the Obvezo 103 CS 24 pin layout's 36.
            get { return 37; }
        }
        public override string ReportDescription
        {
            get { return "Obvezo 12 24 Pin"; }
        }
        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter includeHolidayParameter = new ReportParameter("IncludeHolidays", PreRequisites.DisplayHolidayRemaining.ToString());

            ReportParameter maxRatesParameter = new ReportParameter("NumberOfRates", PreRequisites.MaxRates.ToString());

            ReportParameter rateTypeParameter = new ReportParameter("RateType", PreRequisites.Figure.ToString());

            ReportParameter grossPayParameter = new ReportParameter("GrossPay", PreRequisites.GrossPay.ToString());

            // TaxablePay comes from the prerequisites like GrossPay and is converted with
            // ToString.
            ReportParameter taxablePayParameter = new ReportParameter("TaxablePay", PreRequisites.TaxablePay.ToString());

            ReportParameter employeeToPublishParameter = new ReportParameter("EmployeeToPublish", EmployeeToPublish.ToString());

            ReportParameter messageParameter = new ReportParameter("Narrative", Options.PayslipMessage);

            // TaxablePay is built before EmployeeToPublish but listed last. Binding is by name, so
            // the order in the array does not matter, while a name missing from the definition
            // makes the call throw.
            report.SetParameters(new[]
                                        {
                                            includeHolidayParameter, 
                                            maxRatesParameter,
                                            rateTypeParameter,
                                            grossPayParameter,
                                            employeeToPublishParameter,
                                            messageParameter,
                                            taxablePayParameter

                                        });
        }
    }
}
