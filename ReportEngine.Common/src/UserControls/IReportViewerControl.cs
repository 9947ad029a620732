using System.Runtime.InteropServices;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Common.UserControls
{
    /// <summary>
    /// Controls the visibility of the controls when passing from the WIN application.
    /// </summary>
    [Guid("8FCA390F-5C58-402A-B512-161394226F70")]
    [ComVisible(true)]
    public interface IReportViewerControl
    {
        /// <summary>
        /// Gets or sets the visible.
        /// </summary>
        /// <value>The visible.</value>
        [DispId(1)]
        bool Visible { get; set; }

        /// <summary>
        /// Gets or sets the printable status;
        /// True if report is printable, false if they are not printable (i.e. labels)
        /// </summary>
        /// <value>Selection type of report</value>
        [DispId(2)]
        bool IsPrintable { get; set; }

        /// <summary>
        /// Initialises the specified report.
        /// </summary>
        /// <param name="report">The report.</param>
        /// <param name="skinFramework">The skin framework.</param>
        /// <param name="adjustments">Payslip comments to be displayed on the payslip below the lines</param>
        [DispId(3)]
        void Initialise(IReport report, object skinFramework, ConvertedItems.PayslipAdjustments adjustments);

        /// <summary>
        /// Shows the report.
        /// </summary>
        [DispId(4)]
        void ShowReport();

        /// <summary>
        /// Retrieves the pre requisites.
        /// </summary>
        /// <param name="preReq">The pre req.</param>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        [DispId(5)]
        ReportPrerequisites GetPrerequisites(ReportPrerequisites preReq, ReportType type);

        /// <summary>
        /// Refreshes the report.
        /// </summary>
        [DispId(6)]
        void RefreshReport();

        /// <summary>
        /// Sets the report controls.
        /// </summary>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        /// <param name="includeCloseButton">if set to <c>false</c> don't include the close button in queries (i.e. we are printing payslips/credit advices)</param>
        [DispId(7)]
        void SetReportControls(bool enable, bool includeCloseButton = true);

        /// <summary>
        /// Creates the PDFs to publish.
        /// </summary>
        /// <param name="publishType">Type of the publish.</param>
        /// <param name="reportId">The report id.</param>
        /// <param name="type">The type.</param>
        /// <param name="reportName">Name of the report.</param>
        /// <param name="outputDirectory">The output directory.</param>
        [DispId(8)]
        bool CreatePDFsToPublish(PublishType publishType, int reportId, ReportType type, string reportName, string outputDirectory);

        /// <summary>
        /// Exports the report.
        /// </summary>
        [DispId(9)]
        void ExportReport();

        /// <summary>
        /// Exports the report for emailing to .\Temp and to user-defined path.
        /// </summary>
        /// <param name="directory">The base directory</param>
        /// <param name="suffix">A directory suffix to display 'Saved to (directory \ suffix)'</param>
        [DispId(10)]
        bool ExportReportForEmail(string directory, string suffix);

        /// <summary>
        /// Close progress updates.
        /// </summary>
        [DispId(11)]
        void CloseProgress();

        /// <summary>
        /// Delete the Advanced report database only.
        /// </summary>
        [DispId(12)]
        bool DeleteReportDatabase();
    }
}
