/*
 * Concrete company BACS schedule with no overrides of its own. It therefore uses the base RDLC
 * export, and its report id is the one passed in, or -1 when none is given.
 */
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.CompanyBACS_Payments
{
    public class CompanyBacsSchedule : AbstractCompanyBACSSchedule
    {
        public CompanyBacsSchedule(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
            : base(preRequisites, options, operatorId, reportId)
        {
        }

        public CompanyBacsSchedule(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }
    }
}
