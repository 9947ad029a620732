using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Enumeration for the export formats for reports.
    /// </summary>
    [Guid("54F081D4-DC6B-31AC-A308-E54F63FA4663")]
    [ComVisible(true)]
    public enum ExportFormats
    {
        /// <summary>
        /// Adobe Acrobat format.
        /// </summary>
        [Description("Adobe Acrobat (.pdf)")]
        PDF = 0,

        /// <summary>
        /// Adobe Acrobat format with Password Protection.
        /// </summary>
        [Description("Password Protected PDF (.pdf)")]
        PasswordProtectedPDF = 1,

        /// <summary>
        /// Excel - Xls format.
        /// </summary>
        [Description("MS Excel 2007 (.xlsx)")]
        Excel2007 = 2,

        /// <summary>
        /// Excel - Xls format.
        /// </summary>
        [Description("MS Excel 97 (.xls)")]
        Excel97 = 3,

        /// <summary>
        /// Excel - Xls format.
        /// </summary>
        [Description("MS Excel 97 (Data only)")]
        Excel97DataOnly = 4,

        /// <summary>
        /// Word - Doc format.
        /// </summary>
        [Description("MS Word 2007 (.docx)")]
        Word2007 = 5,

        /// <summary>
        /// Word - Doc format.
        /// </summary>
        [Description("MS Word 97 (.doc)")]
        Word97 = 6,

        /// <summary>
        /// Separated Values format.
        /// </summary>
        [Description("Separated Values (.csv)")]
        CSV = 7,
        [Description("Adobe Acrobat (.pdf)")]
        Unknown = PDF,
        [Description("Password Protected PDF (.pdf)")]
        EncryptedPDF = PasswordProtectedPDF,
    }
}
