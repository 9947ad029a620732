/*
 * Builds and runs a payroll quick report: up to ten user-defined columns per employee, read from a
 * QuickReport table and joined to employee data pulled from the company database. Settings arrive
 * as dynamic parameters in the report options. ProcessDynamicParameters copies them into the
 * properties below and rebuilds the quick report data, and the SQL builders then read those
 * properties. QuickReportSQL joins the outputs of GetFromSQL, GetWhereSQL and GetOrderBySQL, and
 * PopulateReportParameters hands the same settings to the RDLC layout. ProduceReport,
 * ProduceReportAsAdditionalPage and SetDataSources each refresh the parameters before deferring to
 * the base class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.AdvancedReports;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.Factories;
using AdvancedReportEngine;

namespace ReportEngine.Product.ReportClasses.QuickReports
{
	/// <summary>
	/// Shared base for quick reports. The public settings below are overwritten by
	/// ProcessDynamicParameters when a QuickReportData entry is present, so values set on them
	/// directly are replaced at that point.
	/// </summary>
	public abstract class AbstractQuickReport : AbstractReport
    {
        #region resources and related public properties
        /// <summary>
        /// _IsPortrait selects the Portrait variant of the layout in GetQuickRepRdlcName; the
        /// multi-period and suppress flags are only passed through as report parameters.
        /// </summary>
        public bool _IsPortrait { get; set; }
        public bool _IsMultiPeriod { get; set; } 
        public bool _SuppressIfZero { get; set; }

        /// <summary>
        /// Sort column numbers held as text, e.g. "3"; GetOrderBySQL uses them only when the order
        /// is QuickReport_Column and skips any that don't parse as an integer.
        /// </summary>
        public string _FirstSortColumn { get; set; } 
        public string _SecondSortColumn { get; set; }
        public string _ThirdSortColumn { get; set; }

        /// <summary>
        /// Captions for the ten data columns, sent to the layout as ColumnHeader1 to
        /// ColumnHeader10.
        /// </summary>
        public string _ColumnHeader1 { get; set; }
        public string _ColumnHeader2 { get; set; }
        public string _ColumnHeader3 { get; set; }
        public string _ColumnHeader4 { get; set; }
        public string _ColumnHeader5 { get; set; }
        public string _ColumnHeader6 { get; set; }
        public string _ColumnHeader7 { get; set; }
        public string _ColumnHeader8 { get; set; }
        public string _ColumnHeader9 { get; set; }
        public string _ColumnHeader10 { get; set; }

        public string _WhoBy { get; set; }
        public string _ReportTitle { get; set; }
                
        /// <summary>
        /// Selection text used as the WHERE clause when a quick-report selection applies (see
        /// GetWhereSQL); it is set to empty when the parameter is absent.
        /// </summary>
        public string _EmployeeSelection { get; set; } 
        /// <summary>
        /// The general table/join text and comma-separated TABLE.FIELD list; the QR-prefixed pair
        /// below is used instead when _QuickRepSQLExists is true.
        /// </summary>
        public string _TableAndJoins { get; set; }
        public string _ExtraFieldsUsed { get; set; }

        public string _QRTableAndJoins { get; set; }
        public string _QRExtraFieldsUsed { get; set; }

        public bool _MarkLeavers { get; set; }
        public bool _IncludeEmployeeCount { get; set; }


        /// <summary>
        /// Chooses the QR-prefixed selection, joins and fields over the general ones in GetFromSQL
        /// and GetWhereSQL.
        /// </summary>
        public bool _QuickRepSQLExists { get; set; } 
        /// <summary>
        /// Created up front so CreateQuickReportData and GetOrderBySQL have an object before
        /// ProcessDynamicParameters swaps in the one from the options.
        /// </summary>
        private QuickReportData _QuickReportData = new QuickReportData(); 

        public bool _SurnameOnly { get; set; } 

        #endregion //resources and related public properties

        #region constructors and public overriden properties

        /// <summary>
        /// Adds no state of its own; the quick report settings are loaded later by
        /// ProcessDynamicParameters.
        /// </summary>
        public AbstractQuickReport(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }


        /// <summary>
        /// Two datasets: HeaderDataSet from the master database and QuickReportDataSet from the
        /// payroll database. Each call rebuilds QuickReportSQL, so it reflects the settings current
        /// at that moment.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                List<SQLStatement> SQLs = new List<SQLStatement>();
                SQLs.Add(new SQLStatement(DBType.Master, "HeaderDataSet", CompanySQL));
                SQLs.Add(new SQLStatement(DBType.Payroll, "QuickReportDataSet", QuickReportSQL));
                return SQLs;
            }
        }
        
		public override ReportType Type
		{
			get
			{
                return ReportType.ReportEngine;
			}
		}
		/// <summary>
		/// Defers to ReportDescriptionOverride from the base class; QuickReport overrides this with
		/// its own name.
		/// </summary>
		public override string ReportDescription
		{
			get
			{
                return ReportDescriptionOverride;
			}
		}
        #endregion //constructors and public overriden properties

        #region semi-abstract and overriden methods and properties
        /// <summary>
        /// Sets Company SQL string
        /// </summary>
        public virtual string CompanySQL
        {
            // Reads every Company column; virtual so a derived report can narrow it.
            get { return "SELECT * FROM Company"; }
        }

        /// <summary>
        /// Builds the SQL string for the quick report data
        /// </summary>
        protected string QuickReportSQL
        {
            get
            {
                // The three clauses are built separately and appended after the SELECT list in
                // FROM, WHERE, ORDER BY order.
                string OrderBySQL = GetOrderBySQL();
                string WhereSQL = GetWhereSQL();
                string FromSQL = GetFromSQL();
                // The DataEmps columns here must come from the derived table built by GetFromSQL,
                // which always selects EmployeeCode, Surname, Forename1, Forename2 and
                // ActiveStatus. Each of the ten columns arrives as an IsText flag plus a Text and
                // a Numeric value.
                string SelectSQL = " SELECT QuickReport.EmployeeNo,Column1IsText,Column1Text,Column1Numeric,Column2IsText,Column2Text,Column2Numeric,Column3IsText,Column3Text,Column3Numeric,Column4IsText,Column4Text,Column4Numeric,Column5IsText,Column5Text,Column5Numeric,Column6IsText,Column6Text,Column6Numeric,Column7IsText,Column7Text,Column7Numeric,Column8IsText,Column8Text,Column8Numeric,Column9IsText,Column9Text,Column9Numeric,Column10IsText,Column10Text,Column10Numeric,QuickReport.GroupOn,QuickReport.GroupOnName,QuickReport.PayrollDate,QuickReport.PeriodNo,DataEmps.EmployeeCode,DataEmps.Surname,DataEmps.Forename1,DataEmps.Forename2,DataEmps.ActiveStatus ";
                SelectSQL = SelectSQL + FromSQL + WhereSQL + OrderBySQL;
                return SelectSQL;
            }
        }

        public override IReport MakeAdditionalPage(ReportType type, ReportPrerequisites preReq, ReportOptions options, string reportName)
        {
            // The name is passed through Tools.GetSafeFileName before the factory builds the extra
            // page.
            return ReportFactory.Make(type, preReq, options, Tools.GetSafeFileName(reportName));
        }

        public override bool PrepareReport(string reportName)
        {
            // Publishing goes straight to PublishToDirectory. Otherwise the layout file
            // ReportLocation + name + ".rdlc" is opened read-only and the data sources are loaded,
            // which refreshes the dynamic parameters first.
            if (Publish)
            {
                return PublishToDirectory(reportName);
            }
            else
            {
                ReportStream = new FileStream(ReportLocation + reportName + ".rdlc", FileMode.Open, FileAccess.Read);
                DataSources = SetDataSources();
                return true;
            }
        }

        public override bool PrepareAdvancedReport(string reportName)
        {
            // For an .rdlx name in any case, a sibling file with "e" appended is used instead when
            // it exists, e.g. Report.rdlx becomes Report.rdlxe.
            if (reportName.ToLower().EndsWith(".rdlx"))
            {
                string reportNameE = reportName + "e";
                if (File.Exists(reportNameE))
                {
                    reportName = reportNameE;
                }
            }

            // Margins are loaded before the engine is created from this report, its SqlWhere and
            // its sort order.
            LoadMargins();

            AdvancedReportEngine = new Engine(this, reportName, SqlWhere, GetSortOrder(), null);

            // The prepared report is kept in AdvancedReport; PrintAdvancedReport later prints
            // through the same engine, so this method must run first.
            AdvancedReport = AdvancedReportEngine.PrepareReport(EarnieReportParameters, 0, "ALL");

            return true;
        }

        protected override void PrintAdvancedReport()
        {
            AdvancedReportEngine.PrintReport();
        }

        public override bool PerformPreProcessing()
        {
            // Only reports 75% progress; no pre-processing is done here.
            ReportPercentageCompleted(75);
            return true;
        }

        public override string GetQuickRepRdlcName(string reportName)
        {
            string sReportName = reportName;
            // E.g. "QuickReport" becomes "QuickReportPortrait" when portrait format was requested.
            if (_IsPortrait)
            {
                sReportName = reportName + "Portrait";
            }
            return sReportName;
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            try
            {
                //Parameters
                ReportParameter pDetailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
                ReportParameter pOrderType = new ReportParameter("Order", Options.Order.ToString());
                ReportParameter pWeekNo = new ReportParameter("WeekNo", Options.WeekNo.ToString());
                ReportParameter pMonthNo = new ReportParameter("MonthNo", Options.MonthNo.ToString());
                ReportParameter pIsMultiPeriod = new ReportParameter("MultiPeriod", _IsMultiPeriod.ToString());

                ReportParameter pSuppressIfZero = new ReportParameter("SuppressIfZero", _SuppressIfZero.ToString());

                ReportParameter pColumnHeader1 = new ReportParameter("ColumnHeader1", _ColumnHeader1);
                ReportParameter pColumnHeader2 = new ReportParameter("ColumnHeader2", _ColumnHeader2);
                ReportParameter pColumnHeader3 = new ReportParameter("ColumnHeader3", _ColumnHeader3);
                ReportParameter pColumnHeader4 = new ReportParameter("ColumnHeader4", _ColumnHeader4);
                ReportParameter pColumnHeader5 = new ReportParameter("ColumnHeader5", _ColumnHeader5);
                ReportParameter pColumnHeader6 = new ReportParameter("ColumnHeader6", _ColumnHeader6);
                ReportParameter pColumnHeader7 = new ReportParameter("ColumnHeader7", _ColumnHeader7);
                ReportParameter pColumnHeader8 = new ReportParameter("ColumnHeader8", _ColumnHeader8);
                ReportParameter pColumnHeader9 = new ReportParameter("ColumnHeader9", _ColumnHeader9);
                ReportParameter pColumnHeader10 = new ReportParameter("ColumnHeader10", _ColumnHeader10);

                ReportParameter pWhoBy = new ReportParameter("WhoBy", _WhoBy);
                ReportParameter pReportTitle = new ReportParameter("ReportTitle", _ReportTitle);
                ReportParameter pHistoryWeekTo = new ReportParameter("ToWeekNo", Options.HistoryWeekTo.ToString());
                ReportParameter pHistoryMonthTo = new ReportParameter("ToMonthNo", Options.HistoryMonthTo.ToString());
                ReportParameter pMarkLeavers = new ReportParameter("MarkLeavers", _MarkLeavers.ToString());
                ReportParameter pIncludeEmployeeCount = new ReportParameter("IncludeEmployeeCount", _IncludeEmployeeCount.ToString());
                ReportParameter pSurnameOnly = new ReportParameter("SurnameOnly", _SurnameOnly.ToString());

                // All 23 parameters are set in one call.
                report.SetParameters(new ReportParameter[] {  pWeekNo, pMonthNo, pOrderType, pDetailLevel, pIsMultiPeriod, pSuppressIfZero,
                                                                pColumnHeader1, pColumnHeader2, pColumnHeader3, pColumnHeader4, pColumnHeader5 
                                                                , pColumnHeader6, pColumnHeader7, pColumnHeader8, pColumnHeader9, pColumnHeader10
                                                                , pWhoBy, pReportTitle , pHistoryWeekTo, pHistoryMonthTo, pMarkLeavers, pIncludeEmployeeCount, pSurnameOnly});
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override bool ProduceReport()
        {
            // Loads the settings and rebuilds the quick report data before the base class produces
            // the report.
            ProcessDynamicParameters(Options);
            return base.ProduceReport();
        }

        public override bool ProduceReportAsAdditionalPage(string reportName)
        {
            ProcessDynamicParameters(Options);
            // The portrait choice is only known after ProcessDynamicParameters, so the layout name
            // is resolved after that call.
            reportName = GetQuickRepRdlcName(reportName);
            return base.ProduceReportAsAdditionalPage(reportName);
        }

        private bool CreateQuickReportData()
        {
            // Fills _QuickReportData through DatabaseAdmin. On an exception the message is shown
            // in a message box and false is returned instead of throwing.
            DatabaseAdmin admin = new DatabaseAdmin(Options);
            try
            {
                admin.CreateQuickReportData(_QuickReportData); 

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to print report, An Error Occurred during Create Quick Report Data. "
                                + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            return false;
        }
        private string GetWhereSQL()
        {
            string WhereSQL = "";
            string WorkA = "";
            string WorkB;
            
            // Starts true, so when there are no additional criteria the quick-report employee
            // selection is used.
            bool IsGetQuickRepData = true; 

            string WorkBetween = "";
            if (!(string.IsNullOrWhiteSpace(Options.AdditionalSelectionCriteria)))
            {
                // Only the last 20 characters, lowercased, are tested for a "between X and Y"
                // ending. E.g. "Employees.DepartmentNo between 1 and 5" ends in "ntno between 1
                // and 5", which matches. The digits are optional in the pattern.
                WorkBetween = Options.AdditionalSelectionCriteria.Substring(Math.Max(0, Options.AdditionalSelectionCriteria.Length - 20)).ToLower();
                IsGetQuickRepData = Regex.IsMatch(WorkBetween, "between [0-9]* and [0-9]*");  
            }

            // Either flag picks the quick-report selection and the QR field list; otherwise the
            // raw additional criteria and the general field list are used.
            if ((_QuickRepSQLExists) || (IsGetQuickRepData == true))
            {
                WorkA = _EmployeeSelection.ToUpper();
                WorkB = _QRExtraFieldsUsed.ToUpper();
            }
            else
            {
                if (!(string.IsNullOrWhiteSpace(Options.AdditionalSelectionCriteria)))
                {
                    WorkA = Options.AdditionalSelectionCriteria.ToUpper();
                }
                WorkB = _ExtraFieldsUsed.ToUpper();
            }

            if (WorkA.Trim() != "")
            {
                // The text is uppercased first, so "EMPLOYEES." catches any casing of the table
                // prefix and points it at the DataEmps alias.
                WhereSQL = " WHERE " + WorkA.Replace("EMPLOYEES.", "DataEmps.") + " ";
            
            
                // Each TABLE.FIELD item also has its table prefix repointed. E.g. the field
                // EmployeePayments.Gross turns "EMPLOYEEPAYMENTS.GROSS > 0" into "DataEmps.GROSS >
                // 0". This runs only when there is a WHERE clause, and items without a dot are
                // skipped.
                if (WorkB.Trim() != "")
                {
                    char[] SplitDelim = ",".ToCharArray();
                    string[] SplitArray = WorkB.Split(SplitDelim);
                    if (SplitArray.Length >= 1)
                    {
                        for (int Idx = 1; Idx <= SplitArray.Length; Idx++)
                        {
                            string SplitItem = SplitArray[Idx - 1].Trim();
                            if (SplitItem != "")
                            {
                                int DotPos = SplitItem.IndexOf(".");
                                if (DotPos >= 0)
                                {
                                    string TableName = SplitItem.Substring(0, DotPos).Trim();
                                    WhereSQL = WhereSQL.Replace(TableName.ToUpper() + ".", "DataEmps.") + " ";
                                }
                            }
                        }
                    }
                }
            }


            
            return WhereSQL;
        }
        private string GetFromSQL()
        {
            // EMPLOYEES is the source used when no join text is given.
            string JoinTables = "EMPLOYEES";
            string[] SplitArray;
            char[] SplitDelim = ",".ToCharArray();
            // The field list and join text come from the same pair as in GetWhereSQL: QR-prefixed
            // when _QuickRepSQLExists, general otherwise. Unlike GetWhereSQL, a between-style
            // criterion does not change that choice here.
            if (_QuickRepSQLExists)
            {
                SplitArray = _QRExtraFieldsUsed.ToUpper().Split(SplitDelim);
                if (!string.IsNullOrWhiteSpace(_QRTableAndJoins))
                {
                    JoinTables = _QRTableAndJoins.ToUpper();
                }
            }
            else
            {
                SplitArray = _ExtraFieldsUsed.ToUpper().Split(SplitDelim);
                if (!string.IsNullOrWhiteSpace(_TableAndJoins))
                {
                    JoinTables = _TableAndJoins.ToUpper();
                }
            }

              

            // QuickReport rows are inner-joined to a derived table aliased DataEmps. That table is
            // written in bracket-and-period form and read through IN from the company database
            // file at CompanyDBPath. The opening "((" pairs with the closers after the ON clause
            // and after the department join.
            string FromSQL = " FROM ((QuickReport  INNER JOIN [ SELECT ";

            // The base employee columns, uppercased so the duplicate check below compares like
            // with like.
            string DataEmpsPara = ("Employees.EmployeeNo,Employees.EmployeeCode,Employees.Surname,Employees.Forename1," +
                                "Employees.Forename2,Employees.AccessLevel,Employees.ActiveStatus,Employees.DepartmentNo").ToUpper();

            // When the join text includes EMPLOYEEPAYMENTS, the payrun period is selected and also
            // matched to QuickReport.PeriodNo, so each payment row joins only its own period.
            bool JoinPaymentTable = JoinTables.ToUpper().Contains("EMPLOYEEPAYMENTS");
            if (JoinPaymentTable)
            {
                DataEmpsPara += ",EMPLOYEEPAYMENTS.PAYRUNPERIODNO";
            }

            if (SplitArray.Length >= 1)
            {
                for (int Idx = 1; Idx <= SplitArray.Length; Idx++)
                {
                    string SplitItem = SplitArray[Idx - 1].Trim();
                    if (SplitItem != "")
                    {
                        // This is a substring check against the joined list, so an item already
                        // contained in it, e.g. EMPLOYEES.SURNAME, is not added a second time.
                        int FieldExists = DataEmpsPara.IndexOf(SplitItem);
                        if (FieldExists == -1)
                        {
                            DataEmpsPara = DataEmpsPara + "," + SplitItem;
                        }
                    }
                }
            }

            FromSQL += DataEmpsPara;

            FromSQL += "     FROM ";
            FromSQL += JoinTables;
            FromSQL += "     IN '" + Options.CompanyDBPath + "']. AS DataEmps ";
            FromSQL += " ON DataEmps.EmployeeNo = QuickReport.EmployeeNo";
            if (JoinPaymentTable)
            {
                FromSQL += " AND DataEmps.PayrunPeriodNo = QuickReport.PeriodNo";
            }

            // The left outer join keeps employees whose DepartmentNo has no CompanyDepartments
            // row.
            FromSQL += ") LEFT OUTER JOIN COMPANYDEPARTMENTS ON COMPANYDEPARTMENTS.DEPARTMENTID = DATAEMPS.DEPARTMENTNO) ";

            return FromSQL;
        }
        private string GetOrderBySQL()
        {
            // The name of the order enum drives both the primary sort and, through its last "_"
            // segment, the name-or-code tie-break.
            string SortOrder = Options.Order.ToString();
            
            string OrderBySQL;

            if (SortOrder == "QuickReport_Column")
            {
                OrderBySQL = "";

                // The first detail line's column types decide whether each sort column sorts on
                // its Text or its Numeric field.
                QuickReportDetailLine ReportDetail = (QuickReportDetailLine)_QuickReportData.QuickReportDetailLineArray[0];

                int Column;
                // E.g. a first column "3" (text) and a second column "5" (numeric) give " ORDER BY
                // Column3Text, Column5Numeric".
                if (int.TryParse(_FirstSortColumn, out Column))
                {
                    if (ReportDetail.ColumnIsText(Column))
                    {
                        OrderBySQL = " ORDER BY Column" + _FirstSortColumn + "Text";
                    }
                    else
                    {
                        OrderBySQL = " ORDER BY Column" + _FirstSortColumn + "Numeric";
                    }
                }

                if (int.TryParse(_SecondSortColumn, out Column))
                {
                    if (ReportDetail.ColumnIsText(Column))
                    {
                        OrderBySQL = OrderBySQL + ", Column" + _SecondSortColumn + "Text";
                    }
                    else
                    {
                        OrderBySQL = OrderBySQL + ", Column" + _SecondSortColumn + "Numeric";
                    }
                }

                if (int.TryParse(_ThirdSortColumn, out Column))
                {
                    if (ReportDetail.ColumnIsText(Column))
                    {
                        OrderBySQL = OrderBySQL + ", Column" + _ThirdSortColumn + "Text";
                    }
                    else
                    {
                        OrderBySQL = OrderBySQL + ", Column" + _ThirdSortColumn + "Numeric";
                    }
                }
            }
            else
            {
                OrderBySQL = " ORDER BY GroupOnName ";
            }

            // With no parsed sort column the clause starts fresh; otherwise a comma joins the
            // tie-break. QuickReport_Column ends in "Column", so its tie-break is EmployeeCode.
            if (OrderBySQL == "")
            {
                OrderBySQL = "ORDER BY ";
            }
            else
            {
                OrderBySQL += ", ";
            }
            char[] SplitDelim = "_".ToCharArray();
            string[] SplitArray = SortOrder.Split(SplitDelim);
            // An order ending in "_Name" sorts by Surname and then Forename1; any other order ends
            // with EmployeeCode.
            if (SplitArray[SplitArray.Length - 1] == "Name")
            {
                OrderBySQL += " Surname, Forename1 ";
            }
            else
            {
                OrderBySQL += " EmployeeCode ";
            }

            return OrderBySQL;   
        }
        public override List<DataTable> SetDataSources()
        {
            // The settings are refreshed before the base class loads the data sources.
            ProcessDynamicParameters(Options); 
            return base.SetDataSources();
        }
        private void ProcessDynamicParameters(ReportOptions options)
        {
            // Without dynamic parameters nothing is loaded and the quick report data is not
            // rebuilt.
            if (options.DynamicParameters != null)
            {
                //Get from the DynamicParameters the List required and pass it on
                DynamicParameter dp;
                DynamicParameters dps;

                // A page-specific entry, e.g. "Page2QuickRepData" for page 2, holds a nested
                // parameter set; when it is missing, the top-level set is used.
                string dpName = "Page" + options.Page + "QuickRepData";
                dp = options.DynamicParameters.GetParameterByName(dpName);
                if (dp != null)
                {
                    dps = (DynamicParameters)dp.Value;
                }
                else
                {
                    dps = options.DynamicParameters;
                }

                dp = dps.GetParameterByName("QuickReportData");
                // Settings are reloaded only when QuickReportData is present. The entries read
                // without a null check must exist in that case. Sort columns keep their previous
                // values when absent, and the selection, join and field strings fall back to
                // empty.
                if (dp != null)
                {
                    _QuickReportData = (QuickReportData)dp.Value;

                    dp = dps.GetParameterByName("PortraitFormat");
                    _IsPortrait = (bool)dp.Value;

                    dp = dps.GetParameterByName("MultiPeriod");
                    _IsMultiPeriod = (bool)dp.Value;

                    dp = dps.GetParameterByName("SuppressIfZero");
                    _SuppressIfZero = (bool)dp.Value;

                    dp = dps.GetParameterByName("1stSortColumn");
                    if (dp != null)
                    {
                        _FirstSortColumn = (string)dp.Value;
                    }

                    dp = dps.GetParameterByName("2ndSortColumn");
                    if (dp != null)
                    {
                        _SecondSortColumn = (string)dp.Value;
                    }

                    dp = dps.GetParameterByName("3rdSortColumn");
                    if (dp != null)
                    {
                        _ThirdSortColumn = (string)dp.Value;
                    }

                    dp = dps.GetParameterByName("ColumnHeader1");
                    _ColumnHeader1 = (string)dp.Value;

                    dp = dps.GetParameterByName("ColumnHeader2");
                    _ColumnHeader2 = (string)dp.Value;

                    dp = dps.GetParameterByName("ColumnHeader3");
                    _ColumnHeader3 = (string)dp.Value;

                    dp = dps.GetParameterByName("ColumnHeader4");
                    _ColumnHeader4 = (string)dp.Value;

                    dp = dps.GetParameterByName("ColumnHeader5");
                    _ColumnHeader5 = (string)dp.Value;

                    dp = dps.GetParameterByName("ColumnHeader6");
                    _ColumnHeader6 = (string)dp.Value;

                    dp = dps.GetParameterByName("ColumnHeader7");
                    _ColumnHeader7 = (string)dp.Value;

                    dp = dps.GetParameterByName("ColumnHeader8");
                    _ColumnHeader8 = (string)dp.Value;

                    dp = dps.GetParameterByName("ColumnHeader9");
                    _ColumnHeader9 = (string)dp.Value;

                    dp = dps.GetParameterByName("ColumnHeader10");
                    _ColumnHeader10 = (string)dp.Value;

                    dp = dps.GetParameterByName("WhoBy");
                    _WhoBy = (string)dp.Value;

                    dp = dps.GetParameterByName("MarkLeavers");
                    _MarkLeavers = (bool)dp.Value;

                    dp = dps.GetParameterByName("IncludeEmployeeCount");
                    _IncludeEmployeeCount = (bool)dp.Value;

                    dp = dps.GetParameterByName("SurnameOnly");
                    _SurnameOnly = (bool)dp.Value;

                    dp = dps.GetParameterByName("ReportTitle");
                    _ReportTitle = (string)dp.Value;

                    dp = dps.GetParameterByName("EmployeeSelection");
                    if (dp != null)
                    {
                        _EmployeeSelection = (string)dp.Value;
                    }
                    else
                    {
                        _EmployeeSelection = "";
                    }

                    dp = dps.GetParameterByName("QRTableAndJoins");
                    if (dp != null)
                    {
                        _QRTableAndJoins = (string)dp.Value;
                    }
                    else
                    {
                        _QRTableAndJoins = "";
                    }

                    dp = dps.GetParameterByName("QRExtraFieldsUsed");
                    if (dp != null)
                    {
                        _QRExtraFieldsUsed = (string)dp.Value;
                    }
                    else
                    {
                        _QRExtraFieldsUsed = "";
                    }

                    dp = dps.GetParameterByName("QuickRepSQLExists");
                    _QuickRepSQLExists = (bool)dp.Value;

                    dp = dps.GetParameterByName("TableAndJoins");
                    if (dp != null)
                    {
                        _TableAndJoins = (string)dp.Value;
                    }
                    else
                    {
                        _TableAndJoins = "";
                    }

                    dp = dps.GetParameterByName("ExtraFieldsUsed");
                    if (dp != null)
                    {
                        _ExtraFieldsUsed = (string)dp.Value;
                    }
                    else
                    {
                        _ExtraFieldsUsed = "";
                    }
                } 
                
                // Runs whenever dynamic parameters exist, even when QuickReportData was absent,
                // using whatever _QuickReportData already holds.
                CreateQuickReportData(); 
            }
        }
        /// <summary>
        /// Returns the path and filename of where to publish the report.
        /// </summary>
        public override string PublishFilePrefix
        {
            get
            {
                // The prefix is the tax year, a space, then OpenSpacePeriodString.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(Options.TaxYear);
                sb.Append(" ");
                sb.Append(OpenSpacePeriodString);
                return sb.ToString();
            }
        }
        #endregion //semi-abstract and overriden properties
    }
}
