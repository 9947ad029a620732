/*
 * Defines the employee and employer records that are serialised to JSON under the names in their
 * JsonProperty attributes and exposed to COM clients, along with the extension helpers that
 * validate and convert them. An employee starts with fresh employment, annual income and pay
 * period payment objects, so callers can fill them in without creating them first. Nullable values
 * are exposed twice: a nullable property that goes into JSON and is hidden from COM, and a
 * non-nullable "Com" twin that maps null to a default. Validation goes through the IsSupplied
 * overloads, which treat null, blank strings, DateTime.MinValue and zero as missing. The
 * extensions also split pay elements into factored payments, unfactored payments and deductions,
 * translating their categories on the way, and group a response's validation errors by record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using Newtonsoft.Json;
using Brarozo.Payroll.Components.PublisherCore;
using Brarozo.Payroll.Components.EVC.Models.Properties;
using Brarozo.Payroll.Components.EVC.Models.InteropInterfaces;

namespace Brarozo.Payroll.Components.EVC.Models
{

    [ComVisible(true)]
    [Guid("65A21508-D129-45AC-90F5-FF1291F9E0D3")]
    [ClassInterface(ClassInterfaceType.None)]
    public class EVCEmployee : EVCSubmissionItem, IEVCEmployee, ISubmissionItem, ICacheableItem, ICacheChildItem
    {
        /// <summary>
        /// A public parameterless constructor lets COM clients create the object and lets the JSON
        /// serializer build it.
        /// </summary>
        public EVCEmployee()
        {
        }        

        [JsonProperty("employerID")]
        public string EmployerId { get; set; }

        [JsonProperty("employeeIDFromProduct")]
        public string EmployeeId { get; set; }

        [JsonProperty("forename")]
        public string Forename { get; set; }

        [JsonProperty("middleName")]
        public string MiddleName { get; set; }

        [JsonProperty("surname")]
        public string Surname { get; set; }

        /// <summary>
        /// Non-nullable, so an unset date holds DateTime.MinValue, which IsSupplied treats as
        /// missing.
        /// </summary>
        [JsonProperty("dateOfBirth")]
        public DateTime DateOfBirth { get; set; }

        [JsonProperty("gender")]
        public Gender Gender { get; set; }

        [JsonProperty("nationalInsuranceNumber")]
        public string NationalInsuranceNumber { get; set; }

        [JsonProperty("address1")]
        public string Address1 { get; set; }

        [JsonProperty("address2")]
        public string Address2 { get; set; }

        [JsonProperty("address3")]
        public string Address3 { get; set; }

        [JsonProperty("address4")]
        public string Address4 { get; set; }

        [JsonProperty("postcode")]
        public string PostCode { get; set; }

        [JsonProperty("payrollID")]
        public string PayrollId { get; set; }

        [JsonProperty("mobileNumber")]
        public string MobileNumber { get; set; }

        /// <summary>
        /// The respective InteropCode will be pulled from the managed settings file.
        /// There is no setter on this.
        /// </summary>
        [JsonProperty("payrollProduct")]
        public string PayrollProduct => Settings.Default.PayrollProduct;

        [JsonProperty("id")]
        public Guid Id { get; set; } = Guid.Empty;

        /// <summary>
        /// Version of that data that is being sent - this is what the applicate has send by.
        /// </summary>
        [JsonProperty("dataVersion")]
        public string DataVersion { get; set; }

        /// <summary>
        /// Version of the payroll application ewxtracting the data.
        /// </summary>
        [JsonProperty("payrollProductVersion")]
        public string PayrollProductVersion { get; set; }

        /// <summary>
        /// These nested objects start as new instances, but the setters accept null, which is why
        /// IsValid still checks EmploymentInformation for null.
        /// </summary>
        [JsonProperty("employmentInformation")]
        public IEVCEmploymentInformation EmploymentInformation { get; set; } = new EVCEmploymentInformation();

        [JsonProperty("annualIncome")]
        public IEVCAnnualIncome AnnualIncome { get; set; } = new EVCAnnualIncome();

        [JsonProperty("payPeriodPayment")]
        public IEVCPayPeriodPayment PayPeriodPayment { get; set; } = new EVCPayPeriodPayment();
        
        /// <summary>
        /// When null, these test dates are left out of the JSON entirely rather than written as
        /// null.
        /// </summary>
        [JsonProperty("testUpdatedDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? TestUpdatedDate { get; set; }

        [JsonProperty("testCreationDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? TestCreationDate { get; set; }

        /// <summary>
        /// Needs employer, surname and date of birth, plus at least one of three identifiers. For
        /// example, EmployeeId null, NationalInsuranceNumber "  " and PayrollId "P1" gives true,
        /// because the whitespace-only NI number counts as missing but PayrollId is enough.
        /// </summary>
        public bool CanPerformGDPRRequest()
        {
            return (EmployerId.IsSupplied() && Surname.IsSupplied() && DateOfBirth.IsSupplied() &&
                (EmployeeId.IsSupplied() || NationalInsuranceNumber.IsSupplied() || PayrollId.IsSupplied()));            
        }

        /// <summary>
        /// Stricter than the GDPR check: PayrollId is mandatory, the settings-derived
        /// PayrollProduct must be non-blank, and employment information must exist and have a start
        /// date. A null EmploymentInformation gives false through the "?? false".
        /// </summary>
        public bool IsValid()
        {
            return (EmployerId.IsSupplied() && Surname.IsSupplied() && DateOfBirth.IsSupplied() &&
                PayrollId.IsSupplied() && PayrollProduct.IsSupplied() &&
                (EmploymentInformation?.IsValid() ?? false));
        }
    }


    [ComVisible(true), Guid("59D90B3F-91F4-4406-AB72-9498C4BD2BC7"), ClassInterface(ClassInterfaceType.None)]
    public class EVCEmploymentInformation : IEVCEmploymentInformation
    {
        /// <summary>
        /// Kept out of the JSON payload.
        /// </summary>
        [JsonIgnore]
        public string Id { get; set; }

        [JsonProperty("employmentStartDate")]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// The nullable properties are hidden from COM because generic Nullable values cannot cross
        /// to COM. COM clients use the matching "Com" properties below instead.
        /// </summary>
        [ComVisible(false), JsonProperty("leaverDate")]
        public DateTime? LeaveDate { get; set; }

        [ComVisible(false), JsonProperty("mostRecentHireDate")]
        public DateTime? MostRecentHireDate { get; set; }

        [JsonProperty("jobTitle")]
        public string JobTitle { get; set; }

        [JsonProperty("employmentType", NullValueHandling = NullValueHandling.Ignore)]
        public string EmploymentType { get; set; }

        [ComVisible(false), JsonProperty("basePayRateDescription", NullValueHandling = NullValueHandling.Ignore)]
        public BasePayRateDescription? BasePayRateDescription { get; set; }

        /// <summary>
        /// The accessor attributes marshal the value to and from COM as the CURRENCY type rather
        /// than as DECIMAL.
        /// </summary>
        [ComVisible(false), JsonProperty("basePayRate", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? BasePayRate
        {
            [return: MarshalAs(UnmanagedType.Currency)]
            get;
            [param: MarshalAs(UnmanagedType.Currency)]
            set;
        }

        /// <summary>
        /// Only the start date decides validity. A StartDate left at DateTime.MinValue makes the
        /// record invalid, and that in turn makes the owning employee invalid.
        /// </summary>
        public bool IsValid()
        {
            return (StartDate.IsSupplied());
        }

        /// <summary>
        /// A null LeaveDate reads as DateTime.MinValue. The setter never restores null, so once COM
        /// writes any value, even MinValue, leaverDate is serialised as that date instead of null.
        /// </summary>
        [JsonIgnore]
        public DateTime LeaveDateCom 
        { 
            get => LeaveDate ?? DateTime.MinValue; 
            set => LeaveDate = value; 
        }

        /// <summary>
        /// Same mapping as LeaveDateCom: null reads as MinValue, and every write stores a non-null
        /// date.
        /// </summary>
        [JsonIgnore]
        public DateTime MostRecentHireDateCom
        {
            get => MostRecentHireDate ?? DateTime.MinValue;
            set => MostRecentHireDate = value;
        }

        /// <summary>
        /// A null reads as the enum's zero value. After any write the property is non-null, so
        /// basePayRateDescription is then included in the JSON.
        /// </summary>
        [JsonIgnore]
        public BasePayRateDescription BasePayRateDescriptionCom 
        { 
            get => BasePayRateDescription ?? default(BasePayRateDescription); 
            set => BasePayRateDescription = value; 
        }

        /// <summary>
        /// A null reads as 0. Writing 0 stores 0 rather than null, so basePayRate moves from being
        /// omitted in the JSON to being serialised as 0.
        /// </summary>
        [JsonIgnore]
        public decimal BasePayRateCom 
        { 
            [return: MarshalAs(UnmanagedType.Currency)]
            get => BasePayRate ?? 0.0m; 
            [param: MarshalAs(UnmanagedType.Currency)]
            set => BasePayRate = value; 
        }
    }

    /// <summary>
    /// Carries plain values with no validation of its own. An unset PayDate stays at
    /// DateTime.MinValue.
    /// </summary>
    [ComVisible(true), Guid("8C014D07-C535-4F33-8C84-29453210B56C"), ClassInterface(ClassInterfaceType.None)]
    public class EVCPayPeriodPayment : IEVCPayPeriodPayment
    {
        [JsonProperty("payoutCurrency")]
        public Currency Currency { get; set; } 

        [JsonProperty("payDate")]
        public DateTime PayDate { get; set; }

        [JsonProperty("payFrequency")]
        public PayFrequency PayFrequency { get; set; }
    }

    /// <summary>
    /// Implements ISubmissionItem but not ICacheableItem, so CanBeCached returns false for
    /// employers.
    /// </summary>
    [ComVisible(true), Guid("19BEB767-5171-4222-9A99-796B619F12CF"), ClassInterface(ClassInterfaceType.None)]
    public class EVCEmployer : EVCSubmissionItem, IEVCEmployer, ISubmissionItem
    {
        public EVCEmployer()
        {
        }

        [JsonProperty("employerId")]
        public string EmployerId { get; set; }

        /// <summary>
        /// Used locally only; not sent in the JSON.
        /// </summary>
        [JsonIgnore]
        public string ProductNumber { get; set; }

        [JsonProperty("employerName")]
        public string Name { get; set; }

        [JsonProperty("employerTaxReference")]
        public string TaxReference { get; set; }

        [JsonProperty("employerAddress1")]
        public string Address1 { get; set; }

        [JsonProperty("employerAddress2")]
        public string Address2 { get; set; }

        [JsonProperty("employerAddress3")]
        public string Address3 { get; set; }

        [JsonProperty("employerAddress4")]
        public string Address4 { get; set; }

        [JsonProperty("employerPostcode")]
        public string PostCode { get; set; }

        /// <summary>
        /// Drives the two display strings further down.
        /// </summary>
        [JsonProperty("wrOptIn")]
        public bool WROptIn { get; set; }

        /// <summary>
        /// The respective InteropCode will be pulled from the managed settings file.
        /// There is no setter on this.
        /// </summary>
        [JsonProperty("payrollProduct")]
        public string PayrollProduct => Settings.Default.PayrollProduct;

        /// <summary>
        /// Version of that data that is being sent - this is what the applicate has send by.
        /// </summary>
        [JsonProperty("dataVersion")]
        public string DataVersion { get; set; }

        /// <summary>
        /// Version of the payroll application ewxtracting the data.
        /// </summary>
        [JsonProperty("payrollProductVersion")]
        public string PayrollProductVersion { get; set; }

        [JsonProperty("testUpdatedDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? TestUpdatedDate { get; set; }

        [JsonProperty("testCreationDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? TestCreationDate { get; set; }

        [JsonProperty("licence")]
        public string Licence { get; set; }

        [JsonProperty("customerName")]
        public string CustomerName { get; set; }

        /// <summary>
        /// No NullValueHandling is set, so a null count is written to the JSON as null rather than
        /// omitted.
        /// </summary>
        [JsonProperty("noOfActiveEmployeesInTaxYear")]
        public int? NoOfActiveEmployeesInTaxYear { get; set; }

        /// <summary>
        /// The COM twin: null reads as 0, and any write, including 0, makes the serialised value
        /// non-null.
        /// </summary>
        [JsonIgnore]
        public int NoOfActiveEmployeesInTaxYearCom 
        { 
            get => NoOfActiveEmployeesInTaxYear ?? 0; 
            set => NoOfActiveEmployeesInTaxYear = value; 
        }

        /// <summary>
        /// EmployeeCount, WROptInChangedDate and OptInStatusLastChanged are kept out of the JSON
        /// and serve only local use.
        /// </summary>
        [JsonIgnore]
        public int EmployeeCount { get; set; }

        [JsonIgnore]
        public DateTime WROptInChangedDate { get; set; }

        /// <summary>
        /// The button offers the opposite of the current state, so when WROptIn is true it reads
        /// "Opt Out".
        /// </summary>
        [JsonIgnore]
        public string OptInOptOutButtonText => WROptIn ? "Opt Out" : "Opt In";

        [JsonIgnore]
        public string OptInOptOutStatusText => WROptIn ? "Opted In" : "Opted Out";

        [JsonIgnore]
        public string OptInStatusLastChanged { get; set; }

        /// <summary>
        /// Sets the IsChanged flag inherited from EVCSubmissionItem.
        /// </summary>
        public void SetIsChanged(bool changed)
        {
            this.IsChanged = changed;
        }

        /// <summary>
        /// An employer needs a non-blank name, employer id and settings-derived payroll product.
        /// Address, tax reference and the other fields are not checked.
        /// </summary>
        public bool IsValid()
        {
            return (Name.IsSupplied() && PayrollProduct.IsSupplied() && EmployerId.IsSupplied());
        }
    }

    /// <summary>
    /// Extension helpers shared by the models for validation, error grouping, pay element
    /// conversion and copying.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Builds a map from record key to messages. If the response yields no
        /// ValidationErrorDetails, the result is an empty dictionary. Keys without '[' are grouped
        /// under "$": "name" with ["Too long","Bad"] becomes "$" → ["name: Too long, Bad"]. Keys
        /// with brackets are grouped by the text between the first '[' and ']', with the first
        /// dot-separated segment dropped: "employees[E1].surname" with ["Required"] becomes "E1" →
        /// ["surname: Required"].
        /// </summary>
        public static IDictionary<string, string[]> ValidationErrors(this Response source)
        {
            var errors = source.Extract<ValidationErrorDetails>()?.Errors;
            var recordErrors = errors?.Where(it => !it.Key.Contains("["));

            var result = new Dictionary<string, string[]>();

            if (recordErrors?.Any() ?? false)
            {
                result.Add("$", recordErrors.Select(i => i.Key + ": " + string.Join(", ", i.Value)).ToArray());
            }

            // The closure below reads this variable when it runs, so it sees the bracketed subset
            // assigned here, not the record-level one.
            recordErrors = errors?.Where(it => it.Key.Contains("["));

            // Distinct ensures each bracket id is added once; otherwise Dictionary.Add would throw
            // on the second key sharing an id.
            recordErrors?.Select(it => it.Key.Split(new[] { '[', ']' })[1]).Distinct().Each(it =>
            {
                result.Add(it, recordErrors.Where(i => i.Key.Contains("[" + it + "]")).Select(i => String.Join(".", i.Key.Split('.').Skip(1)) + ": " + string.Join(", ", i.Value)).ToArray());
            });

            return result;
        }

        /// <summary>
        /// By default, null, "" and whitespace-only strings count as missing. With allowWhiteSpace
        /// true, "  " counts as supplied while null and "" still do not.
        /// </summary>
        public static bool IsSupplied(this string s, bool allowWhiteSpace = false)
        {
            return allowWhiteSpace ? !string.IsNullOrEmpty(s) : !string.IsNullOrWhiteSpace(s);
        }

        /// <summary>
        /// DateTime.MinValue is the default of an unset DateTime, so it is used to mean "not
        /// supplied".
        /// </summary>
        public static bool IsSupplied(this DateTime d)
        {
            return d != DateTime.MinValue;
        }

        public static bool IsSupplied(this DateTime? d)
        {
            return d != null && d.Value.IsSupplied();
        }

        /// <summary>
        /// Zero counts as missing, so a genuine 0.00 amount cannot be told apart from an absent
        /// one.
        /// </summary>
        public static bool IsSupplied(this decimal d)
        {
            return d != 0M;
        }

        public static bool IsSupplied(this decimal? d)
        {
            return d != null && d.Value.IsSupplied();
        }

        /// <summary>
        /// Only null counts as missing; false is a supplied value.
        /// </summary>
        public static bool IsSupplied(this bool? b)
        {
            return b != null;
        }

        /// <summary>
        /// Zero counts as missing, as with decimal.
        /// </summary>
        public static bool IsSupplied(this int i)
        {
            return i != 0;
        }

        public static bool IsSupplied(this int? i)
        {
            return i != null && i.Value.IsSupplied();
        }

        /// <summary>
        /// Wraps a single value in an array. A null reference gives an empty sequence rather than
        /// one holding null. Value types are never null here, so they always give one element.
        /// </summary>
        public static IEnumerable<T> ToIEnumerable<T>(this T o)
        {
            
            if (o != null) return new[] { o };

            return new T[] { };
        }

        /// <summary>
        /// These three filters split a list with no overlap: payments with a factor, payments
        /// without, and non-payments as deductions. A null list throws from LINQ's Where.
        /// </summary>
        public static List<EVCEmployeePayPeriodFactoredPayment> ToFactoredPayments(this List<EVCEmployeePayPeriodPayElement> payElements)
        {
            return payElements.Where(pe => pe.IsPayment && pe.HasFactor).Select(pe => pe.ToFactoredPayment()).ToList();
        }

        public static List<EVCEmployeePayPeriodPayment> ToUnfactoredPayments(this List<EVCEmployeePayPeriodPayElement> payElements)
        {
            return payElements.Where(pe => pe.IsPayment && !pe.HasFactor).Select(pe => pe.ToPayment()).ToList();
        }

        public static List<EVCEmployeePayPeriodDeduction> ToDeductions(this List<EVCEmployeePayPeriodPayElement> payElements)
        {
            return payElements.Where(pe => !pe.IsPayment).Select(pe => pe.ToDeduction()).ToList();
        }

        /// <summary>
        /// Converts already unfactored payments into the factored shape, with Multiplier left null.
        /// </summary>
        public static List<EVCEmployeePayPeriodFactoredPayment> ToFactoredPayments(this List<EVCEmployeePayPeriodPayment> payElements)
        {
            return payElements.Select(pe => pe.ToFactoredPayment()).ToList();
        }

        /// <summary>
        /// Multiplier is set only when HasFactor is true. Through ToFactoredPayments that always
        /// holds, but a direct call on an unfactored element yields a null Multiplier.
        /// </summary>
        public static EVCEmployeePayPeriodFactoredPayment ToFactoredPayment(this EVCEmployeePayPeriodPayElement payElement)
        {
            return new EVCEmployeePayPeriodFactoredPayment
            {
                Name = payElement.Name,
                GrossPay = payElement.Value,
                HourlyRate = payElement.Rate,
                Hours = payElement.Hours,
                Multiplier = payElement.HasFactor ? payElement.Factor : null as decimal?,
                PaymentCategory = payElement.PayElementCategory.ToPaymentCategory(),
                IsAfterNI = payElement.IsAfterNI,
                IsAfterTax = payElement.IsAfterTax,
                IsBIK = payElement.IsBIK,
                IsDisplayOnly = payElement.IsDisplayOnly,
                IsNotional = payElement.IsNotional,
                IsSalarySacrificed = payElement.IsSalarySacrificed,
                IsVariable = payElement.IsVariable
            };
        }

        /// <summary>
        /// Copies every flag, but there is no factor to carry, so Multiplier is always null.
        /// </summary>
        public static EVCEmployeePayPeriodFactoredPayment ToFactoredPayment(this EVCEmployeePayPeriodPayment payElement)
        {
            return new EVCEmployeePayPeriodFactoredPayment
            {
                Name = payElement.Name,
                GrossPay = payElement.GrossPay,
                HourlyRate = payElement.HourlyRate,
                Hours = payElement.Hours,
                Multiplier = null as decimal?,
                PaymentCategory = payElement.PaymentCategory,
                IsAfterNI = payElement.IsAfterNI,
                IsAfterTax = payElement.IsAfterTax,
                IsBIK = payElement.IsBIK,
                IsDisplayOnly = payElement.IsDisplayOnly,
                IsNotional = payElement.IsNotional,
                IsSalarySacrificed = payElement.IsSalarySacrificed,
                IsVariable = payElement.IsVariable
            };
        }

        /// <summary>
        /// Value becomes GrossPay and Rate becomes HourlyRate; Factor is not carried over.
        /// </summary>
        public static EVCEmployeePayPeriodPayment ToPayment(this EVCEmployeePayPeriodPayElement payElement)
        {
            return new EVCEmployeePayPeriodPayment
            {
                Name = payElement.Name,
                GrossPay = payElement.Value,
                HourlyRate = payElement.Rate,
                Hours = payElement.Hours,
                PaymentCategory = payElement.PayElementCategory.ToPaymentCategory(),
                IsAfterNI = payElement.IsAfterNI,
                IsAfterTax = payElement.IsAfterTax,
                IsBIK = payElement.IsBIK,
                IsDisplayOnly = payElement.IsDisplayOnly,
                IsNotional = payElement.IsNotional,
                IsSalarySacrificed = payElement.IsSalarySacrificed,
                IsVariable = payElement.IsVariable
            };
        }

        /// <summary>
        /// Value becomes Amount and DeductionPercentage becomes Percentage. IsVariable, Rate and
        /// Hours are not copied, and the category goes through the deduction mapping.
        /// </summary>
        public static EVCEmployeePayPeriodDeduction ToDeduction(this EVCEmployeePayPeriodPayElement payElement)
        {
            return new EVCEmployeePayPeriodDeduction
            {
                Name = payElement.Name,
                Amount = payElement.Value,
                Percentage = payElement.DeductionPercentage,
                DeductionCategory = payElement.PayElementCategory.ToDeductionCategory(),
                IsAfterNI = payElement.IsAfterNI,
                IsAfterTax = payElement.IsAfterTax,
                IsBIK = payElement.IsBIK,
                IsDisplayOnly = payElement.IsDisplayOnly,
                IsNotional = payElement.IsNotional,
                IsSalarySacrificed = payElement.IsSalarySacrificed
            };
        }

        /// <summary>
        /// Copies only address, identity, name, tax reference, employee count and opt-in fields.
        /// ProductNumber, versions, test dates, Licence, CustomerName,
        /// NoOfActiveEmployeesInTaxYear, OptInStatusLastChanged and IsChanged on the target stay as
        /// they were.
        /// </summary>
        public static void CopyFrom(this EVCEmployer targetEmployer, EVCEmployer sourceEmployer)
        {
            targetEmployer.Address1 = sourceEmployer.Address1;
            targetEmployer.Address2 = sourceEmployer.Address2;
            targetEmployer.Address3 = sourceEmployer.Address3;
            targetEmployer.Address4 = sourceEmployer.Address4;
            targetEmployer.EmployeeCount = sourceEmployer.EmployeeCount;
            targetEmployer.EmployerId = sourceEmployer.EmployerId;
            targetEmployer.Name = sourceEmployer.Name;
            targetEmployer.PostCode = sourceEmployer.PostCode;
            targetEmployer.TaxReference = sourceEmployer.TaxReference;
            targetEmployer.WROptIn = sourceEmployer.WROptIn;
            targetEmployer.WROptInChangedDate = sourceEmployer.WROptInChangedDate;
        }

        /// <summary>
        /// Maps by matching name. Any value without a case, such as StudentLoan, Loan or
        /// AttachmentOrder, falls through to Other.
        /// </summary>
        public static PaymentCategory ToPaymentCategory(this PayElementCategory payElementCategory)
        {
            switch (payElementCategory)
            {
                case PayElementCategory.BasePay:
                    return PaymentCategory.BasePay;

                case PayElementCategory.Expense:
                    return PaymentCategory.Expense;

                case PayElementCategory.Spp:
                    return PaymentCategory.Spp;

                case PayElementCategory.Sap:
                    return PaymentCategory.Sap;

                case PayElementCategory.Spbp:
                    return PaymentCategory.Spbp;

                case PayElementCategory.Shpp:
                    return PaymentCategory.Shpp;

                case PayElementCategory.Ssp:
                    return PaymentCategory.Ssp;

                case PayElementCategory.Smp:
                    return PaymentCategory.Smp;

                case PayElementCategory.Sncp:
                    return PaymentCategory.Sncp;

                case PayElementCategory.Strike:
                    return PaymentCategory.Strike;

                case PayElementCategory.Holiday:
                    return PaymentCategory.Holiday;

                case PayElementCategory.OtherLeave:
                    return PaymentCategory.OtherLeave;

                case PayElementCategory.Pension:
                    return PaymentCategory.Pension;

                case PayElementCategory.Termination:
                    return PaymentCategory.Termination;

                case PayElementCategory.SportingTestimonial:
                    return PaymentCategory.SportingTestimonial;

                default:
                case PayElementCategory.Other:
                    return PaymentCategory.Other;
            }
        }

        /// <summary>
        /// Only Pension, StudentLoan, AttachmentOrder and Loan have their own deduction category.
        /// Payment-only values such as BasePay or Holiday map to Other.
        /// </summary>
        public static DeductionCategory ToDeductionCategory(this PayElementCategory payElementCategory)
        {
            switch (payElementCategory)
            {
                case PayElementCategory.Pension:
                    return DeductionCategory.Pension;

                case PayElementCategory.StudentLoan:
                    return DeductionCategory.StudentLoan;

                case PayElementCategory.AttachmentOrder:
                    return DeductionCategory.AttachmentOrder;

                case PayElementCategory.Loan:
                    return DeductionCategory.Loan;

                default:
                case PayElementCategory.Other:
                    return DeductionCategory.Other;
            }
        }

        /// <summary>
        /// Decided by the item's runtime type, not T. An EVCEmployee passed as ISubmissionItem
        /// returns true because it implements ICacheableItem.
        /// </summary>
        public static bool CanBeCached<T>(this T item)
            where T : ISubmissionItem
        {
            return item is ICacheableItem;
        }

    }
}
