/*
 * Defines the contracts for one employee's pay period submission, identified by employer,
 * employee, payroll id, tax year and period number, with its figures held in a details object.
 * IEVCEmployeePayPeriod also joins both cache interfaces, while the SAR variant extends only
 * ISubmissionItem and holds SAR details. BasePayRateDescription values serialize to JSON as their
 * names.
 */
using Brarozo.Payroll.Components.PublisherCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.EVC.Models
{
    [ComVisible(true)]
    [JsonConverter(typeof(StringEnumConverter))]
    public enum BasePayRateDescription
    {
        Hourly,
        Daily,
        Weekly,
        Monthly,
        Annual
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("82A41343-8DFB-4C1B-B45D-56A4ED484880")]
    public interface IEVCEmployeePayPeriod : ISubmissionItem, ICacheableItem, ICacheChildItem
    {
        Guid Id { get; set; }
        string EmployerId { get; set; }
        string EmployeeId { get; set; }
        string PayrollId { get; set; }
        int TaxYear { get; set; }
        /// <summary>
        /// Here PayFrequency is read-only and nullable, whereas
        /// IEVCEmployeePayPeriodDetails.PayFrequency is settable and not nullable.
        /// </summary>
        PayFrequency? PayFrequency { get; }
        int PeriodNo { get; set; }
        IEVCEmployeePayPeriodDetails PayPeriodDetails { get; set; }
        string DataVersion { get; set; }
        string PayrollProductVersion { get; set; }
        bool IsValid();
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("448B9AD1-A6DA-4369-9327-3C64801F38E9")]
    public interface IEVCEmployeePayPeriodSAR : ISubmissionItem
    {
        Guid Id { get; set; }
        string EmployerId { get; set; }
        string EmployeeId { get; set; }
        string PayrollId { get; set; }
        int TaxYear { get; set; }
        /// <summary>
        /// As in the non-SAR contract, this frequency has no setter.
        /// </summary>
        PayFrequency? PayFrequency { get; }
        int PeriodNo { get; set; }
        IEVCEmployeePayPeriodDetailsSAR PayPeriodDetails { get; set; }
        string DataVersion { get; set; }
        string PayrollProductVersion { get; set; }
        bool IsValid();
    }
}
