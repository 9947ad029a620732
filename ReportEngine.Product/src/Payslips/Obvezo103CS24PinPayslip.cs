/*
 * Ties the Obvezo 103 CS layout for 24 pin printers to report 36 and sets the six named report
 * parameters that every layout here shares. Its parameter code matches Obvezo103CSPayslip
 * statement for statement, and only the id and description tell the two apart. A change to the 103
 * CS parameters may therefore need making in both.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Payslips
{
    /// <summary>
    /// Payslip layout for Obvezo 103 CS on 24 pin printers; it passes the six standard settings and
    /// no taxable pay, unlike Obvezo 12 24 Pin.
    /// </summary>
    public class Obvezo103CS24PinPayslip : AbstractPayslip
    {
        public Obvezo103CS24PinPayslip(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId) { }

        /// <summary>
        /// Report 36, one below the Obvezo 12 24 Pin layout's 37.
        /// </summary>
        public override int ReportId
        {
            get { return 36; }
        }
        public override string ReportDescription
        {
            get { return "Obvezo 103 CS 24 Pin Payslip"; }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter includeHolidayParameter = new ReportParameter("IncludeHolidays", PreRequisites.DisplayHolidayRemaining.ToString());

            ReportParameter maxRatesParameter = new ReportParameter("NumberOfRates", PreRequisites.MaxRates.ToString());

            ReportParameter rateTypeParameter = new ReportParameter("RateType", PreRequisites.Figure.ToString());

            ReportParameter grossPayParameter = new ReportParameter("GrossPay", PreRequisites.GrossPay.ToString());

            // EmployeeToPublish is inherited and converted with ToString, like the prerequisite
            // values above.
            ReportParameter employeeToPublishParameter = new ReportParameter("EmployeeToPublish", EmployeeToPublish.ToString());

            ReportParameter messageParameter = new ReportParameter("Narrative", Options.PayslipMessage);

            // The report binds each value by name, so the array order carries no meaning. An
            // undeclared name makes the call throw.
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
