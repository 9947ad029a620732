/*
 * Makes the short summary an advanced report that always prepares the layout
 * Advanced\PayrollSummary.rdlx under the configured RDLC location, ignoring the report name it is
 * asked for.
 */
using ReportEngine.Common.Utilities;
using ReportEngine.Product.ReportClasses.Summary;

namespace Demo.Bespoke
{
    /// <summary>A bureau's own summary on the advanced layout Reports\Advanced\PayrollSummary.rdlx(e).</summary>
    public class DemoAdvancedSummary : ShortSummary
    {
        public DemoAdvancedSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        { }

        public override bool IsAdvancedReport
        {
            get { return true; }
        }

        public override bool PrepareAdvancedReport(string reportName)
        {
            return base.PrepareAdvancedReport(Options.RDLCLocation + @"Advanced\PayrollSummary.rdlx");
        }
    }
}
