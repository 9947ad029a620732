/*
 * Z-fold laser P60 with report id 757; its only added behaviour is passing the email filter and
 * the tax year as parameters.
 */
using System;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.P60
{
	public class P60LaserZFold : AbstractP60
	{
		public P60LaserZFold(ReportPrerequisites preRequisites, ReportOptions options, Int32 operatorId) : base(preRequisites, options, operatorId) { }

		public override String ReportDescription
		{
			get { return "P60 Laser Z Fold"; }
		}

		public override Int32 ReportId
		{
			get { return 757; }
		}

		public override void PopulateReportParameters(LocalReport report)
		{
            // EmailOption is the enum name of Options.EmailFilter, and TaxYear is the option as
            // text.
            var p1 = new ReportParameter("EmailOption", Options.EmailFilter.ToString());
            var p2 = new ReportParameter("TaxYear", Options.TaxYear.ToString());
			report.SetParameters(new[] { p1, p2 });
		}
	}
}
