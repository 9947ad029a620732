/*
 * Enumerations shared across the remote-entry models, most of them marked for COM. Many members
 * are aliases declared as another member's value, so different spellings give the same integer.
 * Each alias repeats its target's Description or Category text, so looking up the label by any of
 * the names returns the same text. Because aliases share a value, turning a value back into a name
 * is not guaranteed to give any particular one of its names. Compare or store these by numeric
 * value or by an explicit member, not by the ToString result.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
    public enum CalculationOption
    {
        [Description("Overwrite")]
        Overwrite,
        [Description("Append")]
        Append
    }

    public enum Gender
    {
        [Description("Male")]
        Male,
        [Description("Female")]
        Female
    }

    /// <summary>
    /// Description holds a short code, not the numeric value: TwoWeekly is 2 with Description "2",
    /// but FourWeekly is 3 with Description "4". The upper-case names and BiWeekly are aliases, so
    /// BiWeekly, TwoWeekly and TWOWEEKLY are the same value.
    /// </summary>
    [ComVisible(true)]
    public enum PayFrequency
    {
        [Description("W")]
        Weekly,
        [Description("M")]
        Monthly,
        [Description("2")]
        TwoWeekly,
        [Description("4")]
        FourWeekly,
        [Description("Q")]
        Quarterly,
        [Description("W")]
        WEEKLY = Weekly,
        [Description("M")]
        MONTHLY = Monthly,
        [Description("2")]
        TWOWEEKLY = TwoWeekly,
        [Description("2")]
        BiWeekly = TwoWeekly,
        [Description("4")]
        FOURWEEKLY = FourWeekly,
        [Description("Q")]
        QUARTERLY = Quarterly
    }

    /// <summary>
    /// BACSPayments equals BACS (0), so the two cannot be told apart once held as a value. No
    /// member here carries a Description attribute.
    /// </summary>
    [ComVisible(true)]
    public enum PaymentMethod
    {
        BACS,
        BankCredit,
        Cash,
        Cheque,
        FasterPayments,
        Manual,
        BACSPayments = BACS
    }

    [ComVisible(true)]
    public enum BenefitTypes
    {
        None,
        Other,
        PrivateMedicalInsurance,
    }

    /// <summary>
    /// None is pinned to -1 so that Days and Hours keep the values 0 and 1.
    /// </summary>
    [ComVisible(true)]
    public enum HolidayType
    {
        [Description("<None>")]
        None = -1,
        [Description("Days")]
        Days,
        [Description("Hours")]
        Hours
    }
    
    /// <summary>
    /// Unknown is 0, which is also the default value of an unset field of this type, so TaxCode is
    /// 1 and StudentLoan 2.
    /// </summary>
    [ComVisible(true)]
    public enum FieldSelectionConfigType
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("Tax Code")]
        TaxCode,
        [Description("Student Loan Details")]
        StudentLoan
    }

    [ComVisible(true)]
    public enum EmployeeGrouping
    {
        // IMPORTANT NOTE: Values correspond to ComboBlah.ListIndex (if you
        // change these, the combo as with index 0,1,2 will not select the
        // correct thing and the code won't work as expected).

        [Description("<None>")]
        None = -1,
        [Description("Department")]
        Department,
        [Description("Account Group")]
        AccountGroup,
        [Description("Analysis Levels")]
        AnalysisLevels,
        [Description("Department")]
        GroupDepartment = Department,
        [Description("Account Group")]
        byAccountGroup = AccountGroup,
        [Description("Account Group")]
        GroupAccount = AccountGroup,
        [Description("Analysis Levels")]
        Analysis = AnalysisLevels,
        /// <summary>
        /// byCompany is an alias of None (-1), not a fourth grouping, so it lies outside the 0 to 2
        /// range of indexed entries.
        /// </summary>
        [Description("<None>")]
        byCompany = None
    }

    /// <summary>
    /// There are only two distinct values, Code 0 and Surname 1; the other three names alias them.
    /// </summary>
    [ComVisible(true)]
    public enum EmployeeSortOrder
    {
        // NOTE: Values match up with combo box indexes

        [Description("Code")]
        Code,
        [Description("Surname")]
        Surname,
        [Description("Code")]
        EmployeeCode = Code,
        [Description("Code")]
        byCode = Code,
        [Description("Surname")]
        EmployeeName = Surname
    }

    [ComVisible(true)]
    public enum AnalysisLevelUse
    {
        [Description("Default")]
        Default,
        [Description("Use Department")]
        UseDepartment,
        [Description("Use Employee Code")]
        UseEmployeeCode,
        /// <summary>
        /// DivisionAnalysis takes the value 3. Generic and Analysis both alias Default (0), and
        /// Department and EmployeeCode alias 1 and 2.
        /// </summary>
        DivisionAnalysis,
        [Description("Default")]
        Generic = Default,
        [Description("Default")]
        Analysis = Default,
        [Description("Use Department")]
        Department = UseDepartment,
        [Description("Use Employee Code")]
        EmployeeCode = UseEmployeeCode
    }

    [ComVisible(true)]
    public enum LogMethodType
    {
        off,
        fileOnly,
        File = fileOnly
    }

    /// <summary>
    /// security is -1 and the rest run 0 to 11, giving thirteen distinct values. The aliases only
    /// add spellings, so a switch on LogType may list each underlying value once; two case labels
    /// such as Error and ERR would have the same constant.
    /// </summary>
    [ComVisible(true)]
    public enum LogType
    {
        security = -1,
        fatal = 0,
        error = 1,
        warning = 2,
        info = 3,
        userCancelled = 4,
        securityCertificate = 5,
        debug = 6,
        Success = 7,
        LogFile = 8,
        INTERNET_ERROR = 9,
        undefined = 10,
        RemoteEntry = 11,
        APP_SECURITY_ERROR = security,
        Critical = fatal,
        CRITICAL = fatal,
        Fatal = fatal,
        Error = error,
        ERROR = error,
        ERR = error,
        ErrorLog = error,
        Warning = warning,
        Warn = warning,
        Information = info,
        INFORMATION = info,
        Info = info,
        Debug = debug,
        DebugLog = debug,
        CERTIFICATE = securityCertificate
    }

    [ComVisible(true)]
    public enum EmploymentStatus
    {
        None = 0,
        Normal  = 1
    }

    [ComVisible(true)]
    public enum HRRequestType
    {
        [Description("Preview")]
        Preview = 0,
        [Description("Final")]
        Final = 1,
        [Description("Save Feed")]
        SaveFeed = 2
    }

    /// <summary>
    /// None is 0, AL is 1 and AN is 2; Unknown, AVT525 and Annual are aliases of these three.
    /// </summary>
    [ComVisible(true)]
    public enum DirectorNICalcMethod
    {
        None,
        AL,
        AN,      // "Annual Earnings"
        Unknown = None,
        AVT525 = AL,
        Annual = AN
    }

    /// <summary>
    /// Values are implicit, running from AnnualSalary 0 to YearToDate 32, so inserting a member
    /// renumbers every one after it for COM clients and for anything holding the integer.
    /// Adjustment and its aliases fall under the Payment Deductions category, Hours and its aliases
    /// under Hours, and every other member under Other.
    /// </summary>
    [ComVisible(true)]
    public enum ElementType
    {
        [Category("Other")]
        AnnualSalary,
        [Category("Other")]
        PeriodSalary,
        [Category("Payment Deductions")]
        Adjustment,
        [Category("Other")]
        SMP,
        [Category("Other")]
        SAP,
        [Category("Other")]
        ShPP,
        [Category("Other")]
        SPP,
        [Category("Other")]
        SSP,
        [Category("Other")]
        Sickness,
        [Category("Other")]
        Holiday,
        [Category("Hours")]
        Hours,
        [Category("Other")]
        HolidayPeriodsToAdvance,
        [Category("Other")]
        HolidayPay, 
        [Category("Other")]
        HolidayPeriod,
        [Category("Other")]
        HolidayNumberofDaysOrHours,
        [Category("Other")]
        HolidayYear,
        [Category("Other")]
        SPPA,
        [Category("Other")]
        Hidden,
        [Category("Other")]
        Accumulator,
        [Category("Other")]
        Balance,
        [Category("Other")]
        CalculatedCurrency,
        [Category("Other")]
        NULL_CommunityServiceHourToDate,
        [Category("Other")]
        NULL_YearToDateReadOnly,
        [Category("Other")]
        OnceOffOccurrenceVariation,
        [Category("Other")]
        OpeningPaymentPeriod,
        [Category("Other")]
        PermanentVariation,
        [Category("Other")]
        PermanentVariationAccum,
        [Category("Other")]
        RecurringOccurrenceVariation,
        [Category("Other")]
        Shape,
        [Category("Other")]
        Standard,
        [Category("Other")]
        SubstituteRate,
        [Category("Other")]
        Variation,
        [Category("Other")]
        YearToDate,
        /// <summary>
        /// User, System and Calculated are not separate kinds; each equals Adjustment (2).
        /// </summary>
        [Category("Payment Deductions")]
        User = Adjustment,
        [Category("Payment Deductions")]
        System = Adjustment,
        [Category("Payment Deductions")]
        Calculated = Adjustment,
        [Category("Hours")]
        Quantity = Hours,
        [Category("Other")]
        Salary = AnnualSalary,
        [Category("Other")]
        Rate = PeriodSalary,
        [Category("Other")]
        Date = Holiday,
        [Category("Other")]
        DateRange = Holiday,
        [Category("Other")]
        HolidayDates = Holiday,
        /// <summary>
        /// Aliases from here on only add names for existing values. For example, Paid equals
        /// HolidayYear (15) and Unpaid equals HolidayPeriod (13).
        /// </summary>
        [Category("Other")]
        Holday = HolidayNumberofDaysOrHours,
        [Category("Other")]
        Paid = HolidayYear,
        [Category("Other")]
        Unpaid = HolidayPeriod,
        [Category("Other")]
        SSPDates = Sickness,
        [Category("Hours")]
        Hour = Hours,
        [Category("Hours")]
        HoursType = Hours,
        [Category("Other")]
        SalaryAnnual = AnnualSalary,
        [Category("Other")]
        HolidayDaysHours = HolidayNumberofDaysOrHours,
        [Category("Other")]
        HolidayTaxPeriod = HolidayPeriod,
        [Category("Other")]
        HolidayTaxYear = HolidayYear
    }
}
