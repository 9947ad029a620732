/*
 * Assigns a fixed integer to each report the engine can identify, grouped into numeric bands such
 * as payslips, summaries, payment files, multi-period reports and year-end forms. The enum is
 * exported to COM, so its numbers are what cross that boundary, and any integer that is passed in
 * or stored depends on them staying put. No two members share a number, so ToString and Enum.Parse
 * round-trip every named value. Gaps between bands are unassigned: an integer in a gap still casts
 * to the type but fails Enum.IsDefined.
 */
using System;
using System.Runtime.InteropServices;

namespace ReportEngine.Product.Enums
{
    /// <summary>
    /// ComVisible with an explicit Guid keeps the type identity that COM clients bind to stable
    /// across rebuilds; changing a member's number changes what an existing integer from a COM
    /// client means.
    /// </summary>
    [ComVisible(true), Guid("4E77A006-6406-3E04-8271-7802C2EFE2EB")]
    public enum ReportIdentification
    {
        /// <summary>
        /// The three negative members are the only values below 1, and 0 has no name, so
        /// default(ReportIdentification) prints as "0" and fails Enum.IsDefined. Enum.GetValues
        /// sorts by unsigned magnitude, so these three come after every positive member, in the
        /// order -3, -2, -1.
        /// </summary>
        Publish = -3,
        AdditionalPage = -2,
        Bespoke = -1,
        /// <summary>
        /// Payslip layouts occupy 1 to 84, and numbers such as 6, 8 and 11 to 16 are unassigned, so
        /// a new layout placed here must take a free number rather than shift existing ones.
        /// </summary>
        Obvezo_101_L_Payslip = 1,
        Obvezo_104_L_Payslip = 2,
        Laser_Payslip = 3,
        Obvezo_105_L_Datamailer = 4,
        Obvezo_106Z_Payslip = 5,
        Obvezo_103_CS_Payslip = 7,
        Obvezo_002_2P_Payslip = 9,
        Laser_Security_Payslip = 10,
        Brarozo_Laser_Payslip = 17,
        Brarozo_Laser_Datamailer_Payslip = 18,
        Brarozo_Secure_Continuous_Payslip = 19,
        Laser_Payslip_With_Address = 21,
        Pegasus_52 = 25,
        Pegasus_215 = 26,
        CIS_Invoice = 31,
        CIS_Plain_Paper_Payslip = 32,
        CIS_Remittance = 33,
        Pegasus_220 = 34,
        Obvezo_103_CS_24_Pin = 36,
        Obvezo_12_24_Pin = 37,
        Plain_Paper_Payslip = 84,
        /// <summary>
        /// Summary and analysis reports run from 99 to 152, with 122 to 129 and 134 to 139
        /// unassigned; 152 itself is declared at the end of the enum.
        /// </summary>
        CIS_Payroll_Summary = 99,
        Cash_Analysis_By_Account_Groups = 100,
        Cash_Analysis = 101,
        Company_Costs = 102,
        Employees_Not_Paid = 103,
        Employer_DEO_Schedule = 104,
        Exceptions_Report = 105,
        Job_Card_Summary = 106,
        Pay_Elements_Analysis = 107,
        Payroll_Analysis = 108,
        Payroll_Analysis_By_Employee = 109,
        Payroll_Summary = 110,
        CIS_Payroll_Summary_Multipage = 111,
        Payment_Summary_with_Year_To_Dates = 112,
        Period_Holiday_Summary = 113,
        Rates_Summary = 114,
        Short_Summary = 115,
        Tax_Summary = 116,
        Company_Totals = 117,
        Pension_Summary_By_Employee = 118,
        Pension_Summary_Period = 119,
        Monthly_Summary = 120,
        CIS_Monthly_Summary = 121,
        Employers_Annual_Summary = 130,
        Year_To_Date_Summaries = 131,
        CIS_Year_To_Date = 132,
        NI_Summary = 133,
        Pension_Summary_By_Fund = 140,
        Payment_Deduction_Summary = 141,
        Not_Paid = 142,
        Overtime_Report = 143,
        Payment_Deduction_Summary_YTD = 144,
        Job_Card_By_Employee = 145,
        Car_Benefit_Summary = 146,
        Payroll_Calendar_Summary = 147,
        RPE_Validation_Errors_Summary = 148,
        Payroll_Analysis_Export = 149,
        Payroll_Analysis_By_Employee_Export = 150,
        OpenPayslips_Audit = 151,
        /// <summary>
        /// Payment-file outputs sit from 302 to 378, with 307 to 317 unassigned.
        /// </summary>
        Midland_Bank_Midtel = 302,
        Nat_West_Autopay = 303,
        Pegasus_260_Giro = 304,
        Royal_Bank_of_Scotland_Credit = 305,
        Fax_Payment_Form = 306,
        Northern_Bank_BACS = 318,
        Allied_Irish_with_Roll = 319,
        RTI_BACS = 320,
        Albany_BACS_V3 = 321,
        APT_BACS = 322,
        Aztec_BACS = 323,
        Aztec_BACS_For_Windows = 324,
        Bankline_BACS = 325,
        Bankline_BACS_Text_Format = 326,
        BOS_Corporate_HOBS = 327,
        BOS_HOBS_BACS = 328,
        Barclays_Business_Master_BACS = 329,
        Checkpoint_BACS = 330,
        Checkpoint_BACS_Secure = 331,
        Coop_Clydesdale_Yorkshire_Bank_BACS = 332,
        General_BACS = 333,
        Hexagon_BACS = 334,
        Lloydslink_BACS = 335,
        Payaway_BACS = 336,
        Paybacs_BACS = 337,
        PC_BACS = 338,
        Pegasus_BACS = 339,
        RBS_Bulk_Domestic = 340,
        RBS_Standard_Domestic = 341,
        RBS_Royline_BACS = 342,
        RBS_Royline_BACS_V6 = 343,
        Coutts_BACS = 344,
        WinBACS = 345,
        Natwest_Bankline_BACS = 346,
        RBS_Bankline_BACS = 347,
        New_Bulk_Natwest_Bankline_BACS = 348,
        New_Bulk_RBS_Bankline_BACS = 349,
        Cheque_Schedule = 350,
        F2B_BACS = 351,
        Yorkshire_For_EFT = 352,
        Yorkshire_For_MFT = 353,
        Bankline_BACSTEL_IP_RTI = 354,
        Bank_Of_Ireland_BACS = 355,
        Yorkshire_BACS_RTI = 356,
        RTI_BACS_Bottomline = 357,
        Bankline_Adhoc_2016 = 358,
        Handelsbanken_BACS = 359,
        Pegasus_Cheque = 360,
        RTI_BACS_SUN = 361,
        /// <summary>
        /// The 376 to 378 trio follows the unassigned stretch from 362 to 375 and closes the
        /// payment band.
        /// </summary>
        CompanyBACS_RTI_BACS = 376, 
        CompanyBACS_RTI_BACS_BottomLine = 377,
        CompanyBACS_RTI_BACS_SUN = 378,

        /// <summary>
        /// Multi-period reports use 400 to 427, and 404 to 406 are unassigned.
        /// </summary>
        Multiperiod_Plain_Paper_Payslip = 400,
        Multi_Period_SSP_SMP_Summary = 401,
        Multi_Period_Payroll_Summary = 402,
        Multi_Period_Payroll_Summary_By_Dept = 403,
        CIS_Multi_Period_Remittance = 407,
        Multiperiod_Laser_Payslip = 408,
        Multi_Period_Overtime_Summary_Page_1 = 409,
        Multi_Period_Payment_Deduction_Summary = 410,
        Multi_Period_Payroll_Analysis_with_Factor_Breakdown = 411,
        Multi_Period_Student_Loan_Summary = 412,
        P11_Working_Sheet_Page1 = 413,
        P30_Summary = 414,
        Pension_Summary = 415,
        Salary_Changes = 416,
        Stakeholder_Pension_Summary = 417,
        Tax_NI_Code_Changes = 418,
        Variance_Report = 419,
        Weekly_Average_Gross_Report = 420,
        Working_Time_Directive = 421,
        CIS_Monthly_Remittance = 422,
        Pension_Fund_Remittance = 423,
        RTI_Data_Fields = 424,
        P11_Working_Sheet_Page2 = 425,
        Statutory_Payments_Summary = 426,
        NEST_Contribution_Schedule = 427,

        Employee_Absence_Listing = 501,

        Account_Group_Listing = 601,
        Nominal_Listing = 602,
        Employee_Cost_Splits = 603,
        Accounts_Listing = 604,
        Cost_Centre_Listing = 605,

        /// <summary>
        /// Employee detail reports and forms use 701 to 724, skipping 703, and P45 forms follow
        /// from 742.
        /// </summary>
        Avery_Labels_7162 = 701,
        Avery_L7163_Labels = 702,
        Employee_Addresses = 704,
        Employee_Bank_Details = 705,
        Employee_Birthdays = 706,
        Employee_Current_Departments = 707,
        Holiday = 708,
        Employee_Phone_Numbers = 709,
        Standard_Rates_of_Pay = 710,
        Employee_Record = 711,
        Salary_Summary = 712,
        Leavers = 713,
        Length_Of_Service = 714,
        New_Starters = 715,
        Plain_Paper_P46 = 716,
        Employee_Initals = 717,
        Plain_Paper_P46_Pen = 718,   
        Plain_Paper_P46_Expat = 719,
        Plain_Paper_P46_Short = 720,
        Plain_Paper_P46_Multipage = 721,
        Costing_Summary = 722,
        HolidayYTD = 723,
        National_Living_Wage = 724,

        P45_Online_Page1 = 742,
        P45_Pre_Printed_Portrait = 743,
        p45_OpenPayslips = 744,

        /// <summary>
        /// P60 layouts take 752 to 758, and company, pension and RTI reports continue up to 844
        /// with scattered gaps at 769, 770, 778, 787, 790, 792, 801, 802, 811, 823, 827 to 829, 832
        /// and 833.
        /// </summary>
        P60_Plain_Paper_Pegasus = 752,
        P60_Plain_Paper = 753,
        P60_DataMailer = 754,
        Duplicate_Plain_Paper_Laser_P60 = 755,
        P60_HMRC_Laser_Single_Sheet = 756,   
        P60_ZFold = 757,  
        P60_DataMailer_Pegasus = 758,

        Company_Details_Peg = 759,
        Company_Details = 760,
        Company_Pay_Ded = 761,
        Department_Listing = 762,
        All_Companies = 763,
        Quick_Rep_32 = 764,
        Report_Table = 765,
        RTI_Missing_Data = 766,
        TP_Summary = 767,

        Pegasus_P35_CS = 768,

        Pension_Key_Age = 771,
        Pension_Status = 772,
        Pension_Fund_Employees = 773,
        P60_Open_Payslips = 774,
        Employee_YTDs = 775,
        Bankline_Adhoc_Payments = 776,
        Automatic_Enrolment_Summary_For_Period = 777,

        LGPS_Summary = 779,
        Lloyds_Corporate_Online_BACS_MultiPayment = 780,
        Declaration_Of_Compliance = 781,
        Employee_Holiday_Entitlement = 782,
        Average_Weekly_Earnings = 783,
        P60_BRAROZO_Laser_Single_Sheet = 784,

        Pension_Refunds = 785,
        Pending_Pension_Refunds = 786,

        Year_End_Discrepancies = 788,
        WPR_Employees_Excluded = 789,
        View_Accounts_Link = 791,
        RTI_EAS_Audit = 793,
        RTI_EPS_Audit = 794,
        RTI_EYU_Audit = 795,
        RTI_EYU_Confirmation = 796,
        RTI_EYU_Summary = 797,
        RTI_EYU_Values = 798,
        RTI_FPS_Audit = 799,

        Pension_Leavers_Summary = 800,
        
        Pension_Contribution_Schedule = 803,
        Pension_Enrolling_Workers = 804,
        Pension_Validation_Errors = 805,

        Ni_Adjustment = 806,
        LogAct32 = 807,
        Log32 = 808,
        EPS_Submission_Confirmation = 809,
        Employer_Payment_Summary_Page1 = 810,

        RTI_EYFPS_Detail = 812,
        RTI_FPS_Detail = 813,
        RTI_FPS_Summary = 814,
        Employee_Pension_Communications = 815,  

        Email_Payslips_Summary = 816,

        Quick_Report_Landscape = 817,
        Quick_Report_Portrait = 818,

        DPS_Company_Audit = 819,
        DPS_System_Audit = 820,

        AE_Assessment_Outcome = 821,
        AE_Employee_History = 822,
        Assess_the_Workforce = 824,
        Auto_Enrol = 825,

        Pension_Tax_NI = 826,

        Employee_Payment_Deductions = 830,

        RTI_NVR_Audit = 831,

        APT_BACS_RTI = 834,

        Remote_Data_Entry_Summary = 835,
        Remote_Data_Entry_Detail = 836,

        Car_List = 837,
        BureauUsage = 838,

        Quick_Report_Old_Formulas = 839,
        BRAROZO_HR_Elements = 840,
        BRAROZO_HR_Employee_Elements = 841,
        Apprenticeship_Levy = 842,
        BACS_Report_Schedule = 843,
        Faster_Payments = 844,

        /// <summary>
        /// 901 to 920 hold the Advanced group and later additions, with 915 and 916 unassigned.
        /// </summary>
        AdvancedCompany = 901,
        AdvancedSummary = 902,
        AdvancedMonthly = 903,
        AdvancedYearly = 904,
        AdvancedOther = 905,
        AdvancedMulti = 906,

        Bacs_Creation_And_Processed_Dates = 907,

        HR_Integration_Errors_Summary = 908,
        HR_Reconciliation_Summary = 909,
        HR_Reconciliation_Detail = 910,

        Starter_Checklist = 911,
        Starter_Checklist_Blank = 912,
        Starter_Checklist_Expat = 913,
        Starter_Checklist_Expat_Blank = 914,


        DEA_E_Schedule = 917,
        DEA_E_Schedule_Missing_Data = 918,

        Furlough_Reclaim_Multi_Period = 919,
        Furlough_Reclaim_Multi_Period_with_Hours = 920,

        /// <summary>
        /// Declared last but numbered 152, inside the 99 to 152 band. Its position in the source
        /// affects neither its value nor its place in Enum.GetValues, which lists it right after
        /// OpenPayslips_Audit at 151. Before adding a member, check every band for the chosen
        /// number: the compiler accepts two names with the same value, and ToString would then
        /// return either name.
        /// </summary>
        myePayWindow_Audit = 152,
    }
}
