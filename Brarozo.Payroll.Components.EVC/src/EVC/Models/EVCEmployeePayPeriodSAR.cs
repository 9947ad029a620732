/*
 * A COM-visible pay-period submission item that ties employer, employee, payroll, tax year and
 * period number to one set of pay-period details for JSON. Pay frequency and payroll product are
 * computed rather than stored, and IsValid checks the required fields together with the details'
 * own validation.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.EVC.Models
{
    [ComVisible(true)]
    [Guid("33227A46-E768-4FA6-A0C7-DEDC803BBB7F")]
    [ClassInterface(ClassInterfaceType.None)]
    public class EVCEmployeePayPeriodSAR : EVCSubmissionItem, IEVCEmployeePayPeriodSAR
    {
        [JsonProperty("id")]
        public Guid Id { get; set; } = Guid.Empty;

        /// <summary>
        /// Starts as an empty details object, so it is not null unless a caller sets it to null.
        /// </summary>
        [JsonProperty("payPeriodDetails")]
        public IEVCEmployeePayPeriodDetailsSAR PayPeriodDetails { get; set; } = new EVCEmployeePayPeriodDetailsSAR();

        [JsonProperty("employerID")]
        public string EmployerId { get; set; }

        [JsonProperty("employeeIDFromProduct")]
        public string EmployeeId { get; set; }

        [JsonProperty("payrollID")]
        public string PayrollId { get; set; }

        [JsonProperty("taxYear")]
        public int TaxYear { get; set; }

        /// <summary>
        /// Read-only. It comes from PayPeriodDetails and is null when the details are null.
        /// </summary>
        [JsonProperty("payFrequency")]
        public PayFrequency? PayFrequency { get => PayPeriodDetails?.PayFrequency; }

        [JsonProperty("payPeriodNo")]
        public int PeriodNo { get; set; }

        /// <summary>
        /// Read from the application settings each time it is read, never stored on the item.
        /// </summary>
        [JsonProperty("payrollProduct")]
        public string PayrollProduct 
            => Properties.Settings.Default.PayrollProduct;

        [JsonProperty("dataVersion")]
        public string DataVersion { get; set; }

        [JsonProperty("payrollProductVersion")]
        public string PayrollProductVersion { get; set; }

        /// <summary>
        /// Id, EmployeeId and both version fields are not part of this check. Null details make the
        /// result false.
        /// </summary>
        public bool IsValid()
        {
            return
                EmployerId.IsSupplied() &&
                PayrollId.IsSupplied() &&
                TaxYear.IsSupplied() &&
                PeriodNo.IsSupplied() &&
                PayrollProduct.IsSupplied() &&
                (PayPeriodDetails?.IsValid() ?? false);
        }
    }
}
