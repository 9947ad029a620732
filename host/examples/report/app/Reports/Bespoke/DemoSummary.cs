using ReportEngine.Common.Utilities;
using ReportEngine.Product.ReportClasses.Summary;

namespace Demo.Bespoke
{
    /// <summary>A bureau's own summary: the short summary under its own layout, DemoSummary.rdlc.</summary>
    public class DemoSummary : ShortSummary
    {
        public DemoSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        { }

        public override string ReportDescription
        {
            get { return "Demo Summary"; }
        }
    }
}
