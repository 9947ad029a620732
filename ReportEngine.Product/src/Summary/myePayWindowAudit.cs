/*
 * Reuses the payslip audit's queries, parameters and pre-processing unchanged, overriding only the
 * report description and the report id, which becomes 152.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class myePayWindowAudit : OpenPayslipsAudit
    {
        public myePayWindowAudit(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get
            {
                return "myePayWindow Audit";
            }
        }

        public override int ReportId
        {
            get
            {
                return 152;
            }
        }
        
    }
}
