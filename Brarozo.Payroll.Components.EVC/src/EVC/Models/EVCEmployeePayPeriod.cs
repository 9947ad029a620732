/*
 * Models one employee pay period, serialized to JSON for the service and exposed to COM. Callers
 * fill EVCEmployeePayPeriodDetails.PayElements through AddPayElement. That list is not serialized
 * itself. On first read it is converted into factored payments, unfactored payments and
 * deductions, and each result is cached. Totals, the combined list and the COM arrays are
 * recomputed from those caches on every read. EVCEmployeePayPeriod wraps the details with the
 * employer, payroll, tax year and period keys and validates both levels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

using EVCNewtonsoftJson = Newtonsoft.Json;

using Brarozo.Payroll.Components.PublisherCore;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.EVC.Models
{
    #region EVCEmployeePayPeriodPayment
    /// <summary>
    /// This class is hidden from COM. Its GrossPay values feed UnfactoredPaymentsTotalSum, and its
    /// Name goes out under the JSON key "type".
    /// </summary>
    [ComVisible(false)]
    public class EVCEmployeePayPeriodPayment
    {
        public EVCEmployeePayPeriodPayment()
        {
        }

        [EVCNewtonsoftJson.JsonProperty("type")]
        public string Name { get; set; }

        [EVCNewtonsoftJson.JsonProperty("hourlyRate")]
        public decimal? HourlyRate { get; set; }

        [EVCNewtonsoftJson.JsonProperty("hours")]
        public decimal? Hours { get; set; }

        [EVCNewtonsoftJson.JsonProperty("grossPay")]
        public decimal GrossPay { get; set; }

        /// <summary>
        /// With NullValueHandling.Ignore, an unset category or flag is left out of the JSON
        /// entirely rather than written as null. HourlyRate and Hours carry no such setting.
        /// </summary>
        [EVCNewtonsoftJson.JsonProperty("paymentCategory", NullValueHandling = EVCNewtonsoftJson.NullValueHandling.Ignore)]
        public PaymentCategory? PaymentCategory { get; set; }

        [EVCNewtonsoftJson.JsonProperty("isAfterTax", NullValueHandling = EVCNewtonsoftJson.NullValueHandling.Ignore)]
        public bool? IsAfterTax { get; set; }

        [EVCNewtonsoftJson.JsonProperty("isAfterNI", NullValueHandling = EVCNewtonsoftJson.NullValueHandling.Ignore)]
        public bool? IsAfterNI { get; set; }

        [EVCNewtonsoftJson.JsonProperty("isSalarySacrificed", NullValueHandling = EVCNewtonsoftJson.NullValueHandling.Ignore)]
        public bool? IsSalarySacrificed { get; set; }

        [EVCNewtonsoftJson.JsonProperty("isBIK", NullValueHandling = EVCNewtonsoftJson.NullValueHandling.Ignore)]
        public bool? IsBIK { get; set; }

        [EVCNewtonsoftJson.JsonProperty("isNotional", NullValueHandling = EVCNewtonsoftJson.NullValueHandling.Ignore)]
        public bool? IsNotional { get; set; }

        [EVCNewtonsoftJson.JsonProperty("isVariable", NullValueHandling = EVCNewtonsoftJson.NullValueHandling.Ignore)]
        public bool? IsVariable { get; set; }

        [EVCNewtonsoftJson.JsonProperty("isDisplayOnly", NullValueHandling = EVCNewtonsoftJson.NullValueHandling.Ignore)]
        public bool? IsDisplayOnly { get; set; }
    }
    #endregion EVCEmployeePayPeriodPayment

    #region EVCEmployeePayPeriodPayElement

    /// <summary>
    /// This is the raw pay element that callers add to EVCEmployeePayPeriodDetails.PayElements.
    /// Unlike the payment class, its flags are non-nullable and always serialize.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("FC2449A7-748B-4BAA-9E34-4622F30C4220")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class EVCEmployeePayPeriodPayElement : IEVCEmployeePayPeriodPayElement
    {
        public EVCEmployeePayPeriodPayElement()
        {
        }

        [EVCNewtonsoftJson.JsonProperty("name")]
        public string Name { get; set; }

        [EVCNewtonsoftJson.JsonProperty("value")]
        public decimal Value { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        [EVCNewtonsoftJson.JsonProperty("rate")]
        public decimal Rate { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        [EVCNewtonsoftJson.JsonProperty("hours")]
        public decimal Hours { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        [EVCNewtonsoftJson.JsonProperty("factor")]
        public decimal Factor { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        [EVCNewtonsoftJson.JsonProperty("deductionPercentage")]
        public decimal DeductionPercentage { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        /// <summary>
        /// A new element, including one made by AddPayElement() with no argument, reports itself as
        /// a payment until this is set to false.
        /// </summary>
        [EVCNewtonsoftJson.JsonProperty("isPayment")]
        public bool IsPayment { get; set; } = true;

        /// <summary>
        /// Null means HasRate is derived from Rate. Once set, the explicit value wins, even false
        /// with a non-zero Rate.
        /// </summary>
        private bool? _hasRate;
        [EVCNewtonsoftJson.JsonProperty("hasRate")]
        public bool HasRate
        {
            // Example: Rate 12.50 with nothing assigned gives true, and Rate 0 gives false.
            // Assigning HasRate = false with Rate 12.50 gives false.
            get => _hasRate ?? Rate != decimal.Zero;
            set => _hasRate = value;
        }

        private bool? _hasFactor;
        [EVCNewtonsoftJson.JsonProperty("hasFactor")]
        public bool HasFactor
        {
            // A Factor of both 0 and 1 counts as no factor. Example: Factor 1.5 gives true; Factor
            // 1 gives false unless HasFactor was set explicitly.
            get => _hasFactor ?? (Factor != decimal.Zero && Factor != decimal.One);
            set => _hasFactor = value;
        }

        /// <summary>
        /// HasValue is derived only, so it is serialized but any incoming JSON value is not stored.
        /// </summary>
        [EVCNewtonsoftJson.JsonProperty("hasValue")]
        public bool HasValue => Value != decimal.Zero;

        public PayElementCategory PayElementCategory { get; set; }

        [EVCNewtonsoftJson.JsonProperty("isAfterTax")]
        public bool IsAfterTax { get; set; }

        [EVCNewtonsoftJson.JsonProperty("isAfterNI")]
        public bool IsAfterNI { get; set; }

        [EVCNewtonsoftJson.JsonProperty("isSalarySacrificed")]
        public bool IsSalarySacrificed { get; set; }

        [EVCNewtonsoftJson.JsonProperty("isBIK")]
        public bool IsBIK { get; set; }

        [EVCNewtonsoftJson.JsonProperty("isNotional")]
        public bool IsNotional { get; set; }

        [EVCNewtonsoftJson.JsonProperty("isVariable")]
        public bool IsVariable { get; set; }

        [EVCNewtonsoftJson.JsonProperty("isDisplayOnly")]
        public bool IsDisplayOnly { get; set; }
    }

    #endregion EVCEmployeePayPeriodPayElement

    #region EVCEmployeePayPeriodDetails
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("67FB053E-F55A-4C7F-ABAD-5177607E93DD")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class EVCEmployeePayPeriodDetails : IEVCEmployeePayPeriodDetails
    {
        public EVCEmployeePayPeriodDetails()
        {
        }

        #region Collections ComHidden
        /// <summary>
        /// PayElements is the input list, and the serialized payment and deduction lists are
        /// derived from it.
        /// </summary>
        [EVCNewtonsoftJson.JsonIgnore]
        public List<EVCEmployeePayPeriodPayElement> PayElements { get; set; } = new List<EVCEmployeePayPeriodPayElement>();
        #endregion Collections ComHidden

        [EVCNewtonsoftJson.JsonProperty("payPeriodStartDate")]
        public DateTime PeriodStartDate { get; set; }

        [EVCNewtonsoftJson.JsonProperty("payPeriodEndDate")]
        public DateTime PeriodEndDate { get; set; }

        [EVCNewtonsoftJson.JsonProperty("payDate")]
        public DateTime PayDate { get; set; }

        [EVCNewtonsoftJson.JsonProperty("payFrequency")]
        public PayFrequency PayFrequency { get; set; }

        #region Collections_FactoredPayments
        private List<EVCEmployeePayPeriodFactoredPayment> _factoredPayments;
        [ComVisible(false)]
        [EVCNewtonsoftJson.JsonProperty("factoredPayment")]
        public virtual List<EVCEmployeePayPeriodFactoredPayment> FactoredPayments
        {
            get
            {
                // The first read converts PayElements and keeps the result. Later reads return
                // that cached list, even if elements were added in between. Assigning null forces
                // a fresh conversion on the next read. A list set by deserialization or by a
                // caller takes precedence over PayElements.
                _factoredPayments = _factoredPayments ?? PayElements.ToFactoredPayments();
                return _factoredPayments;
            }
            set => _factoredPayments = value;
        }

        /// <summary>
        /// Reading this total triggers the lazy conversion if it has not already run. An empty list
        /// sums to 0.
        /// </summary>
        [EVCNewtonsoftJson.JsonIgnore]
        public decimal FactoredPaymentsTotalSum => FactoredPayments.Sum(p => p.GrossPay);
        #endregion Collections_FactoredPayments

        #region Collections_UnfactoredPayments
        private List<EVCEmployeePayPeriodPayment> _unfactoredPayments;
        [ComVisible(false)]
        [EVCNewtonsoftJson.JsonProperty("unfactoredPayment")]
        public virtual List<EVCEmployeePayPeriodPayment> UnfactoredPayments
        {
            get
            {
                // This follows the same caching rule as FactoredPayments: it is converted once
                // from PayElements and is rebuilt only after null is assigned.
                _unfactoredPayments = _unfactoredPayments ?? PayElements.ToUnfactoredPayments();
                return _unfactoredPayments;
            }
            set => _unfactoredPayments = value;
        }

        [EVCNewtonsoftJson.JsonIgnore]
        public decimal UnfactoredPaymentsTotalSum => UnfactoredPayments.Sum(p => p.GrossPay);

        /// <summary>
        /// A new list is built on every read, with factored payments first and then the unfactored
        /// ones converted to factored form. Adding to or removing from the returned list does not
        /// change either cache.
        /// </summary>
        [ComVisible(false)]
        [EVCNewtonsoftJson.JsonIgnore]
        public List<EVCEmployeePayPeriodFactoredPayment> FactoredAndUnfactoredPayments
        {
            get
            {
                List<EVCEmployeePayPeriodFactoredPayment> factoredAndUnfactoredPayments =
                    new List<EVCEmployeePayPeriodFactoredPayment>();

                factoredAndUnfactoredPayments.AddRange(FactoredPayments);
                factoredAndUnfactoredPayments.AddRange(UnfactoredPayments.ToFactoredPayments());

                return factoredAndUnfactoredPayments;
            }
        }

        /// <summary>
        /// This sums the two cached totals rather than the combined list. Example: factored 100
        /// plus unfactored 50 gives 150.
        /// </summary>
        [EVCNewtonsoftJson.JsonIgnore]
        public decimal FatoredAndUnfactoredPaymentsTotalSum => FactoredPaymentsTotalSum + UnfactoredPaymentsTotalSum;
        #endregion Collections_UnfactoredPayments

        #region Collections_Deductions
        private List<EVCEmployeePayPeriodDeduction> _deductions;
        [ComVisible(false)]
        [EVCNewtonsoftJson.JsonProperty("deduction")]
        public virtual List<EVCEmployeePayPeriodDeduction> Deductions
        {
            get
            {
                // This follows the same caching rule as the payment lists: it is derived once from
                // PayElements and rebuilt after null is assigned.
                _deductions = _deductions ?? PayElements.ToDeductions();
                return _deductions;
            }
            set => _deductions = value;
        }

        /// <summary>
        /// Only the derived deductions are summed here. TaxDeduction and NationalInsuranceDeduction
        /// are separate properties and are not included.
        /// </summary>
        [EVCNewtonsoftJson.JsonIgnore]
        public decimal OtherDeductionsTotalSum => Deductions.Sum(p => p.Amount);
        #endregion Collections_Deductions

        /// <summary>
        /// These period and year-to-date figures are set by the caller. Nothing in this class
        /// computes them from the payment or deduction lists.
        /// </summary>
        [EVCNewtonsoftJson.JsonProperty("payoutPeriodGrossEarnings")]
        public decimal GrossEarnings { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        [EVCNewtonsoftJson.JsonProperty("payoutPeriodNetEarnings")]
        public decimal NetEarnings { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        [EVCNewtonsoftJson.JsonProperty("taxDeduction")]
        public decimal TaxDeduction { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        [EVCNewtonsoftJson.JsonProperty("nationalInsuranceDeduction")]
        public decimal NationalInsuranceDeduction { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        [EVCNewtonsoftJson.JsonProperty("taxDeductionYTD")]
        public decimal TaxDeductionYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        [EVCNewtonsoftJson.JsonProperty("nationalInsuranceDeductionYTD")]
        public decimal NationalInsuranceDeductionYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        [EVCNewtonsoftJson.JsonProperty("grossEarningsYTD")]
        public decimal GrossEarningsYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        [EVCNewtonsoftJson.JsonProperty("netEarningsYTD")]
        public decimal NetEarningsYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        [EVCNewtonsoftJson.JsonProperty("payoutPeriodTotalTaxableEarnings")]
        public decimal TotalTaxableEarnings { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        [EVCNewtonsoftJson.JsonProperty("totalTaxableEarningsYTD")]
        public decimal TotalTaxableEarningsYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        /// <summary>
        /// Only the start date and pay date are checked. The end date, frequency and all lists are
        /// not validated.
        /// </summary>
        public bool IsValid()
        {
            return PeriodStartDate.IsSupplied() && PayDate.IsSupplied();
        }

        /// <summary>
        /// A null argument adds a fresh element. The element actually added is returned so the
        /// caller can fill it in. Elements added after the derived lists were first read will not
        /// appear in them until those lists are reset to null.
        /// </summary>
        public EVCEmployeePayPeriodPayElement AddPayElement(EVCEmployeePayPeriodPayElement payElement = null) =>
            Add(PayElements, payElement ?? new EVCEmployeePayPeriodPayElement());

        /// <summary>
        /// Returning the item lets AddPayElement add and hand back the element in one expression.
        /// </summary>
        private T Add<T>(List<T> list, T item)
        {
            list.Add(item);
            return item;
        }

        #region COM_Collections
        /// <summary>
        /// ToArray builds a new array on each read, so changes a COM client makes to the array do
        /// not reach the cached list. Reading it also triggers the lazy conversion.
        /// </summary>
        [EVCNewtonsoftJson.JsonIgnore]
        public EVCEmployeePayPeriodFactoredPayment[] FactoredPaymentsCom => FactoredPayments.ToArray();

        [EVCNewtonsoftJson.JsonIgnore]
        public EVCEmployeePayPeriodPayment[] PaymentsCom => UnfactoredPayments.ToArray();

        [EVCNewtonsoftJson.JsonIgnore]
        public EVCEmployeePayPeriodDeduction[] DeductionsCom => Deductions.ToArray();
        #endregion COM_Collections


    }

    #endregion EVCEmployeePayPeriodDetails

    #region EVCEmployeePayPeriod
    /// <summary>
    /// This is the submission item for one pay period. Its keys identify the employer, payroll, tax
    /// year and period, and its PayPeriodDetails carries the figures.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("0151F6C9-F31F-4791-8791-0C71B0019CF6"),
        System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class EVCEmployeePayPeriod : EVCSubmissionItem, IEVCEmployeePayPeriod
    {
        public EVCEmployeePayPeriod() { }

        #region ISubmissionItem_Properties
        [EVCNewtonsoftJson.JsonProperty("id")]
        public Guid Id { get; set; } = Guid.Empty;

        [EVCNewtonsoftJson.JsonProperty("employerID")]
        public string EmployerId { get; set; }

        [EVCNewtonsoftJson.JsonProperty("employeeIDFromProduct")]
        public string EmployeeId { get; set; }

        [EVCNewtonsoftJson.JsonProperty("payrollID")]
        public string PayrollId { get; set; }

        [EVCNewtonsoftJson.JsonProperty("taxYear")]
        public int TaxYear { get; set; }

        /// <summary>
        /// PayFrequency is taken from the details and is null when PayPeriodDetails is null. Being
        /// getter-only, any incoming JSON value is ignored.
        /// </summary>
        [EVCNewtonsoftJson.JsonProperty("payFrequency")]
        public PayFrequency? PayFrequency => PayPeriodDetails?.PayFrequency;

        [EVCNewtonsoftJson.JsonProperty("payPeriodNo")]
        public int PeriodNo { get; set; }

        [EVCNewtonsoftJson.JsonProperty("payrollProduct")]
        public string PayrollProduct => EVC.Models.Properties.Settings.Default.PayrollProduct;
        #endregion ISubmissionItem_Properties
        /// <summary>
        /// This starts as an empty details object, but the setter accepts null, which IsValid and
        /// PayFrequency both tolerate.
        /// </summary>
        [EVCNewtonsoftJson.JsonProperty("payPeriodDetails")]
        public IEVCEmployeePayPeriodDetails PayPeriodDetails { get; set; } = new EVCEmployeePayPeriodDetails();

        [EVCNewtonsoftJson.JsonProperty("dataVersion")]
        public string DataVersion { get; set; }

        [EVCNewtonsoftJson.JsonProperty("payrollProductVersion")]
        public string PayrollProductVersion { get; set; }

        #region ISubmissionItem_Implementation
        /// <summary>
        /// All five keys must be supplied, then the details must exist and pass their own check. A
        /// null PayPeriodDetails gives false through the comparison with true. EmployeeId is not
        /// required.
        /// </summary>
        public bool IsValid()
        {
            if (EmployerId.IsSupplied() && PayrollId.IsSupplied() && TaxYear.IsSupplied() && PeriodNo.IsSupplied() && PayrollProduct.IsSupplied())
            {
                if (PayPeriodDetails?.IsValid() == true)
                {                    
                    return true;                   
                }
            }

            return false;
        }
        #endregion ISubmissionItem_Implementation
    }
    #endregion EVCEmployeePayPeriod
}
