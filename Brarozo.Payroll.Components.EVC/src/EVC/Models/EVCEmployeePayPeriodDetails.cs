/*
 * Describes the figures of one pay period: its dates and frequency, pay elements, payments and
 * deductions held as lists, and per-period and year-to-date totals marshalled as COM Currency. The
 * lists marked ComVisible(false) cannot reach COM, so COM clients read payments and deductions
 * through the array properties and add pay elements through AddPayElement. The SAR variant adds
 * nullable breakdowns on top of the base contract.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.EVC.Models
{
    /// <summary>
    /// This enum serializes as names, and unlike the other enums it carries no ComVisible
    /// attribute.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum DeductionCategory
    {
        Pension,
        StudentLoan,
        AttachmentOrder,
        Loan,
        Other
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("FC47F8B3-4296-43E3-AFD7-BFA429DD6E3C")]
    public interface IEVCEmployeePayPeriodDetails
    {
        DateTime PeriodStartDate { get; set; }
        DateTime PeriodEndDate { get; set; }
        DateTime PayDate { get; set; }
        PayFrequency PayFrequency { get; set; }
        List<EVCEmployeePayPeriodPayElement> PayElements { get; set; }
        [ComVisible(false)]
        List<EVCEmployeePayPeriodFactoredPayment> FactoredPayments { get; set; }
        [ComVisible(false)]
        List<EVCEmployeePayPeriodPayment> UnfactoredPayments { get; set; }
        /// <summary>
        /// This list is read-only, and its element type is the factored-payment class, so any
        /// payment it holds must be of that type or derived from it.
        /// </summary>
        [ComVisible(false)]
        List<EVCEmployeePayPeriodFactoredPayment> FactoredAndUnfactoredPayments { get; }
        [ComVisible(false)]
        List<EVCEmployeePayPeriodDeduction> Deductions { get; set; }
        /// <summary>
        /// Each amount crosses COM as Currency, which holds four decimal places.
        /// </summary>
        decimal GrossEarnings { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        decimal NetEarnings { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        decimal TaxDeduction { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        decimal NationalInsuranceDeduction { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        decimal TaxDeductionYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        decimal NationalInsuranceDeductionYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        decimal GrossEarningsYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        decimal NetEarningsYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        decimal TotalTaxableEarnings { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        decimal TotalTaxableEarningsYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        /// <summary>
        /// The parameter has a null default, so callers may omit it.
        /// </summary>
        EVCEmployeePayPeriodPayElement AddPayElement(EVCEmployeePayPeriodPayElement payElement = null);
        /// <summary>
        /// These get-only arrays give COM clients the payment and deduction data that the generic
        /// lists cannot carry across COM.
        /// </summary>
        EVCEmployeePayPeriodFactoredPayment[] FactoredPaymentsCom { get; }
        EVCEmployeePayPeriodPayment[] PaymentsCom { get; }
        EVCEmployeePayPeriodDeduction[] DeductionsCom { get; }
        bool IsValid();
    }
    /// <summary>
    /// Each added figure is nullable, so it can be left unset rather than forced to zero.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("8C97E2D2-AC00-4C80-A2D7-50AB03217871")]
    public interface IEVCEmployeePayPeriodDetailsSAR : IEVCEmployeePayPeriodDetails
    {
        decimal? GrossFixedEarnings { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        decimal? GrossVariableEarnings { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        decimal? TotalDeductions { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        decimal? StudentLoanDeduction { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        decimal? PensionDeduction { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        decimal? ReimbursementsAllowances { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
    }
}
