/*
 * Laser datamailer payslip built on the shared payslip behaviour, with its own report id, fixed
 * description and fixed page name. PopulateReportParameters turns several values into string
 * parameters for the LocalReport. These are the holiday, rate and gross-pay prerequisites, the
 * published employee, the payslip message and the email filter.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;


namespace ReportEngine.Product.ReportClasses.Payslips
{
    public class BrarozoLaserDatamailerPayslip : AbstractPayslip
    {
        public BrarozoLaserDatamailerPayslip(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) :
            base(preRequisites, options, operatorId)
        {
        }

        public override int ReportId
        {
            get { return 18; }
        }

        /// <summary>
        /// Report Description
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                return "Laser Payslip";
            }
        }

        /// <summary>
        /// The page name is fixed and non-empty, so GetDisplayName's override branch never falls
        /// back to "Report n".
        /// </summary>
        public override string OverridePageName
        {
            get
            {
                return "Contoso Payroll Laser Security Payslips";
            }
        }


        public override void PopulateReportParameters(LocalReport report)
        {
            // Each value is converted to text with ToString, and the report reads it by parameter
            // name.
            ReportParameter ParamIncludeHolidays = new ReportParameter("IncludeHolidays", PreRequisites.DisplayHolidayRemaining.ToString());
            ReportParameter ParamNumberOfRates = new ReportParameter("NumberOfRates", PreRequisites.MaxRates.ToString());
            ReportParameter ParamRateType = new ReportParameter("RateType", PreRequisites.Figure.ToString());
            ReportParameter ParamGrossPay = new ReportParameter("GrossPay", PreRequisites.GrossPay.ToString());
            ReportParameter ParamEmployeeToPublish = new ReportParameter("EmployeeToPublish", EmployeeToPublish.ToString());
            ReportParameter ParamEmailOptions = new ReportParameter("EmailOption", IncludeEmailEmployees());
            ReportParameter ParamNarrative = new ReportParameter("Narrative", Options.PayslipMessage);
            
            // Parameters are matched by name, so the array order does not have to follow the order
            // in which they were built above.
            report.SetParameters(new[] { ParamIncludeHolidays, ParamNumberOfRates, ParamRateType, ParamGrossPay, ParamEmployeeToPublish, ParamNarrative, ParamEmailOptions });
        }
    }
}
