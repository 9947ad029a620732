using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Destinations for produced reports.
    /// </summary>
    [Guid("7F2B616F-D27A-37A9-A87F-661998DF1AF8")]
    [ComVisible(true)]
    public enum Output_Destination
    {
        /// <summary>
        /// Printer.
        /// </summary>
        Printer = 0,
        /// <summary>
        /// Preview.
        /// </summary>
        Preview = 1,
        /// <summary>
        /// Export.       
        /// </summary>
        Export = 2,
        /// <summary>
        /// Cancelled.
        /// </summary>
        Cancelled = 3,
        /// <summary>
        /// Output written to disk as text.
        /// </summary>
        DiskText = 4,
        /// <summary>
        /// Email.
        /// </summary>
        DiskEmail = 5,
        /// <summary>
        /// Failed Integrity Check.
        /// </summary>
        FailedIntegrityCheck = 9,
        /// <summary>
        /// Integrity Check.
        /// </summary>
        IntegrityCheck = 10,
        /// <summary>
        /// Values jump here, so a new member must not take 99 or 666 by accident.
        /// </summary>
        DiskUDT = 99,
        /// <summary>
        /// Output written to disk.
        /// </summary>
        DiskOS = 666,
        Earnie = 667,
        Email = DiskEmail,
        File = Export,
        PDF = 668,
        RTI_XML = 669,
        Screen = Preview,
        FILE = Export,
        SCREEN = Preview,
        PRINTER = Printer,
        EMAIL = DiskEmail,
        FILEANDPRINTER = 670,
    }
}
