using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// To determine if payments are required in the output or if only taxable items are required
    /// </summary>
    [Guid("93230CC7-BAA1-32CD-811D-FCA429623625")]
    [ComVisible(true)]
    public enum PopulatePrereq
    {
        /// <summary>
        /// Payments required.
        /// </summary>
        P = 0,
        /// <summary>
        /// Taxable only required.
        /// </summary>
        T = 1
    }
}
