using System.Runtime.InteropServices;
using ReportEngine.Common.ReportClasses.Base;

namespace ReportEngine.Common.UserControls
{
    /// <summary>
    /// Interface for Advanced ReportViewer PreRequisites Prompt.
    /// Properties needed externally.
    /// </summary>
    [Guid("7CE81398-56A8-41F8-AEA1-B2B61D5B1CFC")]
    [ComVisible(true)]
    public interface IAdvancedReportViewerControllerComVisibleProperties
    {
        /// <summary>
        /// Initialises the specified report.
        /// </summary>
        /// <param name="report">The report.</param>
        [DispId(3)]
        void Initialise(IReport report);

        /// <summary>
        /// Shows the report.
        /// </summary>
        [DispId(4)]
        void ShowReport();

        /// <summary>
        /// Refreshes the report.
        /// </summary>
        [DispId(6)]
        void RefreshReport();
        
        /// <summary>
        /// Delete the Advanced report database
        /// </summary>
        [DispId(12)]
        bool DeleteReportDatabase();
    }
}
