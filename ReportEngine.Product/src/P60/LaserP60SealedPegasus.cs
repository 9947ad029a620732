/*
 * Adds only a fixed description and report id to AbstractP60, keeping its queries, filter,
 * pre-processing and email publishing as they are.
 */
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.P60
{
    public class LaserP60SealedPegasus : AbstractP60
    {
        public LaserP60SealedPegasus(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
			: base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get { return "P60 Datamailer (Pegasus)"; }
        }

        public override int ReportId
        {
            get { return 758; }
        }
    }
}
