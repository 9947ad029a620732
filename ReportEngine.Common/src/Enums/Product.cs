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
        Basics = 2,
        EarnieDesktop = Earnie,
        Payroll = 3,
        Bureau = 4,
        CLIENT_MAN = 5,
        DOMTimecostExpert = 6,
        Departmental = 7,
        Enterprise = 8,
        GaugeTimecostExpert = 9,
        Gross = 10,
        HRPlusPayroll = 11,
        Link = 12,
        MSSUPER = 13,
        Membership = 14,
        OpenSpace = 15,
        PayrollBasic = 16,
        PayrollManagerBasic = 17,
        PayrollProduct = 18,
        Pensions = 19,
        Professional = 20,
        RTI = 21,
        RTI_Plus = 22,
        ReportAccess = 23,
        TaxYearEnd = 24,
        WebHub = 25,
        ePayroll = 26,
        iPayroll = 27,
        HQPlus = 28,
        HQPlusLite = 29,
        Openings = 30,
        Wages = 31,
        Firstpay = 32,
        Newpay = 33,
        SelfService = 34,
    }
}
