namespace ReportEngine.Common.Utilities
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using ReportEngine;
    using ReportEngine.Common.Enums;
    using ReportEngine.Common.Forms;
    using ReportEngine.Common.ConvertedItems;

    [ClassInterface(ClassInterfaceType.AutoDual)]
	[System.Runtime.InteropServices.Guid("A893CB37-0383-41AD-A090-765702243F86")]
	[ComVisible(true)]
	[ProgId("ReportEngineCommon.ReportOptions")]
	public class ReportOptions
	{
		/// <summary>
		/// Backing field shared by CompanyDBPath and DBPath, so writing either changes both.
		/// </summary>
		private string _dbPath = "";

		#region Public Fields

		public string CompanyDBPath
		{
			get { return _dbPath; }
			set { _dbPath = value; }
		}
		public string DBPath
		{
			get
			{
				// Any RepoLocation with non-whitespace text wins. After setting DBPath to "a" with
				// RepoLocation "b", DBPath reads "b" while CompanyDBPath reads "a".
				if ( !String.IsNullOrWhiteSpace(RepoLocation) )
				{
					return RepoLocation;
				}

				return _dbPath;
			}
			set { _dbPath = value; }
		}
		public string RepoLocation { get; set; }
		public string RDLCLocation { get; set; }
		public Output_Destination OutputDestination { get; set; }
		public Output_FileType ExportOutputType { get; set; }
		public bool IsTestMode { get; set; }
		public int Page { get; set; }
        public bool Page1NotRequired { get; set; }
		public bool IsQuickReport { get; set; }

		/// <summary>
		/// Work period start date.
		/// </summary>
		public DateTime StartDate { get; set; }

		/// <summary>
		/// work period end date.
		/// </summary>
		public DateTime EndDate { get; set; }

		/// <summary>
		/// used for custom date range.
		/// </summary>
		public DateTime FromDate { get; set; }

		/// <summary>
		/// used for custom date range.
		/// </summary>
		public DateTime ToDate { get; set; }

		/// <summary>
		/// determines if custom date range should be used
		/// </summary>
		public bool UseFromAndToDates { get; set; }
		/// <summary>
		/// current weekly period
		/// </summary>
		public int WeekNo { get; set; }

		/// <summary>
		/// the end of a range of weekly periods
		/// </summary>
		public int HistoryWeekTo { get; set; }

        /// <summary>
        /// Current monthly period
        /// </summary>
		public int MonthNo { get; set; }

		/// <summary>
		/// the end of a range of monthly periods
		/// </summary>
		public int HistoryMonthTo { get; set; }

		/// <summary>
		/// True when either period number is positive; zero or negative counts as not selected.
		/// </summary>
		public bool PeriodSelected
		{
			get
			{
				if ( WeekNo > 0 ||
					 MonthNo > 0 )
				{
					return true;
				}

				return false;
			}
		}

		public bool BothPeriodsSelected
		{
			get
			{
				if ( WeekNo > 0 &&
					 MonthNo > 0 )
				{
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// A positive weekly number wins. WeekNo 3 with MonthNo 5 gives 3, WeekNo 0 with MonthNo 5
		/// gives 5, and both 0 give 0.
		/// </summary>
		public int PeriodNo
		{
			get
			{
				if ( WeekNo > 0 )
				{
					return WeekNo;
				}

				return MonthNo;
			}
		}

		public int TaxYear { get; set; }

	    public int QuartlyMonthPeriods { get; set; }

		public SortOrder Order { get; set; }
		public bool CostingAndPage2 { get; set; }
		public bool Costing { get; set; }
		public bool ResetData { get; set; }
		public int FundNo { get; set; }
		public int SubmissionNo { get; set; }
		public DateTime BankDate { get; set; }
		public bool IncludeLeavers { get; set; }
		public bool UseDatesForMonthEndCalculation { get; set; }
		public EmailFilterOption EmailFilter { get; set; }
		public int SingleEmployee { get; set; }
		public bool SeperateFiles;
		public EmployeeSelectionType EmployeeSelection { get; set; }
	    /// <summary>
	    /// Generic lists are hidden from COM, so COM callers change these through the Add, Remove,
	    /// Clear and Set methods below.
	    /// </summary>
	    [ComVisible(false)]
		public List<int> IncludedEmployees { get; set; }
	    [ComVisible(false)]
		public List<int> SelectedEmployees { get; set; }
		public CompanyReturns CompanyReturnsList { get; set; }
		public DynamicParameters DynamicParameters { get; set; }
		public bool CloseOnPrint { get; set; }
		public bool DontShowPage { get; set; }
		public bool FirstPage { get; set; }
		public string PayslipMessage { get; set; }
		public bool TypeNotValid { get; set; }
		public string DBPathLog { get; set; }
		public string DBPathReportLibrary { get; set; }
		public string ApplicationPath { get; set; }
		
		/// <summary>
		/// Built from ApplicationPath plus a backslash: an ApplicationPath of X gives
		/// X\ReportLogging\log.txt. A trailing backslash on ApplicationPath is not trimmed, so it
		/// yields a doubled one.
		/// </summary>
		public string ErrorLogPath
		{
			get
			{
				return this.ApplicationPath + "\\ReportLogging\\log.txt";
			}
		}

		public bool LoggingEnabled
		{
            // Override logging to always log
			get { return true; }
		}

		public int OperatorID { get; set; }
		public int CompanyID { get; set; }
        public Dictionary<string, string> BatchPrintCompanies { get; set; }
		public PackageName Package { get; set; }
		public int BureauOperatorId { get; set; }
		public int BureauCompanyId { get; set; }
		public string BureauSelectedCompanies { get; set; }
		public BureauStatusSelection BureauStatus { get; set; }
		public string BureauEmployeeSelection { get; set; }
        public bool BureauRemoveDemoCompany { get; set; }
		public BureauSortOrder BureauOrder { get; set; }
        public ExportFormats ExportFormat { get; set; }
        public ExportDestinations ExportDestination { get; set; }
        public string ExportFileLocation { get; set; }
        public string PrinterName { get; set; }
        public int PrintCopies { get; set; }
        public string CalendarMonthName { get; set; }
        public int CalendarYear { get; set; }
        public bool IsBespoke { get; set; }
        public int BespokeReportId { get; set; }
        public string BespokePublishingFileName { get; set; }
        public string BespokeWhereClause { get; set; }
        public bool AddCompanyPrefixToExport { get; set; }
        public ProgressForm ReportProgressForm { get; set; }
        
        /// <summary>
        /// Gets or sets the Payroll Product that this report has been generated for.
        /// </summary>
        public Product PayrollProduct
        {
		    get { return _payrollProduct; }
            // The setter assigns EngineResourceManager.PayrollProduct before storing the value;
            // the getter reads only the local field.
            set
            {
                EngineResourceManager.PayrollProduct = value;
                _payrollProduct = value;
            }
        }

        private Product _payrollProduct;
        
		public OpenPAYEConfig OpenPAYEConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the Additional Selection Criteria.
        /// </summary>
        /// <value>
        /// The Additional Selection Criteria.
        /// </value>
        public string AdditionalSelectionCriteria { get; set; }

        public int LibraryId { get; set; }

        public bool EmailPayslips { get; set; }
        
        /// <summary>
        /// When true, PayslipPublisher shows no dialogs and queues messages through
        /// AddReportPackError instead.
        /// </summary>
        public bool IsReportPackPrint { get; set; }

        public string ReportPackBACSOutputLocation { get; set; }

        public DateTime WorkPeriodStartDateForBureau { get; set; }

        public DateTime WorkPeriodEndDateForBureau { get; set; }

        /// <summary>
        /// Set by PayslipPublisher in report-pack runs when some employees have no email address.
        /// </summary>
        public bool ReportPackGenerateNonEmailEmployees { get; set; }

        public string ReportPackReportPassword { get; set; }

        public string CompanyName { get; set; }

        /// <summary>
        /// Hidden from COM; COM callers read the messages through ReportPackErrors.
        /// </summary>
        [ComVisible(false)]
        public List<string> ReportPackErrorsList { get; set; }

        public bool DontShowProgress { get; set; }

        public CompanyBACSOptions CompanyBACSOptions { get; set; }

        #endregion

        #region Properties
        /// <summary>
        /// Creates the list if needed and returns a new array copy, so changing the returned array
        /// does not change the list.
        /// </summary>
        public string[] ReportPackErrors
        {
            get
            {
                if(ReportPackErrorsList == null)
                {
                    ReportPackErrorsList = new List<string>();
                }
                return ReportPackErrorsList.ToArray();
            }
        }
        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Copies the given values onto the object and resets other settings to fixed defaults.
        /// Those defaults are: empty selected employees, a new CompanyReturns, empty bureau
        /// selection and printer name, zero copies, not bespoke with id -1, no configuration, no
        /// emailed payslips, disk PDF export, no report pack and progress shown. IncludedEmployees,
        /// BatchPrintCompanies, PayrollProduct and the report-pack error list keep their earlier
        /// values.
        /// </summary>
        public void Initialise(string rdlcLocation,
		    string dbPath,
		    string repoLocation,
		    Output_Destination destination,
		    Output_FileType fileType,
            int page, bool page1NotRequired, bool isQuickReport,
		    DateTime startDate,
		    DateTime endDate,
		    DateTime fromDate,
		    DateTime toDate,
		    SortOrder order,

		    int weekNo,
		    int monthNo,
		    int histWeekTo,
		    int histMonthTo,
		    bool useFromAndToDates,
		    int taxYear,
		    int fundNo,
		    DateTime weekStart,
		    DateTime weekEnd,
		    DateTime week2Start,
		    DateTime week2End,
		    DateTime week4Start,
		    DateTime week4End,
		    DateTime monthStart,
		    DateTime monthEnd,
		    LetterCategory aeLetterCategory,
			string dBPathLog,
			string dBPathReportLibrary,
			int calendarYear,
			string calendarMonthName,
			string applicationPath,
			int operatorID,
			int companyID,
			string companyName)
		{
			this.RDLCLocation = rdlcLocation;
			// Writes the shared backing field, so CompanyDBPath also takes this value. The next
			// line may still make DBPath read RepoLocation instead.
			this.DBPath = dbPath;
			this.RepoLocation = repoLocation;
			this.OutputDestination = destination;
			this.ExportOutputType = fileType;
			this.Page = page;
            this.Page1NotRequired = page1NotRequired;
			this.IsQuickReport = isQuickReport;
			this.StartDate = startDate;
			this.EndDate = endDate;
			this.FromDate = fromDate;
			this.ToDate = toDate;
			this.Order = order;
			this.WeekNo = weekNo;
			this.MonthNo = monthNo;
			this.HistoryWeekTo = histWeekTo;
			this.HistoryMonthTo = histMonthTo;
			this.UseFromAndToDates = useFromAndToDates;
			this.TaxYear = taxYear;
			this.FundNo = fundNo;
			// Replaces any earlier selection with an empty list.
			SelectedEmployees = new List<int>();
			CalendarYear = calendarYear;
			CalendarMonthName = calendarMonthName;
			CompanyReturnsList = new CompanyReturns();
			this.DBPathLog = dBPathLog;
			this.DBPathReportLibrary = dBPathReportLibrary;
			this.ApplicationPath = applicationPath;
			this.OperatorID = operatorID;
			this.CompanyID = companyID;
			this.BureauSelectedCompanies = "";
			this.PrinterName = "";
			this.PrintCopies = 0;
			this.IsBespoke = false;
			this.BespokeReportId = -1;
			AddCompanyPrefixToExport = false;
			this.OpenPAYEConfiguration = null;
			this.EmailPayslips = false;
            this.ExportDestination = ExportDestinations.Disk;
		    this.ExportFormat = ExportFormats.PDF;
		    this.IsReportPackPrint = false;
            this.DontShowProgress = false;
		    this.CompanyName = companyName;
        }

	    /// <summary>
	    /// Creates the list on first use. A duplicate id is added again, since List.Add does not
	    /// check.
	    /// </summary>
	    public void AddSelectedEmployee(int id)
	    {
            if (SelectedEmployees == null)
            {
                SelectedEmployees = new List<int>();
            }

	        this.SelectedEmployees.Add(id);
	    }

        /// <summary>
        /// Removes only the first matching id; an id that is not present leaves the list unchanged.
        /// </summary>
        public void RemoveSelectedEmployee(int id)
        {
            if (SelectedEmployees == null)
            {
                SelectedEmployees = new List<int>();
            }

            this.SelectedEmployees.Remove(id);
        }

        public void ClearSelectedEmployees()
        {
            if (SelectedEmployees == null)
            {
                SelectedEmployees = new List<int>();
            }

            this.SelectedEmployees.Clear();
        }

	    /// <summary>
	    /// Replaces the list from an ArrayList. Each element must be an int or ToArray throws
	    /// InvalidCastException, and a null argument throws.
	    /// </summary>
	    public void SetSelectedEmployees(System.Collections.ArrayList selectedEmployees)
	    {
	        SelectedEmployees = new List<int>((int[])selectedEmployees.ToArray(typeof (int)));
	    }

        /// <summary>
        /// Same lazy pattern as the selected-employee helpers: duplicates are kept and removal
        /// takes the first match.
        /// </summary>
        public void AddIncludedEmployee(int id)
        {
            if (IncludedEmployees == null)
            {
                IncludedEmployees = new List<int>();
            }

            this.IncludedEmployees.Add(id);
        }

        public void RemoveIncludedEmployee(int id)
        {
            if (IncludedEmployees == null)
            {
                IncludedEmployees = new List<int>();
            }

            this.IncludedEmployees.Remove(id);
        }

        public void ClearIncludedEmployees()
        {
            if (IncludedEmployees == null)
            {
                IncludedEmployees = new List<int>();
            }

            this.IncludedEmployees.Clear();
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if the company id is already present, while
        /// removing an unknown id does nothing.
        /// </summary>
        public void AddIncludedCompanyToBatch(string id, string location)
        {
            if (BatchPrintCompanies == null)
            {
                BatchPrintCompanies = new Dictionary<string, string>();
            }

            this.BatchPrintCompanies.Add(id, location);
        }

        public void RemoveIncludedCompanyFromBatch(string id)
        {
            if (BatchPrintCompanies == null)
            {
                BatchPrintCompanies = new Dictionary<string, string>();
            }

            this.BatchPrintCompanies.Remove(id);
        }

        public void ClearIncludedCompaniesFromBatch()
        {
            if (BatchPrintCompanies == null)
            {
                BatchPrintCompanies = new Dictionary<string, string>();
            }

            this.BatchPrintCompanies.Clear();
        }

        /// <summary>
        /// Creates the list on first use and ignores an exact duplicate message, so repeated
        /// failures in a pack run appear once.
        /// </summary>
        public void AddReportPackError(string message)
        {
            if(ReportPackErrorsList == null)
            {
                ReportPackErrorsList = new List<string>();
            }

            if(!ReportPackErrorsList.Contains(message))
            {
                ReportPackErrorsList.Add(message);
            }
        }

        /// <summary>
        /// Empties the list, creating it first if it was null, so ReportPackErrors afterwards
        /// returns an empty array.
        /// </summary>
        public void ClearReportPackErros()
        {
            if (ReportPackErrorsList == null)
            {
                ReportPackErrorsList = new List<string>();
            }

            ReportPackErrorsList.Clear();
        }



	
	
	#endregion Public Methods
}
}
