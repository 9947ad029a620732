namespace ReportEngine.Common.Utilities
{
    /// <summary>
    /// Common interface for the creating PDFs of reports.
    /// </summary>
    internal interface IPublisher
    {
        /// <summary>
        /// Exports the specified <see cref="ReportEngine.Common.ReportClasses.Base.IReport"/> to a specified directory
        /// for printing it if it was passed otherwise <c>false</c>.
        /// </summary>
        /// <param name="reportName">Name of the report.</param>
        bool ExportToPDFForPublish(string reportName);
    }
}
