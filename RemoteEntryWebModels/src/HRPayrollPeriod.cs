/*
 * Describes one payroll period for the HR side: payroll identity, tax year, period number, pay
 * date, status, the HREmployee list and timesheet configuration. Only DateChanged goes through the
 * ChangeTrackingBase accessors; the other properties are plain. The class implements
 * IPayrollPeriod, but the members of that interface typed with Employee or TimesheetConfiguration
 * throw NotSupportedException. Callers must therefore use the HR-typed Employees, TimesheetConfig
 * and AddEmployee(HREmployee). The longer constructor builds a period from raw values, decoding
 * the pay-frequency code and choosing the schema name.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Web.Mvc;

namespace RemoteEntryWebModels
{

    [Guid("6CA260B8-2053-4133-8DFE-5CED6668FE7C")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class HRPayrollPeriod : ChangeTrackingBase, ICloneable, IHRPayrollPeriod, IPayrollPeriod
    {
        // Payroll
        public string PID { get; set; }
        public string ProductCode { get; set; }
        public string LicenceKey { get; set; }
        public int CompanyRefNo { get; set; }
        public string Name { get; set; }

        // Payroll Period
        public long PPID { get; set; }
        /// <summary>
        /// Read-only text form of PPID for COM callers; it has no setter.
        /// </summary>
        public string PPID_VB6 { get { return PPID.ToString(); } }
        [Required(ErrorMessage = "Pay Frequency is required")]
        [Display(Name = "Payment Frequency")]
        public PayFrequency PayFrequency { get; set; }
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
        [ComVisible(false)]
        [Display(Name = "Date Changed")]
        [DataType(DataType.Date)]
        public DateTime? DateChanged { get { SetNullAccessor(dateChanged); return dateChanged; } set { SetField(ref dateChanged, value); } }
        /// <summary>
        /// DateChanged itself is hidden from COM. Here a null date reads as DateTime.MinValue.
        /// </summary>
        public DateTime DateChanged_VB6 { get { SetNullAccessor(dateChanged); return dateChanged ?? DateTime.MinValue; } }
        public PayrollStatus Status { get; set; }
        public string SID { get; set; }

        // Employees
        [HiddenInput(DisplayValue = false)]
        public List<HREmployee> Employees { get; set; }
        [JsonIgnore]
        [ComVisible(true)]
        public ArrayList EmployeesList { get { if (Employees == null) return null; else return new ArrayList(Employees); } }
        public void AddEmployee(HREmployee emp)
        {
            if (Employees == null)
                Employees = new List<HREmployee>();
            Employees.Add(emp);
        }

        // Payroll Settings
        public PayrollPeriodSettings Schema { get; set; }
        public string SchemaName { get; set; }

        // Timesheet Configuration
        public HRTimesheetConfiguration TimesheetConfig { get; set; }
        public long TimesheetConfigSubmissionId { get; set; }
        public List<HRTimesheetConfiguration> AvailableTimesheetConfigs { get; set; }
        public RemoteSystemType RemoteSystemType { get; set; }
        public bool IsFirstRequest { get; set; }

        /// <summary>
        /// These explicit interface members throw on every get and set. They are reached only
        /// through an IPayrollPeriod reference, never through HRPayrollPeriod directly.
        /// </summary>
        List<Employee> IPayrollPeriod.Employees { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        TimesheetConfiguration IPayrollPeriod.TimesheetConfig { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }

        public HRPayrollPeriod() { }
        /// <summary>
        /// status is cast to PayrollStatus without a range check, so any int is accepted.
        /// </summary>
        public HRPayrollPeriod(string pid, string productCode, string licenceKey, int companyRefNo, string name,
            long ppid, int taxYear, int periodNo, DateTime payDate, int status,
            PayFrequency payFrequency)
        {
            PID = pid;
            ProductCode = productCode;
            LicenceKey = licenceKey;
            CompanyRefNo = companyRefNo;
            Name = name;
            PPID = ppid;
            TaxYear = taxYear;
            PeriodNo = periodNo;
            PayrollDate = payDate;
            Status = (PayrollStatus)status;
            PayFrequency = payFrequency;
        }
        public HRPayrollPeriod(string pid, string productCode, string licenceKey, int companyRefNo, string name,
            long ppid, int taxYear, int periodNo, DateTime payDate, int status,
            string payFrequency, bool? hasCustomSchema, string schemaName, DateTime? dateChanged)
        {
            PID = pid;
            ProductCode = productCode;
            LicenceKey = licenceKey;
            CompanyRefNo = companyRefNo;
            Name = name;
            PPID = ppid;
            TaxYear = taxYear;
            PeriodNo = periodNo;
            PayrollDate = payDate;
            Status = (PayrollStatus)status;
            SetPayFrequency(payFrequency);
            // ?? binds tighter than ?:, so a null hasCustomSchema counts as false. Whichever
            // string is chosen is trimmed and lower-cased, so it must be non-null; for example "
            // ABC " becomes "abc".
            SchemaName = hasCustomSchema ?? false ? schemaName.Trim().ToLower() : ProductCode.Trim().ToLower();
            // Assigned through the property so it passes through SetField.
            DateChanged = dateChanged;
        }

        /// <summary>
        /// Any code other than W, 2, 4 or Q, including "M", null and empty, yields Monthly.
        /// PayFrequency is therefore always set after this call.
        /// </summary>
        public void SetPayFrequency(string payFreq)
        {
            switch (payFreq)
            {
                case "W":
                    PayFrequency = RemoteEntryWebModels.PayFrequency.Weekly;
                    break;
                case "2":
                    PayFrequency = RemoteEntryWebModels.PayFrequency.TwoWeekly;
                    break;
                case "4":
                    PayFrequency = RemoteEntryWebModels.PayFrequency.FourWeekly;
                    break;
                case "Q":
                    PayFrequency = RemoteEntryWebModels.PayFrequency.Quarterly;
                    break;
                default:
                    PayFrequency = RemoteEntryWebModels.PayFrequency.Monthly;
                    break;
            }
        }

        /// <summary>
        /// Shallow copy: the clone shares Employees, Schema, TimesheetConfig,
        /// AvailableTimesheetConfigs and other reference members with the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Throws for the non-HR Employee type; use the HREmployee overload instead.
        /// </summary>
        public void AddEmployee(Employee emp)
        {
            throw new NotSupportedException();
        }

        public void CreateNewEmployeeList()
        {
            throw new NotSupportedException();
        }
    }
}
