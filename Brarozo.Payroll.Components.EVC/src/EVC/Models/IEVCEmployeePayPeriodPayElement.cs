/*
 * Describes one pay element line for COM clients: its name, amounts marshalled as COM Currency, a
 * category, and flags for how the element is treated. HasValue is the only member with no setter.
 */
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.EVC.Models
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("FF720C40-BD13-4519-8773-415026804BB8")]
    public interface IEVCEmployeePayPeriodPayElement
    {
        string Name { get; set; }
        decimal Value { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        decimal Rate { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        decimal Hours { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        /// <summary>
        /// Factor and DeductionPercentage are also marshalled as Currency, so they carry at most
        /// four decimal places when crossing COM.
        /// </summary>
        decimal Factor { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        decimal DeductionPercentage { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        bool IsPayment { get; set; }
        bool HasRate { get; set; }
        bool HasFactor { get; set; }
        /// <summary>
        /// HasRate and HasFactor can be set, but HasValue only has a getter.
        /// </summary>
        bool HasValue { get; }
        PayElementCategory PayElementCategory { get; set; }
        bool IsAfterTax { get; set; }
        bool IsAfterNI { get; set; }
        bool IsSalarySacrificed { get; set; }
        bool IsBIK { get; set; }
        bool IsNotional { get; set; }
        bool IsVariable { get; set; }
        bool IsDisplayOnly { get; set; }
    }
}
