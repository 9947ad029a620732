using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Status options for Bureau reports
    /// </summary>
    [Guid("704F8D52-200A-344E-B31C-E4D787D67360")]
    [ComVisible(true)]

    public enum BureauStatusSelection
    {
        /// <summary>
        /// Current.
        /// </summary>
        [Description("Current")]
        Current = 0,
        /// <summary>
        /// Leavers.
        /// </summary>
        [Description("Leavers")]
        Leavers = 1,
        /// <summary>
        /// Selected.
        /// </summary>
        [Description("Selected")]
        Selected = 2
    }
}
