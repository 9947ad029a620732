/*
 * Defines the COM-visible contracts for an employee record that goes out for submission: small
 * enums, annual income shapes, a full and a SAR employee shape, a delete request, and two plain
 * cache interfaces. IEVCEmployee extends ISubmissionItem and both cache interfaces, so one object
 * can be submitted, cached under its EmployerId and tied to an EmployeeId. IEVCEmployeeSAR repeats
 * the same fields but uses SAR income and payment types and extends only ISubmissionItem. Nullable
 * income figures are hidden from COM, and non-nullable "Com" properties are the ones COM clients
 * can see.
 */
using Brarozo.Payroll.Components.PublisherCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.EVC.Models
{
    /// <summary>
    /// The StringEnumConverter makes Json.NET write "M" or "F" instead of 0 or 1, so renaming a
    /// member changes the serialized text.
    /// </summary>
    [ComVisible(true)]
    [JsonConverter(typeof(StringEnumConverter))]
    public enum Gender
    {
        M, F
    }

    [ComVisible(true)]
    [JsonConverter(typeof(StringEnumConverter))]
    public enum Currency
    {
        /// <summary>
        /// Only one member exists, and it serializes as the text "GBP".
        /// </summary>
        GBP
    }

    /// <summary>
    /// There is no JSON converter on this enum, and COM clients see the member positions, 0 to 2,
    /// so reordering changes the values they receive.
    /// </summary>
    [ComVisible(true)]
    public enum EVCDialogAction
    {
        ShowDialog,
        HideDialogAndOK,
        HideDialogAndCancel
    }

    /// <summary>
    /// Because the interface is IUnknown-based, COM clients bind to its vtable, so member order and
    /// the Guid must stay fixed once clients are built against it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("4F3EA8E1-5F9C-4534-BAA5-5D4DEBAF75BD")]
    public interface IEVCAnnualIncomeSAR : IEVCAnnualIncome
    {
        /// <summary>
        /// Nullable&lt;decimal&gt; is a generic type, which COM interop cannot expose, so this
        /// member is visible only from .NET.
        /// </summary>
        [ComVisible(false)]
        decimal? GrossBasicAnnualSalary { get; set; }
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("F4EC2B55-616A-47DE-8C7C-9A82C89D8872")]
    public interface IEVCAnnualIncome
    {
        Currency Currency { get; set; }
        [ComVisible(false)]
        decimal? RollingGrossAnnualIncome { get; set; }
        [ComVisible(false)]
        decimal? RollingNetAnnualIncome { get; set; }
        [ComVisible(false)]
        decimal? RollingTaxableAnnualIncome { get; set; }
        /// <summary>
        /// Currency marshalling carries amounts as a 64-bit value with four decimal places, so
        /// finer fractions cannot cross to COM unchanged.
        /// </summary>
        decimal YtdGrossIncome { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        decimal YtdNetIncome { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        decimal YtdTaxableIncome { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        /// <summary>
        /// These non-nullable counterparts of the hidden rolling figures are the form COM clients
        /// can read and write.
        /// </summary>
        decimal RollingGrossAnnualIncomeCom { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        decimal RollingNetAnnualIncomeCom { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        decimal RollingTaxableAnnualIncomeCom { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
    }
    /// <summary>
    /// EmployerId is declared here and again in ICacheableItem and ICacheChildItem; a single public
    /// property on an implementing class satisfies all three.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("D21B3AD6-450A-4012-9B0B-F2623002C84B")]
    public interface IEVCEmployee : ISubmissionItem, ICacheableItem, ICacheChildItem
    {
        Guid Id { get; set; }
        string EmployerId { get; set; }
        string EmployeeId { get; set; }
        string Forename { get; set; }
        string MiddleName { get; set; }
        string Surname { get; set; }
        DateTime DateOfBirth { get; set; }
        Gender Gender { get; set; }
        string NationalInsuranceNumber { get; set; }
        string Address1 { get; set; }
        string Address2 { get; set; }
        string Address3 { get; set; }
        string Address4 { get; set; }
        string PostCode { get; set; }
        string PayrollId { get; set; }
        string MobileNumber { get; set; }
        IEVCEmploymentInformation EmploymentInformation { get; set; }
        IEVCAnnualIncome AnnualIncome { get; set; }
        IEVCPayPeriodPayment PayPeriodPayment { get; set; }
        string DataVersion { get; set; }
        string PayrollProductVersion { get; set; }
        bool CanPerformGDPRRequest();
    }

    /// <summary>
    /// Unlike IEVCEmployee, this shape does not extend the cache interfaces, and its Gender is
    /// nullable.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("AA46D345-2DDB-4AE4-8D17-7196EF4D4E29")]
    public interface IEVCEmployeeSAR : ISubmissionItem
    {
        Guid Id { get; set; }
        string EmployerId { get; set; }
        string EmployeeId { get; set; }
        string Forename { get; set; }
        string MiddleName { get; set; }
        string Surname { get; set; }
        DateTime DateOfBirth { get; set; }
        Gender? Gender { get; set; }
        string NationalInsuranceNumber { get; set; }
        string Address1 { get; set; }
        string Address2 { get; set; }
        string Address3 { get; set; }
        string Address4 { get; set; }
        string PostCode { get; set; }
        string PayrollId { get; set; }
        string MobileNumber { get; set; }
        IEVCEmploymentInformation EmploymentInformation { get; set; }
        IEVCAnnualIncomeSAR AnnualIncome { get; set; }
        IEVCPayPeriodPaymentSAR PayPeriodPayment { get; set; }
        string DataVersion { get; set; }
        string PayrollProductVersion { get; set; }
        bool CanPerformGDPRRequest();
    }

    /// <summary>
    /// A delete request is identified only by EmployerId and PayrollId, with IsValid as its one
    /// check.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("7C0DD049-875D-4AC8-875E-96F7829462B6")]
    public interface IEVCEmployeeDelete : ISubmissionItem
    {
        string EmployerId { get; set; }
        string PayrollId { get; set; }
        bool IsValid();
    }

    /// <summary>
    /// IsSent is a settable flag kept with the employer key on every cacheable item.
    /// </summary>
    public interface ICacheableItem
    {
        string EmployerId { get; set; }
        bool IsSent { get; set; }
    }

    /// <summary>
    /// A child item is keyed by both employer and employee.
    /// </summary>
    public interface ICacheChildItem
    {
        string EmployerId { get; set; }
        string EmployeeId { get; set; }
    }
}
