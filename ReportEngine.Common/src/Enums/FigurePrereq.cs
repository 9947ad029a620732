using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// To determine which of Rate or Factor or both is required for a given adjustment.
    /// </summary>
    [Guid("79CA66C4-AE22-3854-B9FA-294F8893634D")]
    [ComVisible(true)]
    public enum FigurePrereq
    {
        /// <summary>
        /// Rate and Factor.
        /// </summary>
        [Description("Rate x Factor")]
        RateXFactor = 0,
        /// <summary>
        /// Rate.
        /// </summary>
        [Description("Rate")]
        Rate = 1,
        /// <summary>
        /// Factor.
        /// </summary>
        [Description("Factor")]
        Factor = 2
    }
}
