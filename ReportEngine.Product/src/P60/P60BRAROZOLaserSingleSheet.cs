/*
 * Sets only the description and report id 784 for this P60 layout; all other behaviour, including
 * its query and parameters, is inherited from AbstractP60.
 */
using System;
using System.Resources;

namespace ReportEngine.Product.ReportClasses.P60
{
	public class P60BRAROZOLaserSingleSheet : AbstractP60
	{
		public P60BRAROZOLaserSingleSheet(ReportEngine.Common.Utilities.ReportPrerequisites preRequisites, ReportEngine.Common.Utilities.ReportOptions options, Int32 operatorId)
			: base(preRequisites, options, operatorId) { }

		public override String ReportDescription
		{
			get { return "P60 BRAROZO Laser Single Sheet"; }
		}

		public override Int32 ReportId
		{
			get { return 784; }
		}
	}
}
