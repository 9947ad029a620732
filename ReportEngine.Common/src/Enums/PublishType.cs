using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Used to identify if a report should chop off certain page breaks and produce a PDF file for OpenSpace or Payslip.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2217:DoNotMarkEnumsWithFlags")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags")]
    [ComVisible(true)]
    [Guid("A3DCE181-BAA6-3599-8F26-8BC14C3909DA")]
    public enum PublishType
    {
        /// <summary>
        /// Publish payslip PDFs.
        /// </summary>
        Payslip = 0,
        /// <summary>
        /// Publish P60 PDFs.
        /// </summary>
        P60 = 1,
        /// <summary>
        /// Publish OpenSpace PDFs.
        /// </summary>
        OpenSpace = 2,
        /// <summary>
        /// Email payslip instead of publishing.
        /// </summary>
        EmailPayslips = 3,
        /// <summary>
        /// Publish P45 PDFs.
        /// </summary>
        P45 = 4,
        /// <summary>
        /// Publish MyEPayWindowPDFs.
        /// </summary>
        MyEpayWindow = 5,
        Email = EmailPayslips,
        EpayWindowSingleFile = 6,
        OpenSpaceSingleFile = 7,
        PDFOneFilePerEmployee = 8,
    }
}
