using System;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models.Enums
{
    /// <summary>
    /// The numeric values are shared with the host application. Renumbering a member silently
    /// changes what an existing stored or passed value means.
    /// </summary>
    [ComVisible(true)]
    public enum EmployeeWorkerStatus
    {
        /// <summary>
        /// -1 marks a status that was not supplied. It is kept apart from NothingSet (4), so a
        /// missing value never reads as a real status.
        /// </summary>
        Unknown = -1,
        EligibleJobholder = 0,
        NonEligibleJobholder = 1,
        EntitledWorker = 2,
        None = 3,
        NothingSet = 4
    }

    [ComVisible(true)]
    public enum MaritalStatus
    {
        /// <summary>
        /// Zero is Unknown, so a default or unset int maps to Unknown rather than to a real status.
        /// </summary>
        Unknown = 0,
        Single = 1,
        Married = 2,
        Divorced = 3,
        Widowed = 4,
        CivilPartner = 5
    }

    [ComVisible(true)]
    public enum Gender
    {
        /// <summary>
        /// Male Employee
        /// </summary>
        Male = 0,
        /// <summary>
        /// Female Employee
        /// </summary>
        Female = 1,
        /// <summary>
        /// Other Employee
        /// </summary>
        Other = 2
    }

    /// <summary>
    /// Default is 0, so an unset template value falls back to the default layout.
    /// </summary>
    [ComVisible(true)]
    public enum PayslipTemplate
    {
        Default = 0,
        Template1 = 1,
        Template2 = 2,
        Template3 = 3,
    }

    /// <summary>
    /// Each value equals the number of pay periods in a year, for example Monthly = 12 and Weekly =
    /// 52. The values are not consecutive, so they must not be used as array indexes or looped over
    /// by increment.
    /// </summary>
    [ComVisible(true)]
    public enum Frequency
    {
        /// <summary>
        /// Zero marks a frequency that was not supplied. No real frequency has a period count of 0.
        /// </summary>
        Unknown = 0,
        /// <summary>
        ///12 p & i tax days
        /// </summary>
        Yearly = 1,
        /// <summary>
        /// 24 p & i tax days
        /// </summary>
        HalfYearly = 2,
        /// <summary>
        /// 4 Periods
        /// </summary>
        Quarterly = 4,
        /// <summary>
        /// 12 periods 12 or 13 Tax Weeks
        /// </summary>
        Monthly = 12,
        /// <summary>
        /// 13 periods 13 or 14 Tax Weeks
        /// </summary>
        FourWeekly = 13,
        /// <summary>
        /// 26 periods 26, 27 or 28 Tax Weeks
        /// </summary>
        TwoWeekly = 26,
        /// <summary>
        /// 52 periods
        /// </summary>
        Weekly = 52
    }

    [ComVisible(true)]
    public enum Letter
    {
        /// <summary>
        /// -1 marks an unknown letter, leaving 0 free for L0.
        /// </summary>
        Unknown = -1,
        L0 = 0,
        L1 = 1,
        L1Opt = 2,
        L1P = 3,
        L1R = 4,
        L1T = 5,
        L2L3 = 6,
        L4 = 7,
        L6 = 8,
    }

    [ComVisible(true)]
    public enum PensionContributionIndicator
    {
        Value = 0,
        Percentage = 1,
    }

    [ComVisible(true)]
    public enum SubContractorStatus
    {
        /// <summary>
        /// There is no member with value 0, so a default-initialised field of this type holds a
        /// value outside the named members.
        /// </summary>
        Tax20Percent = 1,
        Tax0Percent = 2,
        Tax30Percent = 3
    }

    [ComVisible(true)]
    public enum PayMethodID
    {
        /// <summary>
        /// Zero means no payment method was supplied.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// BACS Payment
        /// </summary>
        Bacs = 1,
        /// <summary>
        /// GIRO Payment
        /// </summary>
        Giro = 2,
        /// <summary>
        /// Cheque
        /// </summary>
        Cheque = 3,
        /// <summary>
        /// Cash
        /// </summary>
        Cash = 4
    }

    [ComVisible(true)]
    public enum TwoFactorAuthentication
    {
        None = 0,
        TwoStep = 1,
        TwoFactor = 2
    }
    /// <summary>
    /// -1 marks unknown relief, so 0 can stand for NetPayArrangement.
    /// </summary>
    [ComVisible(true)]
    public enum TaxReliefIndicator
    {
        Unknown = -1,
        NetPayArrangement = 0,
        ReliefAtSource = 1,
        SalarySacrifice = 2
    }
}
