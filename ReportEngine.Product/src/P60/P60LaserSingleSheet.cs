/*
 * Sets only report id 756; the description and all processing are inherited from AbstractP60.
 */
using System;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.P60
{
	public class P60LaserSingleSheet : AbstractP60
	{
		public P60LaserSingleSheet(ReportPrerequisites preRequisites, ReportOptions options, Int32 operatorId) : base(preRequisites, options, operatorId) { }

		public override Int32 ReportId
		{
			get { return 756; }
		}
	}
}
