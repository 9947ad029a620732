/*
 * Models one employee for both .NET and COM callers. The code, names, department, account group,
 * salary, rate and ids are stored in backing fields that are read through SetNullAccessor and
 * written through SetField, and several nullable members have COM-facing twins that swap null for
 * a plain value. The employee owns five sections (basic, employment, bank, period data and
 * statutory) plus a list of EmployeeSplit rows. BeginEdit fills any missing section and starts
 * tracking on all five, and UpdateEID pushes a new employee id down into the sections and their
 * child rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Web.Mvc;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace RemoteEntryWebModels
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("250E0032-A261-4881-A10E-1014DF36768D")]
    public class HREmployee : ChangeTrackingBase, IHREmployee, IEmployee
    {
        /// <summary>
        /// These backing fields serve the properties that pass through SetField; the
        /// auto-properties below have none.
        /// </summary>
        private string code;
        private string surname;
        private string forename;
        private string nino;
        private string dept;
        private string accountGroup;
        private decimal? annualSalary;
        private decimal? stdHourlyRate;
        private long? departmentId;
        private long? accountGroupId;
        
        #region Base Employee stuff

        [Display(Name = "Employee Id")]
        public long EID { get; set; }
        /// <summary>
        /// Reads as EID's decimal text. On write, an unparsable string leaves EID unchanged, e.g.
        /// "57" sets 57 and "x" does nothing.
        /// </summary>
        public string EID_VB6
        {
            get {return EID.ToString();} 
            set {
                long eid = 0;
                if (Int64.TryParse(value, out eid))
                    this.EID = eid;
            }
        }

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
        /// COM-facing view of PaymentFrequency: a null frequency reads as Weekly, and any write
        /// stores a non-null value, so after a write the two agree.
        /// </summary>
        public PayFrequency PayFreq
        {
            get { return PaymentFrequency ?? PayFrequency.Weekly; }
            set { PaymentFrequency = value; }
        }

        public bool IsNewEmployee
        {
            // Gives false both when EmploymentDetails is missing and when its IsNewEmployee flag
            // has no value; only a stored true gives true.
            get
            {
                return (EmploymentDetails != null &&
                        EmploymentDetails.IsNewEmployee.HasValue)
                        ? EmploymentDetails.IsNewEmployee.GetValueOrDefault()
                        : false;
            }
        }
		/// <summary>
		/// Does nothing if EmploymentDetails is null, so the flag is lost unless BeginEdit or a
		/// caller has created that section first.
		/// </summary>
		public void SetIsNewEmployee_VB6(bool val)
		{
			if (EmploymentDetails != null)
			{
				this.EmploymentDetails.IsNewEmployee = val;
			}
		}
        
        [Display(Name = "Product Employee Id")]
        [ComVisible(false)]
        public int? ProductEID { get; set; }

        [JsonIgnore]
        public int ProductEID_VB6
        {
            // A missing ProductEID reads as -1 here, since COM callers get this int rather than
            // the nullable one.
            get { SetNullAccessor(this.ProductEID); return this.ProductEID ?? -1; }
            set { }
        }

        /// <summary>
        /// Each setter from here on passes its own property name to SetField; keep that string in
        /// step with the property when renaming.
        /// </summary>
        [Display(Name = "Employee Code")]
        public string Code
        {
            get { this.SetNullAccessor<string>(code); return code; }
            set { SetField<string>(ref this.code, value, "Code"); }
        }

        public string Surname
        {
            get { this.SetNullAccessor<string>(surname); return surname; }
            set { SetField<string>(ref this.surname, value, "Surname"); }
        }

        public string Forename
        {
            get { this.SetNullAccessor<string>(forename); return forename; }
            set { SetField<string>(ref this.forename, value, "Forename"); }
        }

        [Display(Name = "NI Number")]
        public string NINO
        {
            get { this.SetNullAccessor<string>(nino); return nino; }
            set { SetField<string>(ref nino, value, "NINO"); }
        }

        [Display(Name = "Department")]
        public string Dept
        {
            get { this.SetNullAccessor<string>(dept); return dept; }
            set { SetField<string>(ref dept, value, "Dept"); }
        }

        /// <summary>
        /// Kept out of JSON, so after Newtonsoft.Json serializes and deserializes an employee this
        /// comes back false.
        /// </summary>
        [JsonIgnore]
        public bool IsNewEmployeeInPayroll { get; set; }
        
        [Display(Name = "Account Group")]
        public string AccountGroup
        {
            get { this.SetNullAccessor<string>(accountGroup); return accountGroup; }
            set { SetField<string>(ref this.accountGroup, value, "AccountGroup"); }
        }

        [Display(Name = "Annual Salary")]
        public decimal? AnnualSalary
        {
            get
            {
                this.SetNullAccessor<decimal?>(annualSalary);
                return annualSalary;
            }
            set { SetField(ref annualSalary, value, "AnnualSalary"); }
        }

        [JsonIgnore]
        public double AnnualSalary_VB6
        {
            // Null reads as 0 so that COM callers get a plain double; 25000.5m reads as 25000.5.
            get
            {
                this.SetNullAccessor<decimal?>(annualSalary);
                try
                {
                    return (annualSalary == null) ? 0 : (Double)annualSalary.Value;
                }
                catch { return -1; }
            }
            // Writes through the AnnualSalary property, so SetField records the change. Any
            // double parses, e.g. 25000.5 stores 25000.5m.
            set
            {
                decimal decValue;
                if (Decimal.TryParse(value.ToString(), out decValue))
                {
                    AnnualSalary = decValue;
                }
            }
        }

        [Display(Name = "Standard Hourly Rate")]
        public decimal? StdHourlyRate
        {
            get
            {
                this.SetNullAccessor<decimal?>(stdHourlyRate);
                return stdHourlyRate;
            }
            set { SetField(ref stdHourlyRate, value, "StdHourlyRate"); }
        }

        /// <summary>
        /// Same conversion rules as AnnualSalary_VB6: null gives 0, a failed conversion gives -1,
        /// and the setter records the change.
        /// </summary>
        [JsonIgnore]
        public double StdHourlyRate_VB6
        {
            get
            {
                this.SetNullAccessor<decimal?>(stdHourlyRate);
                try
                {
                    return (stdHourlyRate == null) ? 0 : (Double)stdHourlyRate.Value;
                }
                catch { return -1; }
            }
            set
            {
                decimal decValue;
                if (Decimal.TryParse(value.ToString(), out decValue))
                {
                    StdHourlyRate = decValue;
                }
            }
        }

        /// <summary>
        /// Sets and Gets the id of this Employees Department
        /// </summary>
        [Display(Name = "Department Id")]
        public long? DepartmentId
        {
            get
            {
                this.SetNullAccessor<long?>(departmentId);
                return departmentId;
            }
            set
            {
                SetField(ref departmentId, value, "DepartmentId");
            }
        }

        /// <summary>
        /// Sets and Gets the id of this Employees Account Group
        /// </summary>
        [Display(Name = "Account Group Id")]
        public long? AccountGroupId
        {
            get { this.SetNullAccessor<long?>(accountGroupId); return accountGroupId; }
            set
            {
                SetField<long?>(ref accountGroupId, value, "AccountGroupId");
            }
        }
        /// <summary>
        /// String bridge for COM. A null AccountGroupId reads as an empty string, since Nullable
        /// ToString gives empty text when there is no value. Writes go through AccountGroupId and
        /// so through SetField, and an unparsable string leaves the id unchanged.
        /// </summary>
        public string AccountGroupId_VB6
        {
            set
            {
                long accGroupId = 0;
                if (Int64.TryParse(value, out accGroupId))
                    AccountGroupId = accGroupId;
            }
            get
            {
                return this.AccountGroupId.ToString();
            }
        }

        /// <summary>
        /// Each section may be null until BeginEdit creates it; StartTrackingObjects and UpdateEID
        /// check for null before touching any of them.
        /// </summary>
        public EmployeeBasicDetails BasicDetails { get; set; }
        public HREmployeeEmploymentDetails EmploymentDetails { get; set; }
        public EmployeeBankDetails BankDetails { get; set; }
        public HRTimesheetPeriodData PeriodData { get; set; }
        public EmployeeStatutoryDetails StatutoryDetails { get; set; }

        [HiddenInput(DisplayValue = false)]
        public List<EmployeeSplit> EmployeeSplits { get; set; }
        /// <summary>
        /// Builds a new ArrayList copy on every read, so changes to the result never reach
        /// EmployeeSplits. Gives null when the list itself is null.
        /// </summary>
        [JsonIgnore]
        public ArrayList EmployeeSplitList
        {
            get
            {
                if (EmployeeSplits == null)
                    return null;

                return new ArrayList(EmployeeSplits);
            }
        }

        /// <summary>
        /// The IEmployee-typed sections throw NotSupportedException on both read and write, so code
        /// holding an IEmployee reaches these sections only through HREmployee's own HR-typed
        /// properties.
        /// </summary>
        EmployeeEmploymentDetails IEmployee.EmploymentDetails
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        TimesheetPeriodData IEmployee.PeriodData
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public void AddEmployeeSplit(EmployeeSplit employeeSplit)
        {
            //Because of the asp.net model binding we need to ensure that the collection is not null
            if (EmployeeSplits == null)
                EmployeeSplits = new List<EmployeeSplit>();

            EmployeeSplits.Add(employeeSplit);
        }

        #endregion
        public HREmployee() { }

        /// <summary>
        /// A blank or unknown pay frequency code leaves PaymentFrequency null, which PayFreq then
        /// reports as Weekly.
        /// </summary>
        public HREmployee(string payFreq, string pid, string sid)
            : this()
        {
            SetPayFreq(payFreq);
            PID = pid;
            SID = sid;
        }

        /// <summary>
        /// Code, the names, NINO and Dept go through their setters and so through SetField. EID and
        /// ProductEID are plain auto-properties, and every section stays null.
        /// </summary>
        public HREmployee(long eid, int? producteid, string code, string surname,
            string forename, string nino, string dept)
            : this()
        {
            this.EID = eid;
            this.ProductEID = producteid;
            this.Code = code;
            this.Surname = surname;
            this.Forename = forename;
            this.NINO = nino;
            this.Dept = dept;
        }

        /// <summary>
        /// Each of the three overloads below runs the seven-argument constructor first and then
        /// attaches a single section.
        /// </summary>
        public HREmployee(long eid, int? producteid, string code, string surname,
           string forename, string nino, string dept, EmployeeBasicDetails basicdetails)
            : this(eid, producteid, code, surname, forename, nino, dept)
        {
            this.BasicDetails = basicdetails;
        }

        public HREmployee(long eid, int? producteid, string code, string surname,
            string forename, string nino, string dept, HREmployeeEmploymentDetails employmentDetails)
            : this(eid, producteid, code, surname, forename, nino, dept)
        {
            this.EmploymentDetails = employmentDetails;
        }

        public HREmployee(long eid, int? producteid, string code, string surname,
            string forename, string nino, string dept, EmployeeBankDetails bankDetails)
            : this(eid, producteid, code, surname, forename, nino, dept)
        {
            this.BankDetails = bankDetails;
        }
        
        #region Public Methods

        /// <summary>
        /// Matching is exact and case-sensitive, e.g. "2" sets TwoWeekly. "m" or "Monthly" falls to
        /// default and, like null or whitespace, leaves the current frequency untouched.
        /// </summary>
        public void SetPayFreq(string payFreq)
        {
            try
            {
                if (String.IsNullOrWhiteSpace(payFreq))
                {
                    return;
                }
                else
                {
		            switch (payFreq)
		            {
		                case "W":
		                    this.PaymentFrequency = PayFrequency.Weekly;
		                    break;
		                case "M":
		                    this.PaymentFrequency = PayFrequency.Monthly;
		                    break;
		                case "2":
		                    this.PaymentFrequency = PayFrequency.TwoWeekly;
		                    break;
		                case "4":
		                    this.PaymentFrequency = PayFrequency.FourWeekly;
		                    break;
		                case "Q":
		                    this.PaymentFrequency = PayFrequency.Quarterly;
		                    break;
		                default:
		                    break;
		            }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Calls StartTrackingChanges on the employee and then on each of the five sections that is
        /// not null. Sections attached after the call are not reached by it.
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
        /// Fills each missing section with a new empty instance before calling
        /// StartTrackingObjects, so all five sections exist and each gets StartTrackingChanges.
        /// Existing sections are kept as they are. Afterwards EmploymentDetails is non-null, which
        /// lets the isNew flag be set without a check.
        /// </summary>
        public void BeginEdit(bool isNew = false)
        {
            if (BasicDetails == null)
                BasicDetails = new EmployeeBasicDetails();

            if (EmploymentDetails == null)
                EmploymentDetails = new HREmployeeEmploymentDetails();

            if (BankDetails == null)
                BankDetails = new EmployeeBankDetails();

            if (PeriodData == null)
                PeriodData = new HRTimesheetPeriodData();

            if (StatutoryDetails == null)
                StatutoryDetails = new EmployeeStatutoryDetails(); 

            StartTrackingObjects();

            // Set only after tracking has started, so the change is made on a section whose
            // StartTrackingChanges has already run.
            if (isNew)
                EmploymentDetails.IsNewEmployee = true;
        }

        /// <summary>
        /// Pushes a new employee id into the employee and into these children: the basic,
        /// employment and bank sections, each row of the six period data lists, the statutory
        /// container with its four single records, and each shared parental row. Null sections and
        /// null lists are skipped.
        /// </summary>
        public void UpdateEID(long newEID)
        {
            // Assigned first, so the loops below that read this.EID get the same value as newEID.
            EID = newEID;

            if (BasicDetails != null)
            {
                BasicDetails.EID = newEID;
            }

            if (EmploymentDetails != null)
            {
                EmploymentDetails.EID = newEID;
            }

            if (BankDetails != null)
            {
                BankDetails.EID = newEID;
            }

            if (PeriodData != null)
            {
                //Adjustments
                if (PeriodData.Adjustments != null)
                {
                    foreach (var adjustment in PeriodData.Adjustments)
                    {
                        adjustment.EID = newEID;
                    }
                }

                //Holidays
                if (PeriodData.Holidays != null)
                {
                    foreach (var holiday in PeriodData.Holidays)
                    {
                        holiday.EID = newEID;
                    }
                }

                //Hours
                if (PeriodData.Hours != null)
                {
                    foreach (var item in PeriodData.Hours)
                    {
                        item.EID = this.EID;
                    }
                }

                //Salaries
                if (PeriodData.Salaries != null)
                {
                    foreach (var item in PeriodData.Salaries)
                    {
                        item.EID = this.EID;
                    }
                }

                //Sickness
                if (PeriodData.Sickness != null)
                {
                    foreach (var item in PeriodData.Sickness)
                    {
                        item.EID = this.EID;
                    }
                }

                //Stat Payments
                if (PeriodData.StatPayments != null)
                {
                    foreach (var item in PeriodData.StatPayments)
                    {
                        item.EID = this.EID;
                    }
                }
            }

            if (StatutoryDetails != null)
            {
                // The statutory container and each of its records carry their own EID, so each one
                // is set separately.
                StatutoryDetails.EID = newEID;

                if (StatutoryDetails.MaternityDetails != null)
                {
                    StatutoryDetails.MaternityDetails.EID = newEID;
                }

                if (StatutoryDetails.PaternityDetails != null)
                {
                    StatutoryDetails.PaternityDetails.EID = newEID;
                }

                if (StatutoryDetails.AdoptionDetails != null)
                {
                    StatutoryDetails.AdoptionDetails.EID = newEID;
                }

                if (StatutoryDetails.PaternityAdoptionDetails != null)
                {
                    StatutoryDetails.PaternityAdoptionDetails.EID = newEID;
                }

                if (StatutoryDetails.SharedParentalDetails != null)
                {
                    foreach (var sharedP in StatutoryDetails.SharedParentalDetails)
                    {
                        sharedP.EID = this.EID;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Creates PeriodData and its Adjustments list on demand, so the first call on a fresh
        /// employee leaves PeriodData holding one adjustment.
        /// </summary>
        public void AddEmployeeAdjustment(HREmployeeAdjustment employeeAdjustment)
        {
            //Because of the asp.net model binding we need to ensure that the collection is not null
            if (this.PeriodData == null)
                this.PeriodData = new HRTimesheetPeriodData();

            if (this.PeriodData.Adjustments == null)
                this.PeriodData.Adjustments = new List<HREmployeeAdjustment>();

            this.PeriodData.Adjustments.Add(employeeAdjustment);
        }

        /// <summary>
        /// Uses the same on-demand creation as AddEmployeeAdjustment, for the Hours list; adding to
        /// one list never creates the other.
        /// </summary>
        public void AddEmployeeHour(HREmployeeHour employeeHour)
        {
            //Because of the asp.net model binding we need to ensure that the collection is not null
            if (this.PeriodData == null)
                this.PeriodData = new HRTimesheetPeriodData();

            if (this.PeriodData.Hours == null)
                this.PeriodData.Hours = new List<HREmployeeHour>();

            this.PeriodData.Hours.Add(employeeHour);
        }
    }
}
