/*
 * Duplicate plain-paper P60 that narrows the company query to name, address and tax references and
 * passes the email filter and tax year to the report.
 */
using System;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.P60
{
	public class DuplicatePlainPaperP60 : AbstractP60
	{
		public DuplicatePlainPaperP60(ReportPrerequisites preRequisites, ReportOptions options, Int32 operatorId) : base(preRequisites, options, operatorId) { }

		public override String ReportDescription
		{
			get { return "P60 Duplicate Plain Paper (Laser)"; }
		}

		public override String CompanySql
		{
			get
			{
				return "SELECT Name, Address1, Address2, Address3, Address4, Address5, TaxEmployerRef, TaxDistrictNo FROM Company";
			}
		}

		public override void PopulateReportParameters(LocalReport report)
		{
            // EmailOption is the enum name of Options.EmailFilter, not the IncludeEmailEmployees()
            // value that PlainPaperP60 uses.
            var p1 = new ReportParameter("EmailOption", Options.EmailFilter.ToString());
            var p2 = new ReportParameter("TaxYear", Options.TaxYear.ToString());
			report.SetParameters(new[] { p1, p2 });
		}


		public override Int32 ReportId
		{
			get { return 755; }
		}

		/// <summary>
		/// The page count is ignored, so every page shows the same description.
		/// </summary>
		public override String GetDisplayName(Int32 pageCount)
		{
			return ReportDescription;
		}
	}
}
