namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Output File type when sending Email Payslips in PDF format
    /// </summary>
    public enum OutputFormat
    {
        /// <summary>
        /// Email these output files in PDF format
        /// </summary>
        PDF,
    }
}
