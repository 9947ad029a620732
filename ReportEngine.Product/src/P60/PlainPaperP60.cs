/*
 * Plain-paper P60 that also serves library 774, where it changes the page name and can show an
 * EP60 message.
 */
using System;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.P60
{
	public class PlainPaperP60 : AbstractP60
	{
		public PlainPaperP60(ReportPrerequisites preRequisites, ReportOptions options, Int32 operatorId) : base(preRequisites, options, operatorId) { }

		public override String ReportDescription
		{
			// Under library 774 this reads "P60 (Published)"; otherwise the base page name is
			// used, falling back to "P60 Plain Paper" when that name is null.
			get { return OverridePageName ?? "P60 Plain Paper"; }
		}

		public override Int32 ReportId
		{
			get { return 753; }
		}

		public override void PopulateReportParameters(LocalReport report)
		{
		    Boolean showEP60;
            // ShowEP60Message is true only on the first page under library 774 when Publish is
            // false.
            if (Options.FirstPage && Options.LibraryId == 774 && !Publish)
		        showEP60 = true;
		    else
		        showEP60 = false;

		    var p1 = new ReportParameter("EmailOption", IncludeEmailEmployees());
            var p2 = new ReportParameter("ShowEP60Message", showEP60.ToString());
		    var p3 = new ReportParameter("EmployeeToPublish", EmployeeToPublish.ToString());
            var p5 = new ReportParameter("TaxYear", Options.TaxYear.ToString());
            report.SetParameters(new[] { p1, p2, p3, p5 });
		}

        public override string OverridePageName
        {
            get
            {
                if (Options.LibraryId == 774)
                    return "P60 (Published)";
                return base.OverridePageName;
            }
        }
    }
}
