using System;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// This is showing the determination of narrative required on the Rate/Factor
    /// </summary>
    [Guid("F1C9537A-2BCC-33B2-9EE5-906FB7EB2D8D")]
    [ComVisible(true)]
    public enum NarrativePrereq
    {
        /// <summary>
        /// Narrative required on the Rate
        /// </summary>
        Rate = 0,
        /// <summary>
        /// Narrative required on the Factor
        /// </summary>
        Factor = 1
    }
}
