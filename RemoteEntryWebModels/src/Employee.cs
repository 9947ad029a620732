/*
 * Holds one employee's payroll record for web, JSON and COM callers. It carries the core
 * identifiers, name and pay fields, and five detail objects: basic, employment, bank, period
 * timesheet data and statutory. Fields loaded from joined tables sit in private backing fields.
 * Their getters call SetNullAccessor and their setters go through SetField, both from
 * ChangeTrackingBase. Properties ending in _VB6 give COM clients non-nullable or string views of
 * nullable values. BeginEdit fills in any missing detail objects and then starts change tracking
 * on them. UpdateEID pushes a new employee id down into every child object that carries one.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.InteropServices;
using System.Web.Mvc;

namespace RemoteEntryWebModels
{

    /// <summary>
    /// The fixed GUID and AutoDual class interface let COM clients bind to this class. Members
    /// marked ComVisible(false) are hidden from those clients, who reach the same data through the
    /// matching non-nullable properties.
    /// </summary>
    [Guid("9483024D-8897-4525-81A0-6A8C2884A0FC")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class Employee : ChangeTrackingBase, IEmployee
    {
        // values that relate directly to the base entity
        [Display(Name = "Employee Id")]
        public long EID { get; set; }
        /// <summary>
        /// Unparsable text is ignored: setting "abc" leaves EID unchanged, while "42" sets it to
        /// 42.
        /// </summary>
        public string EID_VB6 { get { return EID.ToString(); } set { long newEID = 0;  if(long.TryParse(value, out newEID)) EID = newEID;} } 
        public long TempEID { get; set; }
        [Required(ErrorMessage = "SID is required")]
        [Display(Name = "User ID")]
        public string SID { get; set; }
        [Required(ErrorMessage = "PID is required")]
        [Display(Name = "Payroll ID")]
        public string PID { get; set; }
        [Required(ErrorMessage = "Pay Frequency is required")]
        [Display(Name = "Pay Frequency")]
        [ComVisible(false)]
        public PayFrequency? PaymentFrequency { get; set; }
        /// <summary>
        /// This is the COM view of PaymentFrequency. A null frequency reads as Weekly, so a caller
        /// cannot tell an unset frequency from Weekly, and setting it always stores a value.
        /// </summary>
        public PayFrequency PayFreq { get { if (PaymentFrequency == null) return PayFrequency.Weekly; else return PaymentFrequency.Value; } set { PaymentFrequency = value; } }
        /// <summary>
        /// Returns false when EmploymentDetails is missing or its flag is null; only an explicit
        /// true reports a new employee.
        /// </summary>
        public bool IsNewEmployee { get { if (EmploymentDetails == null) return false; var isNew = EmploymentDetails.IsNewEmployee; return isNew == null ? false : isNew.Value; } }
        /// <summary>
        /// Does nothing when EmploymentDetails is null, so the flag only sticks once BeginEdit or a
        /// constructor has supplied the employment details.
        /// </summary>
        public void SetIsNewEmployee_VB6(bool val) { if (EmploymentDetails != null) EmploymentDetails.IsNewEmployee = val; }
        [JsonIgnore]
        public bool IsNewEmployeeInPayroll { get; set; }
        [Display(Name = "Product Employee Id")]
        [ComVisible(false)]
        public int? ProductEID { get; set; }
        /// <summary>
        /// A null ProductEID reads as -1, but setting -1 stores -1 as a real value, not null.
        /// </summary>
        [JsonIgnore]
        public int ProductEID_VB6 { get { SetNullAccessor(ProductEID); return ProductEID == null ? -1 : ProductEID.Value; } set { ProductEID = value; } }

        // values from different joined tables
        private string code = null;
        /// <summary>
        /// Code is trimmed both on set and on read, so "  A12 " is stored and returned as "A12"; a
        /// null value stays null.
        /// </summary>
        [Display(Name = "Employee Code")]
        public string Code { get { SetNullAccessor(code); return code == null ? null : code.Trim(); } set { string newCode = null; if (value != null) newCode = value.Trim(); SetField(ref code, newCode); } }
        private string surname = null;
        public string Surname { get { SetNullAccessor(surname); return surname; } set { SetField(ref surname, value); } }
        private string forename = null;
        public string Forename { get { SetNullAccessor(forename); return forename; } set { SetField(ref forename, value); } }
        private string nino = null;
        [Display(Name = "NI Number")]
        public string NINO { get { SetNullAccessor(nino); return nino; } set { SetField(ref nino, value); } }
        private string dept = null;
        [Display(Name = "Department")]
        public string Dept { get { SetNullAccessor(dept); return dept; } set { SetField(ref dept, value); } }
        private string accountGroup = null;
        [Display(Name = "Account Group")]
        public string AccountGroup { get { SetNullAccessor(accountGroup); return accountGroup; } set { SetField(ref accountGroup, value); } }
        private decimal? annualSalary = null;
        [Display(Name = "Annual Salary")]
        public decimal? AnnualSalary { get { SetNullAccessor(annualSalary); return annualSalary; } set { SetField(ref annualSalary, value); } }
        /// <summary>
        /// Null reads as 0 and a failed conversion as -1. The setter writes through AnnualSalary,
        /// so SetField tracks the change; an unparsable value is ignored.
        /// </summary>
        [JsonIgnore]
        public double AnnualSalary_VB6 { get { SetNullAccessor(annualSalary); try { if (annualSalary == null) return 0; else return ((double)annualSalary); } catch { return -1; } } set { decimal newval = 0; if (decimal.TryParse(value.ToString(), out newval)) AnnualSalary = newval; } }
        private decimal? stdHourlyRate = null;
        [Display(Name = "Standard Hourly Rate")]
        public decimal? StdHourlyRate { get { SetNullAccessor(stdHourlyRate); return stdHourlyRate; } set { SetField(ref stdHourlyRate, value); } }
        /// <summary>
        /// Same mapping as AnnualSalary_VB6: null reads as 0, failure as -1, and the setter
        /// goes through SetField.
        /// </summary>
        [JsonIgnore]
        public double StdHourlyRate_VB6 { get { SetNullAccessor(stdHourlyRate); try { if (stdHourlyRate == null) return 0; else return ((double)stdHourlyRate); } catch { return -1; } } set { decimal newval = 0; if (decimal.TryParse(value.ToString(), out newval)) StdHourlyRate = newval; } }
        private long? departmentId = null;
        [Display(Name = "Department Id")]
        public long? DepartmentId { get { SetNullAccessor(departmentId); return departmentId; } set { SetField(ref departmentId, value); } }
        private long? accountGroupId = null;
        [Display(Name = "Department Id")]
        public long? AccountGroupId { get { SetNullAccessor(accountGroupId); return accountGroupId; } set { SetField(ref accountGroupId, value); } }
        /// <summary>
        /// Text that is not a whole number leaves AccountGroupId unchanged. A valid number always
        /// replaces it, and null cannot be set through this property.
        /// </summary>
        [JsonIgnore]
        public string AccountGroupId_VB6 { get { return AccountGroupId.ToString(); } set { long newval = 0; if (long.TryParse(value, out newval)) AccountGroupId = newval; } }

        // Detailed classes
        public EmployeeBasicDetails BasicDetails { get; set; }
        public EmployeeEmploymentDetails EmploymentDetails { get; set; }
        public EmployeeBankDetails BankDetails { get; set; }
        public TimesheetPeriodData PeriodData { get; set; }
        public EmployeeStatutoryDetails StatutoryDetails { get; set; }

        [HiddenInput(DisplayValue = false)]
        public List<EmployeeSplit> EmployeeSplits { get; set; }
        /// <summary>
        /// Builds a fresh ArrayList copy on each read for COM callers. Adding to that copy does not
        /// change EmployeeSplits, so use AddEmployeeSplit.
        /// </summary>
        [JsonIgnore]
        public ArrayList EmployeeSplitList { get { if (EmployeeSplits == null) return null; else return new ArrayList(EmployeeSplits); } }

        /// <summary>
        /// Creates the list on first use, so EmployeeSplits stays null until a split is added.
        /// </summary>
        public void AddEmployeeSplit(EmployeeSplit employeeSplit)
        {
            if (EmployeeSplits == null)
                EmployeeSplits = new List<EmployeeSplit>();
            EmployeeSplits.Add(employeeSplit);
        }

        public Employee() { }

        /// <summary>
        /// payFreq is a one-character code decoded by SetPayFreq. An empty or unknown code leaves
        /// PaymentFrequency null, which fails its Required check even though PayFreq reads it as
        /// Weekly.
        /// </summary>
        public Employee(string payFreq, string pid, string sid)
            : this()
        {
            SetPayFreq(payFreq);
            PID = pid; SID = sid;
        }

        /// <summary>
        /// These values are assigned through their properties, so they pass through SetField and
        /// Code is trimmed.
        /// </summary>
        public Employee(long eid, int? producteid, string code, string surname, string forename, string nino, string dept)
            : this()
        {
            EID = eid;
            ProductEID = producteid;
            Code = code;
            Surname = surname;
            Forename = forename;
            NINO = nino;
            Dept = dept;
        }

        /// <summary>
        /// This overload and the next two chain to the seven-argument constructor and attach one
        /// detail object. The other detail objects stay null until BeginEdit creates them.
        /// </summary>
        public Employee(long eid, int? producteid, string code, string surname, string forename, string nino, string dept, EmployeeBasicDetails basicdetails)
            : this(eid, producteid, code, surname, forename, nino, dept)
        {
            BasicDetails = basicdetails;
        }

        public Employee(long eid, int? producteid, string code, string surname, string forename, string nino, string dept, EmployeeEmploymentDetails employmentDetails)
            : this(eid, producteid, code, surname, forename, nino, dept)
        {
            EmploymentDetails = employmentDetails;
        }

        public Employee(long eid, int? producteid, string code, string surname, string forename, string nino, string dept, EmployeeBankDetails bankDetails)
            : this(eid, producteid, code, surname, forename, nino, dept)
        {
            BankDetails = bankDetails;
        }

        /// <summary>
        /// Maps W, M, 2, 4 and Q to frequencies. Blank input returns early, and any other code
        /// leaves PaymentFrequency as it was. Unlike HRPayrollPeriod.SetPayFrequency, there is no
        /// Monthly fallback.
        /// </summary>
        public void SetPayFreq(string payFreq)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(payFreq))
                    return;
                // Matching is exact and case-sensitive, so "w" matches no case and changes
                // nothing.
                switch (payFreq)
                {
                    case "W":
                        PaymentFrequency = RemoteEntryWebModels.PayFrequency.Weekly;
                        break;
                    case "M":
                        PaymentFrequency = RemoteEntryWebModels.PayFrequency.Monthly;
                        break;
                    case "2":
                        PaymentFrequency = RemoteEntryWebModels.PayFrequency.TwoWeekly;
                        break;
                    case "4":
                        PaymentFrequency = RemoteEntryWebModels.PayFrequency.FourWeekly;
                        break;
                    case "Q":
                        PaymentFrequency = RemoteEntryWebModels.PayFrequency.Quarterly;
                        break;
                    default:
                        break;
                }
            }
            catch(Exception ex) { throw ex; }
        }

        /// <summary>
        /// Starts tracking on the employee itself and on each detail object that exists. Detail
        /// objects that are still null are skipped, which is why BeginEdit creates them before
        /// calling this.
        /// </summary>
        public void StartTrackingObjects()
        {
            StartTrackingChanges();
            if (BasicDetails != null)
                BasicDetails.StartTrackingChanges();
            if (EmploymentDetails != null)
                EmploymentDetails.StartTrackingChanges();
            if (BankDetails != null)
                BankDetails.StartTrackingChanges();
            if (PeriodData != null)
                PeriodData.StartTrackingChanges();
            if (StatutoryDetails != null)
                StatutoryDetails.StartTrackingChanges();
        }

        /// <summary>
        /// Missing detail objects are created before tracking starts, so all five exist when
        /// StartTrackingObjects runs. The new-employee flag is set last, after tracking has begun.
        /// </summary>
        public void BeginEdit(bool isNew = false)
        {
            if (BasicDetails == null) BasicDetails = new EmployeeBasicDetails();
            if (EmploymentDetails == null) EmploymentDetails = new EmployeeEmploymentDetails();
            if (BankDetails == null) BankDetails = new EmployeeBankDetails();
            if (PeriodData == null) PeriodData = new TimesheetPeriodData();
            if (StatutoryDetails == null) StatutoryDetails = new EmployeeStatutoryDetails();
            StartTrackingObjects();
            if (isNew)
                EmploymentDetails.IsNewEmployee = true;
        }

        /// <summary>
        /// EID is assigned first, so the later loops that copy EID rather than newEID write the
        /// same value.
        /// </summary>
        public void UpdateEID(long newEID)
        {
            EID = newEID;
            if (BasicDetails != null)
                BasicDetails.EID = newEID;
            if (EmploymentDetails != null)
                EmploymentDetails.EID = newEID;
            if (BankDetails != null)
                BankDetails.EID = newEID;
            // Each item list inside PeriodData is checked on its own, because any of them may be
            // null.
            if (PeriodData != null)
            {
                if (PeriodData.Adjustments != null)
                    foreach (var emp in PeriodData.Adjustments)
                        emp.EID = newEID;
                if (PeriodData.Holidays != null)
                    foreach (var emp in PeriodData.Holidays)
                        emp.EID = newEID;
                if (PeriodData.Hours != null)
                    foreach (var emp in PeriodData.Hours)
                        emp.EID = EID;
                if (PeriodData.Salaries != null)
                    foreach (var emp in PeriodData.Salaries)
                        emp.EID = EID;
                if (PeriodData.Sickness != null)
                    foreach (var emp in PeriodData.Sickness)
                        emp.EID = EID;
                if (PeriodData.StatPayments != null)
                    foreach (var emp in PeriodData.StatPayments)
                        emp.EID = EID;
            }
            if (StatutoryDetails != null)
            {
                StatutoryDetails.EID = newEID;
                if (StatutoryDetails.MaternityDetails != null)
                    StatutoryDetails.MaternityDetails.EID = newEID;
                if (StatutoryDetails.PaternityDetails != null)
                    StatutoryDetails.PaternityDetails.EID = newEID;
                if (StatutoryDetails.AdoptionDetails != null)
                    StatutoryDetails.AdoptionDetails.EID = newEID;
                if (StatutoryDetails.PaternityAdoptionDetails != null)
                    StatutoryDetails.PaternityAdoptionDetails.EID = newEID;
                if (StatutoryDetails.SharedParentalDetails != null)
                    foreach (var emp in StatutoryDetails.SharedParentalDetails)
                        emp.EID = EID;
            }
        }

        /// <summary>
        /// Creates PeriodData and its Adjustments list on demand before adding, so this works on a
        /// freshly constructed employee.
        /// </summary>
        public void AddEmployeeAdjustment(EmployeeAdjustment employeeAdjustment)
        {
            if (PeriodData == null)
                PeriodData = new TimesheetPeriodData();
            if (PeriodData.Adjustments == null)
                PeriodData.Adjustments = new List<EmployeeAdjustment>();
            PeriodData.Adjustments.Add(employeeAdjustment);
        }

        public void AddEmployeeHour(EmployeeHour employeeHour)
        {
            if (PeriodData == null)
                PeriodData = new TimesheetPeriodData();
            if (PeriodData.Hours == null)
                PeriodData.Hours = new List<EmployeeHour>();
            // The hour's PFID is set to 0 on the caller's own object before it joins the list.
            employeeHour.PFID = 0;
            PeriodData.Hours.Add(employeeHour);
        }
    }
}
