using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Output File Types for produced reports.
    /// </summary>
    [Guid("05B26652-3D30-3E81-9CAD-8DEE7C161A83")]
    [ComVisible(true)]
    public enum Output_FileType
    {
        /// <summary>
        /// File type is unknown.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// File type is Word.
        /// </summary>
        Word = 1,
        /// <summary>
        /// File type is PDF.
        /// </summary>
        PDF = 2,
        /// <summary>
        /// File type is CSV.
        /// </summary>
        CSV = 3,
        /// <summary>
        /// File type is TXT.
        /// </summary>
        TXT = 4,
        /// <summary>
        /// File type is DAT.
        /// </summary>
        DAT = 5,
        /// <summary>
        /// File type is XLS.
        /// </summary>
        XLS = 6,
        Email = 7,
        WORD = Word,
        TEXT = TXT,
        EXCEL = XLS,
    }
}
