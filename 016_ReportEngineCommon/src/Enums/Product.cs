using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Which products are available.
    /// Used when updating past payperiods. 
    /// On Payday.10 allows ERM updates, From Version 3.31 allows ERM updates. 
    /// </summary>
    [Guid("E849ECAA-3C00-3602-929F-AEF88CD61EF4")]
    [ComVisible(true)]
    public enum Product
    {
        /// <summary>
        /// IPB.
        /// </summary>
        [Description("Northwind Wages")]
        IPB = 0,
        /// <summary>
        /// Earnie.
        /// </summary>
        [Description("Earnie32")]
        Earnie = 1,
        /// <summary>
        /// Basics.
        /// </summary>
        [Description("Basics")]
        Basics = 2
    }
}
