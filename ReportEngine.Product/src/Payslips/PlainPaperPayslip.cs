/*
 * Plain-paper payslip built on the shared payslip behaviour, with its own report id and fixed
 * description. Its parameters carry the holiday, rate and gross-pay prerequisites, the published
 * employee and the payslip message. Unlike the laser payslips, it sets no EmailOption parameter
 * and keeps the inherited page name.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;


namespace ReportEngine.Product.ReportClasses.Payslips
{
    public class PlainPaperPayslip : AbstractPayslip
    {
        public PlainPaperPayslip(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) :
            base(preRequisites, options, operatorId)
        {
        }

        public override int ReportId
        {
            get { return 84; }
        }

        /// <summary>
        /// Report Description
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                return "Plain Paper Payslip";
            }
        }


        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter ParamIncludeHolidays = new ReportParameter("IncludeHolidays", PreRequisites.DisplayHolidayRemaining.ToString());
            ReportParameter ParamNumberOfRates = new ReportParameter("NumberOfRates", PreRequisites.MaxRates.ToString());
            ReportParameter ParamRateType = new ReportParameter("RateType", PreRequisites.Figure.ToString());
            ReportParameter ParamGrossPay = new ReportParameter("GrossPay", PreRequisites.GrossPay.ToString());
            ReportParameter ParamEmployeeToPublish = new ReportParameter("EmployeeToPublish", EmployeeToPublish.ToString());
            // Narrative carries the payslip message from the options.
            ReportParameter ParamNarrative = new ReportParameter("Narrative", Options.PayslipMessage);
            
            // Only these six parameters are set here; no email filter is passed to this layout.
            report.SetParameters(new[] { ParamIncludeHolidays, ParamNumberOfRates, ParamRateType, ParamGrossPay, ParamEmployeeToPublish, ParamNarrative });
        }
    }
}
