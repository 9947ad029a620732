/*
 * Defines a plain-paper P60 report on top of the shared P60 base, with a fixed report id and a
 * page title and description chosen from the options. When the options' library id is 774, the
 * page name becomes a fixed published title, and that name also becomes the description. Otherwise
 * the base page name is used, and the description falls back to fixed text when that name is null.
 * PopulateReportParameters passes four values to the LocalReport: the email filter, the selected
 * employee, the tax year and a flag for the EP60 message.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
namespace ReportEngine.Product.ReportClasses.P60
{
    /// <summary>
    /// Rebranded P60 - Plain Paper
    /// </summary>
    /// <remarks>
    /// Option1: Email P60 for selected employees
    /// </remarks>
    public class PlainPaperP60Pegasus : AbstractP60
    {
        public PlainPaperP60Pegasus(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) :
            base(preRequisites, options, operatorId)
        {

            
        }
        #region Public Properties

        public override string ReportDescription
        {
            get
            {
                // Any non-null page name wins over the fixed text, including an empty one, so
                // library id 774 always yields the published title here.
                if (OverridePageName != null)
                {
                    return OverridePageName;
                }
                else
                {
                    return "P60 Plain Paper";
                }
            }
        }

        public override int ReportId
        {
            get { return 753; }
        }

        
        #endregion Public Properties
        #region Public Methods
        public override void PopulateReportParameters(LocalReport report)
        {
            bool showEP60Message = false;
            // The flag is set only when all three conditions hold: it is the first page, the
            // library id is 774, and the report is not publishing. For example, publishing the
            // first page gives False.
            if (Options.FirstPage && Options.LibraryId == 774 && !Publish)
            {
                showEP60Message = true;
            }

            ReportParameter emailOption = new ReportParameter("EmailOption", IncludeEmailEmployees());
            // Every value is passed as a string, so the flag arrives as "True" or "False" through
            // bool.ToString.
            ReportParameter showMessage = new ReportParameter("ShowEP60Message", showEP60Message.ToString());
            ReportParameter selectedEmployee = new ReportParameter("EmployeeToPublish", EmployeeToPublish.ToString());
            ReportParameter taxYear = new ReportParameter("TaxYear", Options.TaxYear.ToString());

            report.SetParameters(new[] { emailOption, showMessage, selectedEmployee, taxYear });
        }
        #endregion Public Methods

        /// <summary>
        /// Rebranded P60 - Plain Paper
        /// </summary>
        public override string OverridePageName
        {
            get
            {
                if (Options.LibraryId == 774)
                {
                    return "P60 (Published)";
                }

                return base.OverridePageName;
            }

        }
    }
}
