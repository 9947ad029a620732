/*
 * Defines the laser security payslip (report id 10). It supplies the payslip's report parameters,
 * taken from the prerequisites, the options and base-class members. It also lists the three
 * datasets the report reads.
 */
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Payslips
{
    public class LaserSecurityPayslip : AbstractPayslip
    {
        public LaserSecurityPayslip(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
        {

        }

        public override int ReportId { get { return 10; } }
        public override string ReportDescription
        {
            get { return "Laser Security Payslip"; }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            // Each prerequisite value is converted to text with ToString, since report parameters
            // are set as strings.
            ReportParameter p1 = new ReportParameter("IncludeHolidays", PreRequisites.DisplayHolidayRemaining.ToString());
            ReportParameter p2 = new ReportParameter("NumberOfRates", PreRequisites.MaxRates.ToString());
            ReportParameter p3 = new ReportParameter("RateType", PreRequisites.Figure.ToString());
            ReportParameter p4 = new ReportParameter("GrossPay", PreRequisites.GrossPay.ToString());
            ReportParameter p5 = new ReportParameter("EmployeeToPublish", EmployeeToPublish.ToString());
            ReportParameter p6 = new ReportParameter("EmailOption", IncludeEmailEmployees());

            // Narrative carries the free-text payslip message from the options unchanged.
            ReportParameter p7 = new ReportParameter("Narrative", Options.PayslipMessage);

            report.SetParameters(new[] { p1, p2, p3, p4, p5, p7, p6 });
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // MainDataSet and ReportOptionsDataSet read the Access database, while
                // CompanyDataSet reads the repository. Only the main dataset is built with both
                // extra true flags.
                return new List<SQLStatement>
                {
                    new SQLStatement(Common.Enums.DBType.Access, "MainDataSet", MainSql, true, true),
                    new SQLStatement(Common.Enums.DBType.Repo, "CompanyDataSet", CompanySql),
                    new SQLStatement(Common.Enums.DBType.Access, "ReportOptionsDataSet", ReportOptionsSQL)
                };
            }
        }
    }
 
}
