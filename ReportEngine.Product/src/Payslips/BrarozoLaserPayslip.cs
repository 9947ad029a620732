/*
 * Laser payslip built on the shared payslip behaviour, with its own report id, fixed description
 * and fixed page name. PopulateReportParameters passes the holiday, rate and gross-pay
 * prerequisites, the published employee, the payslip message and the email filter to the
 * LocalReport as strings.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Payslips
{
    public class BrarozoLaserPayslip : AbstractPayslip
    {
        public BrarozoLaserPayslip(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) :
            base(preRequisites, options, operatorId)
        {
        }

        public override int ReportId
        {
            get { return 17; }
        }

        /// <summary>
        /// Report Description
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                return "Contoso Laser Payslip";
            }
        }

        /// <summary>
        /// The page name is fixed and non-empty, so GetDisplayName's override branch never produces
        /// "Report n".
        /// </summary>
        public override string OverridePageName
        {
            get
            {
                return "Contoso Payroll Laser Payslips";
            }
        }


        public override void PopulateReportParameters(LocalReport report)
        {
            // Each prerequisite is converted with ToString, and the report reads the values by
            // parameter name.
            ReportParameter ParamIncludeHolidays = new ReportParameter("IncludeHolidays", PreRequisites.DisplayHolidayRemaining.ToString());
            ReportParameter ParamNumberOfRates = new ReportParameter("NumberOfRates", PreRequisites.MaxRates.ToString());
            ReportParameter ParamRateType = new ReportParameter("RateType", PreRequisites.Figure.ToString());
            ReportParameter ParamGrossPay = new ReportParameter("GrossPay", PreRequisites.GrossPay.ToString());
            ReportParameter ParamEmployeeToPublish = new ReportParameter("EmployeeToPublish", EmployeeToPublish.ToString());
            ReportParameter ParamEmailOptions = new ReportParameter("EmailOption", IncludeEmailEmployees());
            ReportParameter ParamNarrative = new ReportParameter("Narrative", Options.PayslipMessage);
            
            // Parameters are matched by name, so listing Narrative before EmailOption has no
            // effect.
            report.SetParameters(new[] { ParamIncludeHolidays, ParamNumberOfRates, ParamRateType, ParamGrossPay, ParamEmployeeToPublish, ParamNarrative, ParamEmailOptions });
        }
    }
}
