using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// To determine which of Taxable/NIable/TotalPayments gross pay is required.
    /// </summary>
    [Guid("8C4C097C-C34E-33F3-A091-094103E4D5E5")]
    [ComVisible(true)]
    public enum GrossPayPrereq
    {
        /// <summary>
        /// Taxable. 
        /// </summary>
        [Description("Taxable")]
        Taxable = 0,
        /// <summary>
        /// NIable.
        /// </summary>
        [Description("NIable")]
        NIable = 1,
        /// <summary>
        /// Total Payments.
        /// </summary>
        [Description("Total Payments")]
        TotalPayments = 2
    }
}
