using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Data.OleDb;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Database;

namespace ReportEngine.Common.Utilities
{
    /// <summary>
    /// COM-visible class holding the payslip report options; the options live as one coded
    /// character string in the Company table, one position per option.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("E36293EF-927E-4B83-B60E-E01ED226B46B")]
    [ProgId("ReportEngineCommon.ReportPrerequisites")]
    public class ReportPrerequisites
    {
        /// <summary>
        /// Set only by Initialise, so SaveToDB refuses to write options built by the parameterless
        /// constructor, which has no database path.
        /// </summary>
        private bool _isInitialised;
        private string DBPath { get; set; }

        public string PayslipNarrative { get; set; }

        public bool AllowZeroTP { get; set; }

        #region Public Properties

        #region Report Options

        public bool AlignmentCheck { get; set; }
        public bool CashAnalysis { get; set; }

        public GrossPayPrereq GrossPay { get; set; }
        /// <summary>
        /// Is Gross Pay Options equal to Taxable == Yes?
        /// </summary>
        public bool TaxablePay { get; set; }

        public NarrativePrereq Narrative { get; set; }

        public FigurePrereq Figure { get; set; }

        /// <summary>
        /// 0 - 9 then close to 'All Rates'
        /// </summary>
        public int MaxRates { get; set; }

        /// <summary>
        /// Display items which are zero if Payslip Control has and display zero setting
        /// </summary>
        public bool DisplayPayslipItems { get; set; }

        /// <summary>
        /// If True messages are added to the report. Messages hold error etc.
        /// </summary>
        public bool Message { get; set; }

        /// <summary>
        /// 'N', 'L' or 'Y'. Determines whether Leavers are added to report at the bottom of Summary Payslips.
        /// </summary>
        public LeaversOnSummaryPrereq LeaversOnSummary { get; set; }

        /// <summary>
        /// Determines whether a payslip is printed for every employee or only employees who have
        /// been paid.
        /// 
        /// P = Print Single with All
        /// T = Print Payment and Deductions
        /// </summary>
        public PopulatePrereq Populate { get; set; }

        /// <summary>
        /// Multiple Copies setting for reports. If set then payslips will be printed
        /// based on the value stored. 
        /// 
        /// J = Job at a time (PayrollNo, PayPeriod No, PayPeriod Ending) 
        /// P = Pay Frequency At A Time (PayFrequency)
        /// </summary>
        public MultipleCopiesPrereq MultipleCopies { get; set; }

        /// <summary>
        /// Allows wildcard character to select date for the To Date in date range.
        /// </summary>
        public string ExtraToDate { get; set; }

        public DeptCompanyTotalsPrereq DeptCoTotals { get; set; }

        public string ExtraToDate2 { get; set; }

        public MonthlySummaryPrereq MonthlySummary { get; set; }

        /// <summary>
        /// Causes the number of included employees in a summary & statistical report
        /// </summary>
        public bool IncludeNoOfEmployees { get; set; }

        /// <summary>
        /// If Populate = T. True = Payment and Dedutions only on payslips, false = Hrs, Rates, and P & D on payslips
        /// </summary>
        public bool PopulatePaymentDeduction { get; set; }

        /// <summary>
        /// If Populate = T. True = Hrs, Rates, and P & D on payslips, false = P & D only
        /// </summary>
        public bool PopulateHoursRates { get; set; }

        /// <summary>
        /// If True, Carried showin payslips, if false carried not shown in payslips
        /// </summary>
        public bool DisplayHolidayRemaining { get; set; }

        /// <summary>
        /// Whether unpublished employees will have their payslips printed
        /// </summary>
        public bool PrintUnpublishedPayslips { get; set; }

        /// <summary>
        /// Print Payslip main summarry option 0 = Batc + Findividual  1 = Sep Individual 2 = Sep Batch 3 = No Batch & No Individual
        /// </summary>
        public int PrintFilterOption { get; set; }

        #endregion

        #endregion

        #region Ctors

        /// <summary>
        /// Gives defaults only; nothing is read from the database and SaveToDB will throw until
        /// Initialise is called.
        /// </summary>
        public ReportPrerequisites()
        {
            SetDefaults();
        }

        public ReportPrerequisites(string dbPath)
        {
            Initialise(dbPath);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Defaults are set first so that any option the stored string is too short to hold, or a
        /// failed load, keeps its default value.
        /// </summary>
        public void Initialise(string dbPath)
        {
            SetDefaults();
            DBPath = dbPath;
            // A load failure is logged, not thrown, so the object is still marked initialised and
            // a later save writes the defaults back.
            LoadFromDB();
            _isInitialised = true;
        }

        /// <summary>
        /// Throws if the string is shorter than 16 characters or null; only the first 16 positions
        /// are required.
        /// </summary>
        public void SetValues(string reportOptionsString)
        {
            // NB. As this function will only be accesible from the .NET
            // app managing the reports rather than FoxPro it does not 
            // reset the DBpath on the same way as FoxPro legacy code
            ConvertReportOptionsStringToProperties(reportOptionsString);
        }

        #endregion

        #region Private Methods

        private void SetDefaults()
        {
            AlignmentCheck = false;
            CashAnalysis = false;
            GrossPay = GrossPayPrereq.Taxable;
            TaxablePay = false;
            Narrative = NarrativePrereq.Rate;
            Figure = FigurePrereq.RateXFactor;
            MaxRates = 3;
            DisplayPayslipItems = true;
            Message = false;
            LeaversOnSummary = LeaversOnSummaryPrereq.Y;
            Populate = PopulatePrereq.P;
            MultipleCopies = MultipleCopiesPrereq.J;
            ExtraToDate = "000";
            DeptCoTotals = DeptCompanyTotalsPrereq.Employee;
            ExtraToDate2 = "000";
            MonthlySummary = MonthlySummaryPrereq.M;
            IncludeNoOfEmployees = false;
            PopulatePaymentDeduction = false;
            PopulateHoursRates = false;
            DisplayHolidayRemaining = true;
            PrintUnpublishedPayslips = false;
            DBPath = "";
            PayslipNarrative = "";
            AllowZeroTP = true; // Allow Zero Totals Payment on Payslips Default True 
        }

        /// <summary>
        /// Reads the coded string from the Company table, falling back to the given 25-character
        /// default string, then decodes it.
        /// </summary>
        private void LoadFromDB()
        {
            OleDbConnection conn = null;
            
            string reportOptionsString = "";

            try
            {
                if (DataAccess.OpenConnection(ref conn, DBPath))
                {
                    // Connection has successflly been opened
                    reportOptionsString = DataAccess.SelectString(conn, "Select ReportOptionsString From Company", "NNTFRM3YNYPJ000N000MNFFYN");
                    // Any exception here, including a string too short to index, is logged as a
                    // warning and the properties keep their defaults.
                    ConvertReportOptionsStringToProperties(reportOptionsString);
                }
            }
            catch (Exception dbExc)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, dbExc, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
            finally
            {
                // Runs on success and failure alike so the connection is always released.
                DataAccess.CloseConnection(ref conn);
            }
        }

        /// <summary>
        /// Convert the 'SureCom/FPW' structure of ReportOptionsString into properties
        /// </summary>
        /// <param name="reportOptionsString"></param>
        private void ConvertReportOptionsStringToProperties(string reportOptionsString)
        {
            // FPW uses base 1 indexes so need to offset by 1 as c# uses base 0 indexes  
            AlignmentCheck = (reportOptionsString[0] == 'Y') ? true : false;
            // Each single-character flag is true only for its exact upper-case letter; any other
            // character, including lower case, reads as false.
            CashAnalysis = (reportOptionsString[1] == 'Y') ? true : false;
            GrossPay = GetGrossPayOption(reportOptionsString, 2);
            TaxablePay = (reportOptionsString[3] == 'T') ? true : false;
            Narrative = GetNarrativeOption(reportOptionsString, 4);
            Figure = GetFigureOption(reportOptionsString, 5);
            // One character only, so MaxRates round-trips only for -1 or 0 to 9; a non-digit such
            // as 'A' becomes -1.
            MaxRates = GetMaxRates(reportOptionsString, 6);
            DisplayPayslipItems = (reportOptionsString[7] == 'Y') ? true : false;
            Message = (reportOptionsString[8] == 'Y') ? true : false;
            LeaversOnSummary = GetLeaverSummaryOption(reportOptionsString, 9);
            Populate = GetPopulateOption(reportOptionsString, 10);
            MultipleCopies = GetMultipleCopiesOption(reportOptionsString, 11);
            // Positions 12 to 14 are copied as-is and written back unchanged, so the field must
            // stay exactly three characters to keep later positions aligned.
            ExtraToDate = reportOptionsString.Substring(12, 3); // base 0 
            DeptCoTotals = GetDepTotalsOption(reportOptionsString, 15);
            // Strings of 16 characters stop here, but a length of 17 to 23 passes this test and
            // then fails on a missing index, leaving the remaining options at their defaults.
            if (reportOptionsString.Length > 16)
            {
                ExtraToDate2 = reportOptionsString.Substring(16, 3); // base 0 
                MonthlySummary = GetMonthlySummaryOption(reportOptionsString, 19);
                IncludeNoOfEmployees = (reportOptionsString[20] == 'Y') ? true : false;
                PopulatePaymentDeduction = (reportOptionsString[21] == 'T') ? true : false;
                PopulateHoursRates = (reportOptionsString[22] == 'T') ? true : false;
                DisplayHolidayRemaining = (reportOptionsString[23] == 'Y') ? true : false;
            }
            // Position 24 is optional, so 24-character strings keep PrintUnpublishedPayslips at
            // its default of false.
            if (reportOptionsString.Length > 24)
            {
                PrintUnpublishedPayslips = (reportOptionsString[24] == 'Y') ? true : false;
            }
        }

        /// <summary>
        /// Persist the Report Options in the database
        /// </summary>
        internal void SaveToDB()
        {
            // Guards against overwriting the stored string from an object never loaded from a
            // database path.
            if (!_isInitialised)
            {
                throw new Exception("Report Prerequisites have need been initialised");
            }

            OleDbConnection conn = null;
            string strReportOptions = "";

            try
            {
                if (DataAccess.OpenConnection(ref conn, DBPath))
                {
                    strReportOptions = BuildReportOptionsString();
                    // Single quotes are doubled because the value is concatenated into the SQL
                    // text; the update has no WHERE clause so every Company row gets the string.
                    DataAccess.Update(conn, "Update Company Set ReportOptionsString = '" + strReportOptions.Replace("'", "''") + "'");
                }
            }
            catch (Exception dbExc)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, dbExc, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
            finally
            {
                DataAccess.CloseConnection(ref conn);
            }
        }

        /// <summary>
        /// Builds the Report Options string from the properties to represent the ReportOptionsString structure
        /// </summary>
        /// <returns></returns>
        public string BuildReportOptionsString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append((AlignmentCheck) ? 'Y' : 'N');
            sb.Append((CashAnalysis) ? 'Y' : 'N');
            sb.Append(ConvertGrossPay());
            sb.Append((TaxablePay) ? 'T' : 'F');
            sb.Append(ConvertNarrative());
            sb.Append(ConvertFigure());
            sb.Append(ConvertMaxRate());
            sb.Append((DisplayPayslipItems) ? 'Y' : 'N');
            sb.Append((Message) ? 'Y' : 'N');
            sb.Append(ConvertLeaverOnSummary());
            sb.Append(ConvertPopulate());
            sb.Append(ConvertMultipleCopies());
            sb.Append(ExtraToDate);
            sb.Append(ConvertDeptTotalsOption());
            sb.Append(ExtraToDate2);
            sb.Append(ConvertMonthlySummary());
            sb.Append((IncludeNoOfEmployees) ? 'Y' : 'N');
            sb.Append((PopulatePaymentDeduction) ? 'T' : 'F');
            sb.Append((PopulateHoursRates) ? 'T' : 'F');
            sb.Append((DisplayHolidayRemaining) ? 'Y' : 'N');
            sb.Append((PrintUnpublishedPayslips) ? 'Y' : 'N');
            return sb.ToString();
        }

        /// <summary>
        /// Unknown letters fall back to Taxable, matching the default in SetDefaults.
        /// </summary>
        private GrossPayPrereq GetGrossPayOption(string reportOptionsString, int index)
        {
            switch (reportOptionsString[index])
            {
                case 'N':
                    return GrossPayPrereq.NIable;
                case 'G':
                    return GrossPayPrereq.TotalPayments;
                case 'T':
                    return GrossPayPrereq.Taxable;
                default:
                    return GrossPayPrereq.Taxable;

            }
        }

        private NarrativePrereq GetNarrativeOption(string reportOptionsString, int index)
        {
            switch (reportOptionsString[index])
            {
                case 'F':
                    return NarrativePrereq.Factor;
                case 'R':
                    return NarrativePrereq.Rate;
                default:
                    return NarrativePrereq.Rate;

            }
        }

        private FigurePrereq GetFigureOption(string reportOptionsString, int index)
        {
            switch (reportOptionsString[index])
            {
                case 'F':
                    return FigurePrereq.Factor;
                case 'M':
                    return FigurePrereq.RateXFactor;
                case 'R':
                    return FigurePrereq.Rate;
                default:
                    return FigurePrereq.RateXFactor;
            }
        }

        /// <summary>
        /// Returns -1 for All Rates or the number represented at the index
        /// </summary>
        /// <param name="reportOptionsString"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private int GetMaxRates(string reportOptionsString, int index)
        {
            int maxValue = 0;

            if (int.TryParse(reportOptionsString[index].ToString(), out maxValue))
            {
                return maxValue;
            }
            else
            {
                return -1; // Probably 'A' which is all fields
            }

        }

        /// <summary>
        /// 'M' is accepted but maps to Y, so an 'M' is saved back as 'Y'.
        /// </summary>
        private LeaversOnSummaryPrereq GetLeaverSummaryOption(string reportOptionsString, int index)
        {
            switch (reportOptionsString[index])
            {
                case 'L':
                    return LeaversOnSummaryPrereq.L;
                case 'N':
                    return LeaversOnSummaryPrereq.N;
                case 'Y':
                    return LeaversOnSummaryPrereq.Y;
                case 'M':
                default:
                    return LeaversOnSummaryPrereq.Y;

            }
        }

        private PopulatePrereq GetPopulateOption(string reportOptionsString, int index)
        {
            switch (reportOptionsString[index])
            {
                case 'P':
                    return PopulatePrereq.P;
                case 'T':
                    return PopulatePrereq.T;
                default:
                    return PopulatePrereq.P;
            }
        }

        private MultipleCopiesPrereq GetMultipleCopiesOption(string reportOptionsString, int index)
        {
            switch (reportOptionsString[index])
            {
                case 'J':
                    return MultipleCopiesPrereq.J;
                case 'P':
                    return MultipleCopiesPrereq.P;
                default:
                    return MultipleCopiesPrereq.J; // Job is the default
            }
        }

        /// <summary>
        /// 'H' decodes to AllPayments, which ConvertDeptTotalsOption writes back as 'H', so
        /// AllPayments is kept across a save.
        /// </summary>
        private DeptCompanyTotalsPrereq GetDepTotalsOption(string reportOptionsString, int index)
        {
            switch (reportOptionsString[index])
            {
                case 'C':
                    return DeptCompanyTotalsPrereq.Company;
                case 'D':
                    return DeptCompanyTotalsPrereq.Department;
                case 'N':
                    return DeptCompanyTotalsPrereq.Employee;
                case 'H':
                    return DeptCompanyTotalsPrereq.AllPayments;
                default:
                    return DeptCompanyTotalsPrereq.Employee;
            }
        }

        private MonthlySummaryPrereq GetMonthlySummaryOption(string reportOptionsString, int index)
        {
            switch (reportOptionsString[index])
            {
                case 'M':
                    return MonthlySummaryPrereq.M;
                case 'P':
                    return MonthlySummaryPrereq.P;
                default:
                    return MonthlySummaryPrereq.M;
            }
        }

        private string ConvertGrossPay()
        {
            switch (GrossPay)
            {
                case GrossPayPrereq.Taxable:
                    return "T";
                case GrossPayPrereq.NIable:
                    return "N";
                case GrossPayPrereq.TotalPayments:
                    return "G";
                default:
                    return "T"; // Default
            }
        }

        private string ConvertNarrative()
        {
            switch (Narrative)
            {
                case NarrativePrereq.Factor:
                    return "F";
                case NarrativePrereq.Rate:
                    return "R";
                default:
                    return "R";
            }
        }

        private string ConvertFigure()
        {
            switch (Figure)
            {
                case FigurePrereq.Factor:
                    return "F";
                case FigurePrereq.RateXFactor:
                    return "M";
                case FigurePrereq.Rate:
                    return "R";
                default:
                    return "M";
            }
        }

        /// <summary>
        /// Any negative value is written as 'A'; a value of 10 or more writes two characters and
        /// shifts every later position.
        /// </summary>
        private string ConvertMaxRate()
        {
            if (MaxRates < 0)
            {
                return "A";
            }
            else
            {
                return MaxRates.ToString("0");
            }
        }

        private string ConvertLeaverOnSummary()
        {
            switch (LeaversOnSummary)
            {
                case LeaversOnSummaryPrereq.L:
                    return "L";
                case LeaversOnSummaryPrereq.N:
                    return "N";
                case LeaversOnSummaryPrereq.Y:
                    return "Y";
                default:
                    return "Y";
            }
        }

        private string ConvertPopulate()
        {
            switch (Populate)
            {
                case PopulatePrereq.P:
                    return "P";
                case PopulatePrereq.T:
                    return "T";
                default:
                    return "P"; // Default is All with Single Payslip
            }
        }

        private string ConvertMultipleCopies()
        {
            switch (MultipleCopies)
            {
                case MultipleCopiesPrereq.J:
                    return "J";
                case MultipleCopiesPrereq.P:
                    return "P";
                default:
                    return "J"; // Job is the default
            }
        }

        private string ConvertDeptTotalsOption()
        {
            switch (DeptCoTotals)
            {
                case DeptCompanyTotalsPrereq.Company:
                    return "C";
                case DeptCompanyTotalsPrereq.Department:
                    return "D";
                case DeptCompanyTotalsPrereq.Employee:
                    return "N";
                case DeptCompanyTotalsPrereq.AllPayments:
                    return "H";
                default:
                    return "N";
            }
        }

        private string ConvertMonthlySummary()
        {
            switch (MonthlySummary)
            {
                case MonthlySummaryPrereq.M:
                    return "M";
                case MonthlySummaryPrereq.P:
                    return "P";
                default:
                    return "M";
            }
        }

        #endregion

    }
}
