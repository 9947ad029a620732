/*
 * Ties the Obvezo 101 L layout to report 1 and sets six named report parameters, the same six that
 * the Brarozo and Obvezo 103 CS layouts send. Four come from the inherited PreRequisites, one from
 * EmployeeToPublish and the narrative from Options.PayslipMessage. All are read when
 * PopulateReportParameters runs rather than in the constructor.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Payslips
{
    /// <summary>
    /// Payslip layout for Obvezo 101 L stationery; it passes the standard six settings and no e-mail
    /// option.
    /// </summary>
    public class Obvezo101LPayslip : AbstractPayslip
    {
        /// <summary>
        /// The base constructor receives the prerequisites, options and operator id; nothing is
        /// added here.
        /// </summary>
        public Obvezo101LPayslip(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId) {}

        /// <summary>
        /// Report 1, the lowest id among the layouts here.
        /// </summary>
        public override int ReportId
        {
            get { return 1; }
        }
        public override string ReportDescription
        {
            get { return "Obvezo 101 L Payslip"; }
        }
        public override void PopulateReportParameters ( LocalReport report )
        {
            // If the report definition lacks IncludeHolidays or any other name below, the error
            // surfaces only at SetParameters, not when the parameter object is built.
            ReportParameter includeHolidayParameter = new ReportParameter("IncludeHolidays", PreRequisites.DisplayHolidayRemaining.ToString());

            ReportParameter maxRatesParameter = new ReportParameter("NumberOfRates", PreRequisites.MaxRates.ToString());

            ReportParameter rateTypeParameter = new ReportParameter("RateType", PreRequisites.Figure.ToString());

            ReportParameter grossPayParameter = new ReportParameter("GrossPay", PreRequisites.GrossPay.ToString());

            ReportParameter employeeToPublishParameter = new ReportParameter("EmployeeToPublish", EmployeeToPublish.ToString());

            ReportParameter messageParameter = new ReportParameter("Narrative", Options.PayslipMessage);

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
