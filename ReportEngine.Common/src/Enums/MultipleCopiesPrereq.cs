using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// To determine if duplicate copies should be produced that are on Post Pack (J) or on Printer Trays (P) ones.
    /// </summary>
    [Guid("8F672742-CD5C-34C2-BEF9-77CF3F315468")]
    [ComVisible(true)]
    public enum MultipleCopiesPrereq
    {
        /// <summary>
        /// Duplicate copies on Post Pack
        /// </summary>
        J = 0,
        /// <summary>
        /// Duplicate copies on Printer Trays
        /// </summary>
        P = 1,
        Off = 2,
    }
}
