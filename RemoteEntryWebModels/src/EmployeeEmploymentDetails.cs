/*
 * Holds one employee's employment and pay settings as a ChangeTrackingBase model, exposed both to
 * .NET and, through an AutoDual COM class interface, to COM clients. Each setting is a nullable
 * backing field. Its getter first passes the value to the base SetNullAccessor, and its setter
 * routes through the base SetField. Most settings also have a _VB6 member that shows null as a
 * plain sentinel: 0, -1, an empty string, DateTime.MinValue, false or None. Where such a member or
 * a Set method accepts input, dates at or below the 1900 cutoff are stored as null. Some of these
 * write paths go through SetField while others assign the backing field directly, and the
 * constructors fill fields directly except for OffPayrollWorker and IsNewEmployee.
 */
using System;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace RemoteEntryWebModels
{
    /// <summary>
    /// AutoDual builds a COM class interface from the public members, and members marked
    /// ComVisible(false) are left out of it. For those nullable values, COM clients see only the
    /// _VB6 wrappers and Set methods. The fixed Guid is the class's COM identity, so changing it
    /// gives the class a new identity.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("3ECECB4F-B10A-4AFF-8800-6ACF1844F15D")]
    public class EmployeeEmploymentDetails : ChangeTrackingBase
    {
        /// <summary>
        /// PID and PPID have private setters and are assigned only by the field-filling
        /// constructor. After the default constructor, PID is null and PPID is zero.
        /// </summary>
        public string PID { get; private set; }
        public long PPID { get; private set; }
        /// <summary>
        /// A plain auto property: its own getter calls neither SetNullAccessor nor SetField. It is
        /// hidden from COM, which reaches it through MDID_VB6 as text.
        /// </summary>
        [ComVisible(false)]
        public Int64? MDID { get; set; }

        /// <summary>
        /// This property should not be used internally, it is purely for the VB6 system
        /// </summary>
        public string MDID_VB6
        {
            get
            {
                // The value is returned as text, or as an empty string when null. For example, 42
                // is returned as "42".
                SetNullAccessor(MDID);
                if (MDID != null)
                    return MDID.ToString();
                else
                    return "";
            }
            set
            {
                // Text that doesn't parse as Int64, including an empty string, is ignored, so this
                // setter can never set MDID back to null. Parsed values go to the auto property,
                // not through SetField.
                Int64 newValue = 0;
                if (Int64.TryParse(value, out newValue))
                    this.MDID = newValue;
            }
        }
        /// <summary>
        /// A plain auto property with no SetField or SetNullAccessor involvement. It is set by the
        /// constructors or directly by callers.
        /// </summary>
        public long EID { get; set; }

        [ComVisible(false)]
        private DateTime? startDate;

        /// <summary>
        /// This is the shape every nullable setting below follows. The getter hands the current
        /// value to SetNullAccessor before returning it, and the setter passes the backing field by
        /// reference to SetField.
        /// </summary>
        public DateTime? StartDate
        {
            get
            {
                SetNullAccessor(this.startDate);
                return this.startDate;
            }
            set { SetField(ref startDate, value); }
        }
        /// <summary>
        /// Gives COM a non-nullable view: null reads as DateTime.MinValue. On write, any date at or
        /// below the 1900 cutoff is stored as null, so DateTime.MinValue written back stays null.
        /// Later dates go through StartDate and SetField. JsonIgnore leaves only StartDate in JSON
        /// output.
        /// </summary>
        [JsonIgnore]
        public DateTime StartDate_VB6 { get 
        {
            SetNullAccessor(startDate);
            return StartDate ?? DateTime.MinValue; 
        }
            set
            {
                if (value <= new DateTime(1900, 01, 01))
                    this.StartDate = null;
                else
                    this.StartDate = value;
            }
        }
        [ComVisible(false)]
        private DateTime? endDate;

        public DateTime? EndDate
        {
            get
            {
                SetNullAccessor(this.endDate);
                return this.endDate;
            }
            set { SetField(ref endDate, value); }
        }
        /// <summary>
        /// Same mapping as StartDate_VB6, applied to EndDate: null reads as DateTime.MinValue, and
        /// dates at or below the 1900 cutoff are written as null.
        /// </summary>
        [JsonIgnore]
        public DateTime EndDate_VB6
        {
            get
            {
                SetNullAccessor(endDate);
                return EndDate ?? DateTime.MinValue;
            }
            set
            {
                if (value <= new DateTime(1900, 01, 01))
                    this.EndDate = null;
                else
                    this.EndDate = value;
            }
        }
        private decimal? annualSalary;

        public decimal? AnnualSalary
        {
            get
            {
                SetNullAccessor(this.annualSalary);
                return this.annualSalary;
            }
            set { SetField(ref annualSalary, value); }
        }
        /// <summary>
        /// This property should not be used internally, it is purely for the VB6 system
        /// </summary>  
        [JsonIgnore]
        public double AnnualSalary_VB6
        {
            // Null reads as 0, so a stored zero and a missing salary look the same to COM. Any
            // exception raised during the decimal-to-double conversion is caught and returned as
            // -1 instead of reaching the caller.
            get
            {
                SetNullAccessor(this.annualSalary);
                try
                {
                    if (annualSalary == null)
                        return 0;
                    return (double)annualSalary.Value;
                }
                catch
                {
                    return -1;
                }
            }
            set
            {
                decimal newValue = 0;
                // The double is formatted to text and parsed back, and written through
                // AnnualSalary, so SetField records it. Values outside decimal's range,
                // infinity or NaN fail to parse and leave the stored value unchanged rather than
                // throwing.
                if (decimal.TryParse(value.ToString(), out newValue))
                    this.AnnualSalary = newValue;
            }
        }
        private decimal? periodSalary;

        public decimal? PeriodSalary
        {
            get
            {
                SetNullAccessor(this.periodSalary);
                return this.periodSalary;
            }
            set { SetField(ref periodSalary, value); }
        }
        /// <summary>
        /// This property should not be used internally, it is purely for the VB6 system
        /// </summary>  
        [JsonIgnore]
        public double PeriodSalary_VB6
        {
            // Same read mapping as AnnualSalary_VB6: null gives 0, and an exception during
            // conversion gives -1.
            get
            {
                SetNullAccessor(this.periodSalary);
                try
                {
                    if (periodSalary == null)
                        return 0;
                    return (double)periodSalary.Value;
                }
                catch
                {
                    return -1;
                }
            }
            set
            {
                // Parses the same way as AnnualSalary_VB6, but assigns the backing field directly,
                // so SetField is not called for this write. For example, 1250.75 becomes the text
                // "1250.75" and is stored as 1250.75m. Text that fails to parse leaves the old
                // value in place.
                decimal newValue = 0;
                if (decimal.TryParse(value.ToString(), out newValue))
                    this.periodSalary = newValue;
            }
        }
        private string passportNo;

        public string PassportNo
        {
            get
            {
                SetNullAccessor(this.passportNo);
                return this.passportNo;
            }
            set { SetField(ref passportNo, value); }
        }
        private string notes;

        public string Notes
        {
            get
            {
                SetNullAccessor(this.notes);
                return this.notes;
            }
            set { SetField(ref notes, value); }
        }
        [ComVisible(false)]
        private bool? taxBasis;

        public bool? TaxBasis
        {
            get
            {
                SetNullAccessor(this.taxBasis);
                return this.taxBasis;
            }
            set { SetField(ref taxBasis, value); }
        }
        /// <summary>
        /// Read-only for COM: null reads as false. Writes from COM use SetTaxBasis_VB6, and callers
        /// can tell null from false through TaxBasisIsBlank.
        /// </summary>
        [JsonIgnore]
        public bool TaxBasis_VB6
        {
            get
            {
                SetNullAccessor(this.taxBasis);
                return TaxBasis ?? false;
            }
        }
        /// <summary>
        /// Assigns the backing field directly, so unlike the TaxBasis setter, SetField is not
        /// called.
        /// </summary>
        public void SetTaxBasis_VB6(bool value)
        {
            this.taxBasis = value;
        }
        /// <summary>
        /// True only while taxBasis is null. It reads the field without calling SetNullAccessor.
        /// </summary>
        public bool TaxBasisIsBlank { get { return !this.taxBasis.HasValue; } }
        private decimal? stdHourlyRate;

        public decimal? StdHourlyRate
        {
            get
            {
                SetNullAccessor(this.stdHourlyRate);
                return this.stdHourlyRate;
            }
            set { SetField(ref stdHourlyRate, value); }
        }
        /// <summary>
        /// This property should not be used internally, it is purely for the VB6 system
        /// </summary>  
        [JsonIgnore]
        public double StdHourlyRate_VB6
        {
            // Same read mapping as AnnualSalary_VB6: null gives 0, and an exception during
            // conversion gives -1.
            get
            {
                SetNullAccessor(this.stdHourlyRate);
                try
                {
                    if (stdHourlyRate == null)
                        return 0;
                    return (double)stdHourlyRate.Value;
                }
                catch
                {
                    return -1;
                }
            }
            set
            {
                decimal newValue = 0;
                // Same round trip as AnnualSalary_VB6: a value that will not parse is ignored, and
                // the value is assigned through StdHourlyRate, so SetField records it.
                if (decimal.TryParse(value.ToString(), out newValue))
                    this.StdHourlyRate = newValue;
            }
        }
        private string taxCode;

        public string TaxCode
        {
            get
            {
                SetNullAccessor(this.taxCode);
                return this.taxCode;
            }
            set { SetField(ref taxCode, value); }
        }
        private string niRate;

        public string NIRate
        {
            get
            {
                SetNullAccessor(this.niRate);
                return this.niRate;
            }
            set { SetField(ref niRate, value); }
        }
        private decimal? normalHoursWorked;

        public decimal? NormalHoursWorked
        {
            get
            {
                SetNullAccessor(this.normalHoursWorked);
                return this.normalHoursWorked;
            }
            set { SetField(ref normalHoursWorked, value); }
        }
        /// <summary>
        /// This property should not be used internally, it is purely for the VB6 system
        /// </summary>  
        [JsonIgnore]
        public double NormalHoursWorked_VB6
        {
            // Null reads as 0, and an exception during conversion is returned as -1.
            get
            {
                SetNullAccessor(this.normalHoursWorked);
                try
                {
                    if (normalHoursWorked == null)
                        return 0;
                    return (double)normalHoursWorked.Value;
                }
                catch
                {
                    return -1;
                }
            }
            set
            {
                // Like PeriodSalary_VB6, this writes the backing field directly after parsing, so
                // SetField is not called. Unparseable text leaves the value unchanged.
                decimal newValue = 0;
                if (decimal.TryParse(value.ToString(), out newValue))
                    this.normalHoursWorked = newValue;
            }
        }
        private decimal? holidayEntitlement;
        public decimal? HolidayEntitlement
        {
            get
            {
                SetNullAccessor(this.holidayEntitlement);
                return this.holidayEntitlement;
            }
            set { SetField(ref holidayEntitlement, value); }
        }
        /// <summary>
        /// This property should not be used internally, it is purely for the VB6 system
        /// </summary>  
        [JsonIgnore]
        public double HolidayEntitlement_VB6
        {
            // Null reads as 0, and an exception during conversion is returned as -1.
            get
            {
                SetNullAccessor(this.holidayEntitlement);
                try
                {
                    if (holidayEntitlement == null)
                        return 0;
                    return (double)holidayEntitlement.Value;
                }
                catch
                {
                    return -1;
                }
            }
            set
            {
                // Parses like the other decimal _VB6 setters but stores into the backing field
                // directly, bypassing SetField.
                decimal newValue = 0;
                if (decimal.TryParse(value.ToString(), out newValue))
                    this.holidayEntitlement = newValue;
            }
        }
        private int? studentLoanPlanType;

        public int? StudentLoanPlanType
        {
            get
            {
                SetNullAccessor(studentLoanPlanType);
                return this.studentLoanPlanType;
            }
            set { SetField(ref studentLoanPlanType, value); }
        }
        /// <summary>
        /// This property should not be used internally, it is purely for the VB6 system
        /// </summary>  
        public int StudentLoanPlanType_VB6
        {
            // Null reads as -1. The property is read-only, so COM changes it through
            // SetStudentLoanPlanType or SetStudentLoanPlanTypeToNull, both of which assign through
            // the property and so reach SetField. It has no JsonIgnore, so Newtonsoft.Json
            // serializes it alongside StudentLoanPlanType.
            get
            {
                SetNullAccessor(studentLoanPlanType);
                return this.studentLoanPlanType ?? -1;
            }
        }
        public void SetStudentLoanPlanType(int planType)
        {
            this.StudentLoanPlanType = planType;
        }
        public void SetStudentLoanPlanTypeToNull()
        {
            this.StudentLoanPlanType = null;
        }
        private DateTime? studentLoanStartDate;

        public DateTime? StudentLoanStartDate
        {
            get
            {
                SetNullAccessor(studentLoanStartDate);
                return studentLoanStartDate; 
            }
            set { SetField(ref studentLoanStartDate, value); }
        }

        [JsonIgnore]
        public DateTime StudentLoanStartDate_VB6
        {
            // This passes the StudentLoanStartDate property rather than the field, so the
            // property's own getter calls SetNullAccessor on the same value first. SetNullAccessor
            // therefore runs twice per read.
            get
            {
                SetNullAccessor(StudentLoanStartDate);
                return this.studentLoanStartDate ?? DateTime.MinValue;
            }
            set
            {
                if (value <= new DateTime(1900, 01, 01))
                    this.StudentLoanStartDate = null;
                else
                    this.StudentLoanStartDate = value;
            }
        }
        /// <summary>
        /// A method form of the StudentLoanStartDate_VB6 setter with the same 1900 cutoff. For
        /// example, passing DateTime.MinValue clears the date to null, while a later date is stored
        /// through the property.
        /// </summary>
        public void SetStudentLoanStartDate(DateTime studentLoanStartDate)
        {
            if (studentLoanStartDate <= new DateTime(1900, 01, 01))
                this.StudentLoanStartDate = null;
            else
                this.StudentLoanStartDate = studentLoanStartDate;
        }
        private string starterDeclaration;

        public string StarterDeclaration
        {
            get
            {
                SetNullAccessor(this.starterDeclaration);
                return this.starterDeclaration;
            }
            set { SetField(ref starterDeclaration, value); }
        }
        /// <summary>
        /// Assigns through the StarterDeclaration property, so the write passes through SetField.
        /// </summary>
        public void SetStarterDeclaration(string starterDeclaration)
        {
            this.StarterDeclaration = starterDeclaration;
        }
        private decimal? previousGross;

        public decimal? PreviousGross
        {
            get
            {
                SetNullAccessor(this.previousGross);
                return this.previousGross;
            }
            set { SetField(ref previousGross, value); }
        }
        /// <summary>
        /// This property should not be used internally, it is purely for the VB6 system
        /// </summary>  
        public double PreviousGross_VB6
        {
            // Read-only, mapping null to 0 and a conversion exception to -1. It has no JsonIgnore,
            // so it is serialized next to PreviousGross.
            get
            {
                SetNullAccessor(this.previousGross);
                try
                {
                    if (previousGross == null)
                        return 0;
                    return (double)previousGross.Value;
                }
                catch
                {
                    return -1;
                }
            }
        }
        /// <summary>
        /// The explicit double-to-decimal cast throws OverflowException for NaN, infinity or
        /// magnitudes beyond decimal's range, rather than ignoring them as the TryParse setters do.
        /// This method cannot set the value to null.
        /// </summary>
        public void SetPreviousGross(double previousGross)
        {
            this.PreviousGross = (decimal)previousGross;
        }
        private decimal? previousTax;

        public decimal? PreviousTax
        {
            get
            {
                SetNullAccessor(this.previousTax);
                return this.previousTax;
            }
            set { SetField(ref previousTax, value); }
        }
        /// <summary>
        /// This property should not be used internally, it is purely for the VB6 system
        /// </summary>  
        public double PreviousTax_VB6
        {
            // Same read mapping as PreviousGross_VB6: null gives 0, and a conversion exception
            // gives -1.
            get
            {
                SetNullAccessor(this.previousTax);
                try
                {
                    if (previousTax == null)
                        return 0;
                    return (double)previousTax.Value;
                }
                catch
                {
                    return -1;
                }
                
            }
        }
        /// <summary>
        /// Same cast behaviour as SetPreviousGross: out-of-range or non-finite input throws instead
        /// of being ignored.
        /// </summary>
        public void SetPreviousTax(double previousTax)
        {
            this.PreviousTax = (decimal)previousTax;
        }
        private bool? leaverPayAgain;

        [ComVisible(false)]
        public bool? LeaverPayAgain
        {
            get
            {
                SetNullAccessor(this.leaverPayAgain);
                return this.leaverPayAgain;
            }
            set { SetField(ref leaverPayAgain, value); }
        }
        /// <summary>
        /// Read-only, with null shown as false. The class gives COM callers no method to change
        /// this value; it is set by a constructor or the .NET property.
        /// </summary>
        public bool LeaverPayAgain_VB6
        {
            get
            {
                SetNullAccessor(this.leaverPayAgain);
                return this.LeaverPayAgain ?? false;
            }
        }
        private decimal? holidayRemaining;
        [ComVisible(false)]
        public decimal? HolidayRemaining
        {
            get
            {
                SetNullAccessor(this.holidayRemaining);
                return this.holidayRemaining;
            }
            set { SetField(ref holidayRemaining, value); }
        }
        /// <summary>
        /// This property should not be used internally, it is purely for the VB6 system
        /// </summary>  
        public double HolidayRemaining_VB6
        {
            // Read-only: null gives 0, and a conversion exception gives -1. The value comes from
            // the longer constructor or the .NET HolidayRemaining property.
            get
            {
                SetNullAccessor(this.holidayRemaining);
                try
                {
                    if (holidayRemaining == null)
                        return 0;
                    return (double)holidayRemaining.Value;
                }
                catch
                {
                    return -1;
                }
            }
        }
        private HolidayType? holidayType;
        
        [ComVisible(false)]
        public HolidayType? HolidayType
        {
            get
            {
                SetNullAccessor(this.holidayType);
                return this.holidayType;
            }
            set { SetField(ref holidayType, value); }
        }
        public HolidayType HolidayType_VB6
        {
            // Null reads as None. The catch also returns None, so COM callers always receive a
            // HolidayType value.
            get
            {
                SetNullAccessor(this.holidayType);
                try
                {
                    if (holidayType == null)
                        return RemoteEntryWebModels.HolidayType.None;
                    return holidayType.Value;
                }
                catch
                {
                    return RemoteEntryWebModels.HolidayType.None;
                }
                
            }
        }
        private decimal? holidayRate;

        [ComVisible(false)]
        public decimal? HolidayRate
        {
            get
            {
                SetNullAccessor(this.holidayRate);
                return this.holidayRate;
            }
            set { SetField(ref holidayRate, value); }
        }
        /// <summary>
        /// This property should not be used internally, it is purely for the VB6 system
        /// </summary>  
        public double HolidayRate_VB6
        {
            // Read-only view of HolidayRate: null gives 0, and a conversion exception gives -1.
            get
            {
                SetNullAccessor(this.holidayRate);
                try
                {
                    if (holidayRate == null)
                        return 0;
                    return (double)holidayRate.Value;
                }
                catch
                {
                    return -1;
                }
                
            }
           
        }
        /// <summary>
        /// Filled from the constructor argument holidayOneDayIs, or through the property, which is
        /// hidden from COM.
        /// </summary>
        private decimal? oneDiaryDayRepresents;

        [ComVisible(false)]
        public decimal? OneDiaryDayRepresents
        {
            get
            {
                SetNullAccessor(this.oneDiaryDayRepresents);
                return this.oneDiaryDayRepresents;
            }
            set { SetField(ref oneDiaryDayRepresents, value); }
        }
        /// <summary>
        /// This property should not be used internally, it is purely for the VB6 system
        /// </summary>  
        public double OneDiaryDayRepresents_VB6
        {
            // Read-only: null gives 0, and a conversion exception gives -1.
            get
            {
                SetNullAccessor(this.oneDiaryDayRepresents);
                try
                {
                    if (oneDiaryDayRepresents == null)
                        return 0;
                    return (double)oneDiaryDayRepresents.Value;
                }
                catch
                {
                    return -1;
                }
                
            }
            
        }
        private bool? isDirector;

        [ComVisible(false)]
        public bool? IsDirector
        {
            get
            {
                SetNullAccessor(this.isDirector);
                return this.isDirector;
            }
            set { SetField(ref isDirector, value); }
        }
        [JsonIgnore]
        public bool IsDirector_VB6
        {
            // Null reads as false. A stored false also changes what DirectorNICalcMethod reports.
            get
            {
                SetNullAccessor(this.isDirector);
                return this.isDirector ?? false;
            }
        }
        /// <summary>
        /// Assigns the backing field directly, bypassing SetField. It can switch the
        /// DirectorNICalcMethod getter into returning None.
        /// </summary>
        public void SetIsDirector_VB6(bool value)
        {
            this.isDirector = value;
        }
        private DateTime? directorStartDate;

        [ComVisible(false)]
        public DateTime? DirectorStartDate
        {
            get
            {
                SetNullAccessor(this.directorStartDate);
                return this.directorStartDate;
            }
            set { SetField(ref directorStartDate, value); }
        }
 
        [JsonIgnore]
        public DateTime DirectorStartDate_VB6
        {
            get
            {
                SetNullAccessor(this.directorStartDate);
                return this.directorStartDate ?? DateTime.MinValue;
            }
            // At or below the 1900 cutoff the date is stored as null, so DateTime.MinValue read
            // from the getter and written back stays null.
            set
            {
                if (value <= new DateTime(1900, 01, 01))
                    this.DirectorStartDate = null;
                else
                    this.DirectorStartDate = value;
            }
        }

        /// <summary>
        /// Assigns through the property without the 1900 cutoff. For example, DateTime.MinValue is
        /// stored as that date, not as null, unlike the DirectorStartDate_VB6 setter.
        /// </summary>
        public void SetDirectorStartDate(DateTime dateTime)
        {
            this.DirectorStartDate = dateTime;
        }

        private DirectorNICalcMethod? directorNICalcMethod;

        [ComVisible(false)]
        public DirectorNICalcMethod? DirectorNICalcMethod
        {
            // When isDirector is explicitly false, None is returned whatever method is stored.
            // When isDirector is null or true, the stored value is returned, which may be null.
            // The stored field is never changed by this check.
            get
            {
                SetNullAccessor(this.directorNICalcMethod);
                if (this.isDirector != null && this.isDirector == false)
                {
                    return RemoteEntryWebModels.DirectorNICalcMethod.None;
                }
                return this.directorNICalcMethod;
            }

            set { SetField(ref directorNICalcMethod, value); }
        }

        public DirectorNICalcMethod DirectorNICalcMethod_VB6
        {
            // Reads the field directly and does not apply the isDirector rule, so null becomes
            // None. With isDirector false and a method stored, this returns the stored method
            // while DirectorNICalcMethod returns None.
            get
            {
                SetNullAccessor(this.directorNICalcMethod);
                return this.directorNICalcMethod ?? RemoteEntryWebModels.DirectorNICalcMethod.None;
            }

            
        }
        /// <summary>
        /// Writes the backing field directly, so SetField is not called.
        /// </summary>
        public void SetDirectorNICalcMethod(DirectorNICalcMethod nICalcMethod)
        {
            this.directorNICalcMethod = nICalcMethod;
        }

        private EmploymentStatus? employmentStatus;

        [ComVisible(false)]
        public EmploymentStatus? EmploymentStatus
        {
            get
            {
                SetNullAccessor(this.employmentStatus);
                return this.employmentStatus;
            }

            set { SetField(ref employmentStatus, value); }
        }

        public EmploymentStatus EmploymentStatus_VB6
        {
            // Null reads as None.
            get
            {
                SetNullAccessor(this.employmentStatus);
                return this.employmentStatus ?? RemoteEntryWebModels.EmploymentStatus.None;
            }
        }
        private bool? _isNewEmployee;

        [ComVisible(false)]
        public bool? IsNewEmployee
        {
            get
            {
                SetNullAccessor(this._isNewEmployee);
                return this._isNewEmployee;
            }
            set { SetField(ref _isNewEmployee, value); }
        }
        public bool IsNewEmployee_VB6
        {
            // Read-only, and null reads as false. It has no JsonIgnore, so it is serialized next
            // to IsNewEmployee.
            get
            {
                SetNullAccessor(this._isNewEmployee);
                return this._isNewEmployee ?? false;
            }
        }
        private bool? _offPayrollWorker;

        [ComVisible(false)]
        public bool? OffPayrollWorker
        {
            get
            {
                SetNullAccessor(this._offPayrollWorker);
                return this._offPayrollWorker;
            }
            set { SetField(ref _offPayrollWorker, value); }
        }
        [JsonIgnore]
        public bool OffPayrollWorker_VB6
        {
            // Reads through the OffPayrollWorker property, so SetNullAccessor runs once inside
            // that getter and once here. Null is shown as false.
            get
            {
                SetNullAccessor(this.OffPayrollWorker);
                return this.OffPayrollWorker ?? false;
            }
        }
        /// <summary>
        /// Assigns through the property, so unlike the other bool Set methods here this write
        /// reaches SetField.
        /// </summary>
        public void SetOffPayrollWorker_VB6(bool value)
        {
            this.OffPayrollWorker = value;
        }
        private bool? _studentLoanPlanType1;

        [ComVisible(false)]
        public bool? StudentLoanPlanType1
        {
            get
            {
                SetNullAccessor(this._studentLoanPlanType1);
                return this._studentLoanPlanType1;
            }
            set { SetField(ref _studentLoanPlanType1, value); }
        }
        public bool StudentLoanPlanType1_VB6
        {
            // Null reads as false. The three plan flags are independent of the integer
            // StudentLoanPlanType, and nothing in this class keeps them in step.
            get
            {
                SetNullAccessor(this._studentLoanPlanType1);
                return this._studentLoanPlanType1 ?? false;
            }
        }
        /// <summary>
        /// Writes the backing field directly, bypassing SetField.
        /// </summary>
        public void SetStudentLoanPlanType1VB6(bool value)
        {
            this._studentLoanPlanType1 = value;
        }
        private bool? _studentLoanPlanType2;

        [ComVisible(false)]
        public bool? StudentLoanPlanType2
        {
            get
            {
                SetNullAccessor(this._studentLoanPlanType2);
                return this._studentLoanPlanType2;
            }
            set { SetField(ref _studentLoanPlanType2, value); }
        }
        public bool StudentLoanPlanType2_VB6
        {
            get
            {
                SetNullAccessor(this._studentLoanPlanType2);
                return this._studentLoanPlanType2 ?? false;
            }
        }
        /// <summary>
        /// Writes the backing field directly, bypassing SetField.
        /// </summary>
        public void SetStudentLoanPlanType2VB6(bool value)
        {
            this._studentLoanPlanType2 = value;
        }
        private bool? _studentLoanPlanType4;

        [ComVisible(false)]
        public bool? StudentLoanPlanType4
        {
            get
            {
                SetNullAccessor(this._studentLoanPlanType4);
                return this._studentLoanPlanType4;
            }
            set { SetField(ref _studentLoanPlanType4, value); }
        }
        public bool StudentLoanPlanType4_VB6
        {
            get
            {
                SetNullAccessor(this._studentLoanPlanType4);
                return this._studentLoanPlanType4 ?? false;
            }
        }
        /// <summary>
        /// Writes the backing field directly, bypassing SetField.
        /// </summary>
        public void SetStudentLoanPlanType4VB6(bool value)
        {
            this._studentLoanPlanType4 = value;
        }
        /// <summary>
        /// Sets all three flags in one call, each written straight to its field with no SetField.
        /// Plans 1, 2 and 4 are the only flags the class holds.
        /// </summary>
        public void SetStudentLoanPlanTypesVB6(bool valuePlan1, bool valuePlan2, bool valuePlan4)
        {
            this._studentLoanPlanType1 = valuePlan1;
            this._studentLoanPlanType2 = valuePlan2;
            this._studentLoanPlanType4 = valuePlan4;
        }

        /// <summary>
        /// Leaves every setting null, PID null, and PPID and EID zero.
        /// </summary>
        public EmployeeEmploymentDetails() : base() { }

        /// <summary>
        /// Chains to the field-filling constructor first, wrapping the non-nullable
        /// isOffPayrollWorker as a Nullable&lt;bool&gt;. It then sets the four holiday fields
        /// directly, with holidayOneDayIs stored as oneDiaryDayRepresents.
        /// </summary>
        public EmployeeEmploymentDetails(string pid, long ppid, long mdid, long eid, DateTime? startDate, DateTime? endDate, decimal? annualSalary, decimal? periodSalary, 
            string taxCode, bool? taxBasis, string niRate,
            decimal? normalHoursWorked, decimal? holidayEntitlement, int? studentLoanPlanType, 
            string starterDeclaration, decimal? previousGross, decimal? previousTax, bool? leaverPayAgain,
            decimal? stdHourlyRate, bool? isDirector, DateTime? directorStartDate, int? directorNICalcMethod, int? employmentStatus,
            bool? isNewEmployee, decimal? holidayRemaining, HolidayType? holidayType, decimal? holidayRate,
            decimal? holidayOneDayIs, bool isOffPayrollWorker)
            : this(pid, ppid,mdid,eid, startDate, endDate, annualSalary, periodSalary,
            taxCode, taxBasis, niRate, normalHoursWorked, holidayEntitlement, studentLoanPlanType, starterDeclaration, previousGross, previousTax, leaverPayAgain,
            stdHourlyRate, isDirector, directorStartDate, directorNICalcMethod, employmentStatus, isNewEmployee, new Nullable<bool>(isOffPayrollWorker))
        {
            this.holidayRemaining = holidayRemaining;
            this.holidayType = holidayType;
            this.holidayRate = holidayRate;
            this.oneDiaryDayRepresents = holidayOneDayIs;
        }

        public EmployeeEmploymentDetails(string pid, long ppid, long mdid, long eid, DateTime? startDate, DateTime? endDate, decimal? annualSalary, decimal? periodSalary,
            string taxCode, bool? taxBasis, string niRate,
            decimal? normalHoursWorked, decimal? holidayEntitlement, int? studentLoanPlanType,
            string starterDeclaration, decimal? previousGross, decimal? previousTax, bool? leaverPayAgain,
            decimal? stdHourlyRate, bool? isDirector, DateTime? directorStartDate, int? directorNICalcMethod, int? employmentStatus,
            bool? isNewEmployee, bool? isOffPayrollWorker)
        {
            // Most values are written to backing fields, so SetField is not called for them. Only
            // OffPayrollWorker and IsNewEmployee are assigned through their properties.
            this.PID = pid;
            this.PPID = ppid;
            // mdid is a non-nullable long, so MDID always holds a value after this constructor.
            this.MDID = mdid;
            this.EID = eid;
            this.startDate = startDate;
            this.endDate = endDate;
            this.annualSalary = annualSalary;
            this.periodSalary = periodSalary;
            this.taxCode = taxCode;
            this.taxBasis = taxBasis;
            this.niRate = niRate;
            this.normalHoursWorked = normalHoursWorked;
            this.holidayEntitlement = holidayEntitlement;
            this.studentLoanPlanType = studentLoanPlanType;
            this.starterDeclaration = starterDeclaration;
            this.previousGross = previousGross;
            this.previousTax = previousTax;
            this.leaverPayAgain = leaverPayAgain;
            this.stdHourlyRate = stdHourlyRate;
            this.isDirector = isDirector;
            this.directorStartDate = directorStartDate;
            this.OffPayrollWorker = isOffPayrollWorker;
            // The integer-to-enum casts do not check that the number names a defined member, so
            // any integer is stored as given. A null argument leaves the field null, which the
            // _VB6 getters then show as None.
            if (directorNICalcMethod.HasValue)
                this.directorNICalcMethod = (DirectorNICalcMethod)directorNICalcMethod.Value;
            if (employmentStatus.HasValue)
                this.employmentStatus = (EmploymentStatus)employmentStatus.Value;
            this.IsNewEmployee = isNewEmployee;
        }
 
    }
}
