/*
 * Gives the datamailer P60 its description and report id 754; its query, parameters and processing
 * are inherited unchanged from AbstractP60.
 */
using System;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.P60
{
	public class LaserP60Sealed : AbstractP60
	{
		public LaserP60Sealed(ReportPrerequisites preRequisites, ReportOptions options, Int32 operatorId) : base(preRequisites, options, operatorId) { }

		public override String ReportDescription
		{
			get { return "P60 Datamailer"; }
		}

		public override Int32 ReportId
		{
			get { return 754; }
		}
	}
}
