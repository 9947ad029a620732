/*
 * Carries one payroll period between the web layer and COM clients: company and licence
 * identifiers, tax year and period number, pay date, status, pay frequency, the employees being
 * entered and the timesheet settings that apply. `DateChanged` goes through the change-tracking
 * base class. Its `_VB6` twin and the `EmployeesList` copy give COM-friendly forms of nullable and
 * generic data. The constructor that takes a frequency string parses it through `SetPayFrequency`
 * and works out `SchemaName`. `Clone` gives a shallow copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace RemoteEntryWebModels
{
    /// <summary>
    /// The Guid keeps the COM identity of the class fixed. `AutoDual` builds a dual interface from
    /// the public members, so member order matters to early-bound COM callers.
    /// </summary>
    [Guid("C279E215-8825-4EF5-A4CC-4CBA3FA12043")] // These GUIDs can be generated with GUIDGEN.exe
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisibleAttribute(true)]
    public class PayrollPeriod : ChangeTrackingBase,ICloneable,IPayrollPeriod
    {
        public string PID { get; set; }

        public string ProductCode { get; set; }

        public string LicenceKey { get; set; }

        public int CompanyRefNo { get; set; }

        public string Name { get; set; }

        public long PPID { get; set; }

        /// <summary>
        /// Read-only string form of `PPID`. For example, 1234 gives "1234".
        /// </summary>
        public string PPID_VB6
        {
            get {
                return PPID.ToString();
            }
           
        }

        [Required(ErrorMessage = "Pay Frequency is required")]
        [Display(Name = "Payment Frequency")]
        public PayFrequency PayFrequency{set;get;}

        [Required(ErrorMessage = "Tax year is required")]
        [Display(Name = "Tax Year")]
        public int TaxYear { get; set; }

        [Required(ErrorMessage = "Period no is required")]
        [Display(Name = "Period No")]
        public int PeriodNo { get; set; }

        [Required(ErrorMessage = "Payroll date is required")]
        [Display(Name = "Payroll Date")]
        [DataType(DataType.Date)]
        public DateTime PayrollDate { get; set; }

        private DateTime? dateChanged;

        /// <summary>
        /// Hidden from COM because it is a nullable `DateTime`. COM callers read `DateChanged_VB6`
        /// instead.
        /// </summary>
        [ComVisibleAttribute(false)]
        [Display(Name = "Date Changed")]
        [DataType(DataType.Date)]
        public DateTime? DateChanged {
            get
            {
                // The getter passes the backing field to the base class's `SetNullAccessor` before
                // returning it.
                this.SetNullAccessor(this.dateChanged);
                return this.dateChanged;
            }
            set
            {
                // The value goes through the base class's `SetField` with the property name,
                // rather than a direct assignment.
                this.SetField(ref this.dateChanged, value, "DateChanged");
            }
        }

        public DateTime DateChanged_VB6
        {
            get {
                this.SetNullAccessor(this.dateChanged);
                // An unset date comes back as `DateTime.MinValue`, so callers must treat MinValue
                // as "no change date".
                return dateChanged == null ? DateTime.MinValue : dateChanged.GetValueOrDefault();
            } 
        }

        public PayrollStatus Status { get; set; }


        public string SID { get; set; }

        [HiddenInput(DisplayValue = false)]
        public List<Employee> Employees { get; set; }

        /// <summary>
        /// Left out of JSON so that employees are serialized once, through `Employees`. Each read
        /// copies the list into a new `ArrayList`, and changes to the copy do not reach the period.
        /// A null list returns null.
        /// </summary>
        [ComVisible(true)]
        [JsonIgnore]
        public ArrayList EmployeesList {
            get
            {
                if (Employees == null)
                {
                    return null;
                }
                return new ArrayList(Employees);
            }
        }

   
        /// <summary>
        /// Creates the list on first use. The same employee can be added more than once.
        /// </summary>
        public void AddEmployee(Employee emp)
        {
            if(this.Employees == null){
                this.Employees = new List<Employee>();
            }
            this.Employees.Add(emp);
        }

        public PayrollPeriodSettings Schema { get; set; }

        public string SchemaName { get; set; }

        public TimesheetConfiguration TimesheetConfig { get; set; }

        public long TimesheetConfigSubmissionId { get; set; }

        public List<TimesheetConfiguration> AvailableTimesheetConfigs { get; set; }

        public RemoteSystemType RemoteSystemType { get; set; }

        public bool IsFirstRequest {
            get;
            set;
        }

        public PayrollPeriod ()
        {
        }

        public PayrollPeriod(string pid, string productCode, string licenceKey, int companyRefNo, string name, long ppid, int taxYear, int periodNo, DateTime payDate, int status, PayFrequency payFrequency)
        {
            this.PID = pid;
            this.ProductCode = productCode;
            this.LicenceKey = licenceKey;
            this.CompanyRefNo = companyRefNo;
            this.Name = name;
            this.PPID = ppid;
            this.TaxYear = taxYear;
            this.PeriodNo = periodNo;
            this.PayrollDate = payDate;
            // The cast accepts any int, so a status number the enum does not define is stored as
            // that raw value.
            this.Status = (PayrollStatus)status;
            this.PayFrequency = payFrequency;
        }

        public PayrollPeriod(string pid, string productCode, string licenceKey, int companyRefNo, string name, long ppid, int taxYear, int periodNo, DateTime payDate, int status, string payFrequency, bool? hasCustomSchema, string schemaName, DateTime? dateChanged)
        {
            this.PID = pid;
            this.ProductCode = productCode;
            this.LicenceKey = licenceKey;
            this.CompanyRefNo = companyRefNo;
            this.Name = name;
            this.PPID = ppid;
            this.TaxYear = taxYear;
            this.PeriodNo = periodNo;
            this.PayrollDate = payDate;
            this.Status = (PayrollStatus)status;
            // The frequency string goes through `SetPayFrequency`, so an unknown or null code
            // becomes Monthly.
            this.SetPayFrequency(payFrequency);

            // Only an explicit true picks the custom schema. Null and false both fall back to the
            // product code. Both paths trim and lower-case, for example " PAYROLL " gives
            // "payroll". This needs a non-null `schemaName` in the first case and a non-null
            // `ProductCode` in the second.
            if(hasCustomSchema == true){
                this.SchemaName = schemaName.Trim().ToLower();
            }else{
                this.SchemaName = this.ProductCode.Trim().ToLower();
            }

            // Set through the property so that the base class's `SetField` sees it. It is set
            // last, after every other field.
            this.DateChanged = dateChanged;

        }

        /// <summary>
        /// Unlike the HR configuration's version, this one always assigns a value. "M", null, ""
        /// and any unknown or lower-case code all become Monthly.
        /// </summary>
        public void SetPayFrequency(string payFreq)
        {
            switch (payFreq)
            {
                case "W":
                    PayFrequency = PayFrequency.Weekly;
                    break;
                case "2":
                    PayFrequency = PayFrequency.TwoWeekly;
                    break;
                case "4":
                    PayFrequency = PayFrequency.FourWeekly;
                    break;
                case "Q":
                    PayFrequency = PayFrequency.Quarterly;
                    break;
                case "M":
                default:
                    PayFrequency = PayFrequency.Monthly;
                    break;
            }
        }

        /// <summary>
        /// Makes sure the list exists without clearing one that is already there.
        /// </summary>
        public void CreateNewEmployeeList()
        {
            if(this.Employees== null){
                this.Employees = new List<Employee>();
            }
        }

        public Object Clone()
        {
            // `MemberwiseClone` copies the fields only. The clone shares the same `Employees`
            // list, `Schema`, `TimesheetConfig` and `AvailableTimesheetConfigs` objects with the
            // original, so changing those through one object affects the other.
            return this.MemberwiseClone();
        }
    }
}
