/*
 * Holds one employee's employment and payroll details as nullable properties: each tracked setter
 * passes the new value and its property name to the inherited SetField, and each tracked getter
 * hands the backing value to SetNullAccessor before returning it. VB6 COM clients cannot use
 * nullable types, so every nullable property is paired with a _VB6 property that exchanges a plain
 * value. On read, null becomes 0, false, an empty string, DateTime.MinValue, -1 or a None enum
 * member. The date setters turn anything on or before 1 January 1900 back into null. Many nullable
 * members are hidden from COM with ComVisible(false). Some _VB6 members carry [JsonIgnore], so
 * JSON keeps only the nullable form; the others are serialised beside it.
 */
namespace RemoteEntryWebModels {
    using System;
    using Newtonsoft.Json;
    using System.Runtime.InteropServices;

    /// <summary>
    /// AutoDual exposes each COM-visible public member through a generated dual interface, which is
    /// how VB6 code reaches the _VB6 members and the Set...VB6 methods. The fixed Guid keeps the
    /// COM class identity the same from build to build.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("A76F8118-7E77-4421-876A-49089F91FBF2")]
    public class HREmployeeEmploymentDetails : ChangeTrackingBase
    {
       /// <summary>
       /// PID and PPID can be read by any caller but are assigned only from inside this class.
       /// </summary>
       public string PID { get; private set; }
       public long PPID { get; private set; }

       /// <summary>
       /// MDID is an auto-property, so its writes do not go through SetField. COM callers do not
       /// see it and reach it only through MDID_VB6.
       /// </summary>
       [ComVisible(false)]
       public long? MDID { get; set; }
        //VB6 for legacy site can't handle nullable
       public string MDID_VB6
       {
            get
            {
                SetNullAccessor(MDID);
                // Null becomes an empty string, so a VB6 caller tests for "" rather than Nothing;
                // a stored 42 comes back as "42".
                return MDID != null ? MDID.ToString() : "";
            }
            set
            {
                long l = 0;
                // Only a string that long.TryParse accepts changes MDID: "15" stores 15, while "",
                // null or "abc" leave the current value in place, so this setter never resets MDID
                // to null.
                if (long.TryParse(value, out l))
                {
                    MDID = l;
                }
            }
        }

       /// <summary>
       /// EID is a plain long with no COM restriction, so VB6 callers read and write it directly.
       /// </summary>
       public long EID { get; set; }

       [ComVisible(false)]
       private DateTime? startDate;
       /// <summary>
       /// The getter hands the raw field to SetNullAccessor before returning it, and the setter
       /// gives SetField the name "StartDate"; the tracked properties below repeat this pattern
       /// with their own fields.
       /// </summary>
       public DateTime? StartDate 
       { 
           get
           {
               SetNullAccessor(this.startDate);
               return this.startDate;
           }
           set
           {
               SetField(ref this.startDate, value, "StartDate");
           }
       }

       //VB6 for legacy site can't handle nullable
      [JsonIgnore]
      public DateTime StartDate_VB6
      {
         get 
         {
            SetNullAccessor(this.startDate);
            // A null start date reads as DateTime.MinValue because the VB6-facing type cannot be
            // empty.
            return StartDate ?? DateTime.MinValue; 
         }
         set
         {
            // Any date on or before 1 January 1900 counts as no date and is stored as null, so the
            // DateTime.MinValue handed out for null round-trips back to null. A later date is
            // stored through the StartDate setter and so reaches SetField.
            if (value <= new DateTime(1900, 1, 1))
            {
               StartDate = null;
            }
            else
            {
               StartDate = value;
            }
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
           set
           {
               SetField(ref this.endDate, value, "EndDate");
           }
       }

       //VB6 for legacy site can't handle nullable
      [JsonIgnore]
      public DateTime EndDate_VB6
      {
         get
         {
            SetNullAccessor(this.endDate);
            return this.EndDate ?? DateTime.MinValue;
         }
         set
         {
            // Same cut-off as StartDate_VB6: 1 January 1900 itself clears EndDate, while 2 January
            // 1900 is stored through the EndDate setter.
            if (value <= new DateTime(1900, 1, 1))
            {
               EndDate = null;
            }
            else
            {
               EndDate = value;
            }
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
           set
           {
               SetField(ref this.annualSalary, value, "AnnualSalary");
           }
       }

       //VB6 for legacy site can't handle nullable
      [JsonIgnore]
      public double AnnualSalary_VB6
      {
         get 
         {
            SetNullAccessor(this.annualSalary);
            try
            {
               // Null reads as 0; any exception from the decimal-to-double conversion is returned
               // as -1 instead of reaching the COM caller.
               return this.annualSalary.HasValue ? (double)this.annualSalary.Value : 0;
            }
            catch
            {
               return -1;
            }
         }
         set 
         {
            var converted = (decimal)0;
            // The double goes through ToString and Decimal.TryParse, both of which use the current
            // culture. 25000.5 becomes 25000.5m. A value that ToString writes in exponent form,
            // such as 1E-05, or NaN is rejected by TryParse's default number style, and
            // AnnualSalary keeps its old value.
            if (Decimal.TryParse(value.ToString(), out converted))
            {
               // This writes through the AnnualSalary setter, so the change is recorded through
               // SetField.
               this.AnnualSalary = converted;
            }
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
           set
           {
               SetField(ref this.periodSalary, value, "PeriodSalary");
           }
       }

       //VB6 for legacy site can't handle nullable
      [JsonIgnore]
      public double PeriodSalary_VB6
      {
         get 
         {
            SetNullAccessor(this.periodSalary);
            try
            {
               // Read rule shared by the decimal _VB6 properties in this class: null reads as 0
               // and an exception in the conversion gives -1.
               return this.periodSalary.HasValue ? (double)this.periodSalary.Value : 0;
            }
            catch
            {
               return -1;
            }
         }
         set
         {
            var converted = (decimal)0;
            // The parse works as in AnnualSalary_VB6, so a double printed in exponent form leaves
            // the period salary as it was.
            if (Decimal.TryParse(value.ToString(), out converted))
            {
               this.periodSalary = converted;
            }
         }
      }

       private string passportNo;
       /// <summary>
       /// Strings need no _VB6 twin because a string reference can already be null; reads and
       /// writes still go through SetNullAccessor and SetField.
       /// </summary>
       public string PassportNo 
       { 
           get
           {
               SetNullAccessor(this.passportNo);
               return this.passportNo;
           }
           set
           {
               SetField(ref this.passportNo, value, "PassportNo");
           }
       }

       private string notes;
       public string Notes 
       { 
           get
           {
               SetNullAccessor(this.notes);
               return this.notes;
           }
           set
           {
               SetField(ref this.notes, value, "Notes");
           }
       }

       [ComVisible(false)]
       private bool? taxBasis;

       /// <summary>
       /// TaxBasis itself stays visible to COM, next to the non-nullable TaxBasis_VB6 below.
       /// </summary>
       public bool? TaxBasis 
       { 
           get
           {
               SetNullAccessor(this.taxBasis);
               return this.taxBasis;
           }
           set
           {
               SetField(ref this.taxBasis, value, "TaxBasis");
           }
       }

       //VB6 for legacy site can't handle nullable
      [JsonIgnore]
      public bool TaxBasis_VB6
      {
         get
         {
            SetNullAccessor(this.taxBasis);
            // Null reads as false, so a VB6 caller cannot tell an unset basis from a stored false.
            return this.TaxBasis ?? false;
         }
      }

      /// <summary>
      /// TaxBasis_VB6 has no setter, so VB6 code sets the flag through this method; afterwards the
      /// flag holds a plain true or false, not null.
      /// </summary>
      public void SetTaxBasis_VB6(bool value)
      {
         taxBasis = value;
      }

       private decimal? stdHourlyRate;
       public decimal? StdHourlyRate
       {
           get
           {
               SetNullAccessor(this.stdHourlyRate);
               return this.stdHourlyRate;
           }
           set
           {
               SetField(ref this.stdHourlyRate, value, "StdHourlyRate");
           }
       }

       //VB6 for legacy site can't handle nullable
      [JsonIgnore]
      public double StdHourlyRate_VB6
      {
         get 
         {
            SetNullAccessor(this.stdHourlyRate);
            try
            {
               return this.stdHourlyRate.HasValue ? (double)this.stdHourlyRate.Value : 0;
            }
            catch
            {
               return -1;
            }
         }
         set 
         {
            var converted = (decimal)0;
            // StdHourlyRate_VB6 follows the same culture-dependent double-to-decimal parse as
            // AnnualSalary_VB6.
            if (Decimal.TryParse(value.ToString(), out converted))
            {
               // Writes through StdHourlyRate, so the change is recorded through SetField.
               this.StdHourlyRate = converted;
            }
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
           set
           {
               SetField(ref this.taxCode, value, "TaxCode");
           }
       }

       private string niRate;
       public string NIRate
       {
           get
           {
               SetNullAccessor(this.niRate);
               return this.niRate;
           }
           set
           {
               SetField(ref this.niRate, value, "NIRate");
           }
       }

       private decimal? normalHoursWorked;
       public decimal? NormalHoursWorked 
       { 
           get
           {
               SetNullAccessor(this.normalHoursWorked);
               return this.normalHoursWorked;
           }
           set
           {
               SetField(ref this.normalHoursWorked, value, "NormalHoursWorked");
           }
       }

       //VB6 for legacy site can't handle nullable
      [JsonIgnore]
      public double NormalHoursWorked_VB6
      {
         get 
         {
            SetNullAccessor(this.normalHoursWorked);
            try
            {
               return this.normalHoursWorked.HasValue ? (double)this.normalHoursWorked.Value : 0;
            }
            catch
            {
               return -1;
            }
         }
         set 
         {
            var converted = (decimal)0;
            // Same string round trip as AnnualSalary_VB6: 37.5 becomes 37.5m, and a string that
            // TryParse rejects leaves the hours unchanged.
            if (Decimal.TryParse(value.ToString(), out converted))
            {
               this.normalHoursWorked = converted;
            }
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
           set
           {
               SetField(ref this.holidayEntitlement, value, "HolidayEntitlement");
           }
       }

       //VB6 for legacy site can't handle nullable
      [JsonIgnore]
      public double HolidayEntitlement_VB6
      {
         get
         {
            SetNullAccessor(this.holidayEntitlement);
            try
            {
               return this.holidayEntitlement.HasValue ? (double)this.holidayEntitlement.Value : 0;
            }
            catch
            {
               return -1;
            }
         }
         set
         {
            // 25.5 parses to 25.5m. Infinity and NaN print as text that Decimal.TryParse rejects,
            // so the entitlement is left as it was.
            var converted = (decimal)0;
            if (Decimal.TryParse(value.ToString(), out converted))
            {
               this.holidayEntitlement = converted;
            }
         }
      }

       private int? studentLoanPlanType;
       public int? StudentLoanPlanType 
       { 
           get
           {
               SetNullAccessor(this.studentLoanPlanType);
               return this.studentLoanPlanType;
           }
           set
           {
               SetField(ref this.studentLoanPlanType, value, "StudentLoanPlanType");
           }
       }

       //VB6 for legacy site can't handle nullable
      public int StudentLoanPlanType_VB6
      {
         // This property has no setter and no [JsonIgnore], so Json.NET writes it into serialised
         // output next to StudentLoanPlanType.
         get 
         {
            SetNullAccessor(this.studentLoanPlanType);
            // Null maps to -1 rather than 0, so a VB6 caller can tell an unset plan type from a
            // stored 0.
            return this.studentLoanPlanType ?? -1; 
         }
      }

       private DateTime? studentLoanStartDate;
       public DateTime? StudentLoanStartDate 
       { 
           get
           {
               SetNullAccessor(this.studentLoanStartDate);
               return this.studentLoanStartDate;
           }
           set
           {
               SetField(ref this.studentLoanStartDate, value, "StudentLoanStartDate");
           }
       }

       //VB6 for legacy site can't handle nullable
      [JsonIgnore]
      public DateTime StudentLoanStartDate_VB6 
      { 
         get 
         {
            SetNullAccessor(StudentLoanStartDate);
            return studentLoanStartDate ?? DateTime.MinValue; 
         }
         set
         {
            // Same 1 January 1900 cut-off as the other date setters; the stored value passes
            // through the StudentLoanStartDate setter.
            if (value <= new DateTime(1900, 1, 1))
            {
               StudentLoanStartDate = null;
            }
            else
            {
               StudentLoanStartDate = value;
            }
         }
      }

      /// <summary>
      /// Method form of the StudentLoanStartDate_VB6 setter with the same rule. 31 December 1899
      /// and 1 January 1900 both store null; 2 January 1900 is stored through StudentLoanStartDate
      /// and so reaches SetField.
      /// </summary>
      public void SetStudentLoanStartDate(DateTime studentLoanStartDate)
      {
         if (studentLoanStartDate <= new DateTime(1900, 1, 1))
         {
            StudentLoanStartDate = null;
         }
         else
         {
            StudentLoanStartDate = studentLoanStartDate;
         }
      }

       private string starterDeclaration;
       public string StarterDeclaration 
       { 
           get
           {
               SetNullAccessor(this.starterDeclaration);
               return this.starterDeclaration;
           }
           set
           {
               SetField(ref this.starterDeclaration, value, "StarterDeclaration");
           }
       }

       private decimal? previousGross;
       public decimal? PreviousGross 
       { 
           get
           {
               SetNullAccessor(this.previousGross);
               return this.previousGross;
           }
           set
           {
               SetField(ref this.previousGross, value, "PreviousGross");
           }
       }

       //VB6 for legacy site can't handle nullable
      public double PreviousGross_VB6
      {
         // Read-only and without [JsonIgnore], so JSON output carries this double beside
         // PreviousGross, with null written as 0.
         get 
         {
            SetNullAccessor(this.previousGross);
            try
            {
               return this.previousGross.HasValue ? (double)this.previousGross.Value : 0;
            }
            catch
            {
               return -1;
            }
         }
      }

       private decimal? previousTax;
       public decimal? PreviousTax 
       { 
           get
           {
               SetNullAccessor(this.previousTax);
               return this.previousTax;
           }
           set
           {
               SetField(ref this.previousTax, value, "PreviousTax");
           }
       }

       //VB6 for legacy site can't handle nullable
      public double PreviousTax_VB6
      {
         get 
         {
            SetNullAccessor(this.previousTax);
            try
            {
               // Same read rule as PreviousGross_VB6; VB6 can read the previous tax figure but not
               // set it.
               return this.previousTax.HasValue ? (double)this.previousTax.Value : 0;
            }
            catch
            {
               return -1;
            }
         }
      }

       private bool? leaverPayAgain;
       /// <summary>
       /// ComVisible(false) on the property hides the nullable form from COM; VB6 reads the flag
       /// only through LeaverPayAgain_VB6, which maps null to false.
       /// </summary>
       [ComVisible(false)]
       public bool? LeaverPayAgain 
       {
           get
           {
               SetNullAccessor(this.leaverPayAgain);
               return this.leaverPayAgain;
           }
           set
           {
               SetField(ref this.leaverPayAgain, value, "LeaverPayAgain");
           }
       }

       //VB6 for legacy site can't handle nullable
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
           set
           {
               SetField(ref this.holidayRemaining, value, "HolidayRemaining");
           }
       }

       //VB6 for legacy site can't handle nullable
      public double HolidayRemaining_VB6
      {
         get 
         {
            SetNullAccessor(this.holidayRemaining);
            try
            {
               // HolidayRemaining_VB6 is read-only for COM: null becomes 0 and a conversion
               // exception becomes -1.
               return this.holidayRemaining.HasValue ? (double)this.holidayRemaining.Value : 0;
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
           set
           {
               SetField(ref this.holidayType, value, "HolidayType");
           }
       }

       //VB6 for legacy site can't handle nullable
      public HolidayType HolidayType_VB6
      {
         get
         {
            SetNullAccessor(this.holidayType);
            try
            {
               // Null maps to HolidayType.None, and the catch also returns None. The enum is
               // written with its namespace so that it names the type and not the property of the
               // same name.
               return this.holidayType.HasValue ? this.holidayType.Value : RemoteEntryWebModels.HolidayType.None;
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
           set
           {
               SetField(ref this.holidayRate, value, "HolidayRate");
           }
       }

       //VB6 for legacy site can't handle nullable
      public double HolidayRate_VB6
      {
         get 
         {
            SetNullAccessor(this.holidayRate);
            try
            {
               // HolidayRate_VB6 reads null as 0 and turns an exception from the cast into -1.
               return this.holidayRate.HasValue ? (double)this.holidayRate.Value : 0;
            }
            catch
            {
               return -1;
            }
         }
      }

       private decimal? oneDiaryDayRepresents;
       [ComVisible(false)]
       public decimal? OneDiaryDayRepresents 
       {
           get
           {
               SetNullAccessor(this.oneDiaryDayRepresents);
               return this.oneDiaryDayRepresents;
           }
           set
           {
               SetField(ref this.oneDiaryDayRepresents, value, "OneDiaryDayRepresents");
           }
       }

       //VB6 for legacy site can't handle nullable
      public double OneDiaryDayRepresents_VB6
      {
         get 
         {
            SetNullAccessor(this.oneDiaryDayRepresents);
            try
            {
               // OneDiaryDayRepresents_VB6 reads null as 0, a stored 7.5 as 7.5, and a conversion
               // exception as -1.
               return this.oneDiaryDayRepresents.HasValue ? (double)this.oneDiaryDayRepresents.Value : 0;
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
           set
           {
               SetField(ref this.isDirector, value, "IsDirector");
           }
       }

       //VB6 for legacy site can't handle nullable
      [JsonIgnore]
      public bool IsDirector_VB6
      {
         get
         {
            SetNullAccessor(this.isDirector);
            // Null reads as false. VB6 sets the flag through SetIsDirector_VB6, because this
            // property has no setter.
            return this.isDirector ?? false;
         }
      }

      /// <summary>
      /// Takes a plain bool, so after this call IsDirector is true or false, never null.
      /// </summary>
      public void SetIsDirector_VB6(bool value)
      {
         isDirector = value;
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
           set
           {
               SetField(ref this.directorStartDate, value, "DirectorStartDate");
           }
       }

       //VB6 for legacy site can't handle nullable
      [JsonIgnore]
      public DateTime DirectorStartDate_VB6
      {
         get 
         {
            SetNullAccessor(this.directorStartDate);
            return this.directorStartDate ?? DateTime.MinValue; 
         }
         set
         {
            // Same cut-off as the other date setters: a date on or before 1 January 1900 stores
            // null in DirectorStartDate.
            if (value <= new DateTime(1900, 1, 1))
            {
               DirectorStartDate = null;
            }
            else
            {
               DirectorStartDate = value;
            }
         }
      }

       private DirectorNICalcMethod? directorNICalcMethod;
       [ComVisible(false)]
       public DirectorNICalcMethod? DirectorNICalcMethod
       {
           get
           {
               SetNullAccessor(this.directorNICalcMethod);
               return this.directorNICalcMethod;
           }
           set
           {
               SetField(ref this.directorNICalcMethod, value, "CompanyDirectorType");
           }
       }

       //VB6 for legacy site can't handle nullable
      public DirectorNICalcMethod DirectorNICalcMethod_VB6
      {
         get
         {
            SetNullAccessor(this.directorNICalcMethod);
            // Null maps to DirectorNICalcMethod.None; the enum is qualified with its namespace for
            // the same reason as in HolidayType_VB6.
            return this.directorNICalcMethod ?? RemoteEntryWebModels.DirectorNICalcMethod.None;
         }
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
           set
           {
               SetField(ref this.employmentStatus, value, "EmploymentStatus");
           }
       }

       //VB6 for legacy site can't handle nullable
      public EmploymentStatus EmploymentStatus_VB6
      {
         get
         {
            SetNullAccessor(this.employmentStatus);
            // Null maps to EmploymentStatus.None, so VB6 receives a plain enum value even when no
            // status is set.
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
            set
            {
                SetField(ref this._isNewEmployee, value, "IsNewEmployee");
            }
        }

       //VB6 for legacy site can't handle nullable
       public bool IsNewEmployee_VB6
       {
           get
           {
               SetNullAccessor(this._isNewEmployee);
               // Null reads as false for VB6. This property has no setter and no [JsonIgnore], so
               // JSON output includes it.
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
           set
           {
               SetField(ref this._offPayrollWorker, value, "OffPayrollWorker");
           }
       }

       //VB6 for legacy site can't handle nullable
      [JsonIgnore]
      public bool OffPayrollWorker_VB6
      {
         get
         {
            SetNullAccessor(this.OffPayrollWorker);
            return this.OffPayrollWorker ?? false;
         }
      }

      /// <summary>
      /// Goes through the OffPayrollWorker setter, so the value is passed to SetField like any
      /// other write of that property.
      /// </summary>
      public void SetOffPayrollWorker_VB6(bool value)
      {
         OffPayrollWorker = value;
      }

       /// <summary>
       /// Plans 1, 2 and 4 are separate nullable flags. Each has a read-only _VB6 form that reads
       /// null as false, and a Set...VB6 method for writes from VB6.
       /// </summary>
       private bool? _studentLoanPlanType1;
       [ComVisible(false)]
       public bool? StudentLoanPlanType1
       {
           get
           {
               SetNullAccessor(this._studentLoanPlanType1);
               return this._studentLoanPlanType1;
           }
           set
           {
               SetField(ref this._studentLoanPlanType1, value, "StudentLoanPlanType1");
           }
       }
  
       //VB6 for legacy site can't handle nullable
       public bool StudentLoanPlanType1_VB6
       {
           get
           {
               SetNullAccessor(this._studentLoanPlanType1);
               return this._studentLoanPlanType1 ?? false;
           }
       }

       public void SetStudentLoanPlanType1VB6(bool value)
       {
           _studentLoanPlanType1 = value;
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
           set
           {
               SetField(ref this._studentLoanPlanType2, value, "StudentLoanPlanType2");
           }
       }

       //VB6 for legacy site can't handle nullable
       public bool StudentLoanPlanType2_VB6
       {
           get
           {
               SetNullAccessor(this._studentLoanPlanType2);
               return this._studentLoanPlanType2 ?? false;
           }
       }

       public void SetStudentLoanPlanType2VB6(bool value)
       {
           _studentLoanPlanType2 = value;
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
           set
           {
               SetField(ref this._studentLoanPlanType4, value, "StudentLoanPlanType4");
           }
       }

       //VB6 for legacy site can't handle nullable
       public bool StudentLoanPlanType4_VB6
       {
           get
           {
               SetNullAccessor(this._studentLoanPlanType4);
               return this._studentLoanPlanType4 ?? false;
           }
       }

       public void SetStudentLoanPlanType4VB6(bool value)
       {
           _studentLoanPlanType4 = value;
       }

       /// <summary>
       /// Sets all three plan flags in one call from plain bools, so none of them is null
       /// afterwards; for example (true, false, false) leaves only StudentLoanPlanType1 true.
       /// </summary>
       public void SetStudentLoanPlanTypesVB6(bool valuePlan1, bool valuePlan2, bool valuePlan4)
       {
           _studentLoanPlanType1 = valuePlan1;
           _studentLoanPlanType2 = valuePlan2;
           _studentLoanPlanType4 = valuePlan4;
       }
    }
}
