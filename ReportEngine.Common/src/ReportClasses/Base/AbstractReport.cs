/*
 * Produces reports from RDLC definitions. A derived class supplies the SQL statements, the
 * descriptions and the factory for later pages. This class turns Options into SQL conditions,
 * fills DataTables from the OleDb databases and sends the result to preview, printer, export or
 * publishing. ProduceReport(CallingType) is the entry point: for each company it runs
 * pre-processing, which rebuilds the REPO database and loads the page list, and then
 * ProduceReport() handles the first page itself and calls MakeAdditionalPage for each later one.
 * Each page runs PrepareReport, which opens the definition stream and fills DataSources, then
 * CreateReport, which sends the page to Options.OutputDestination and closes the streams. The one
 * Options instance is mutated throughout (company paths, Page, FirstPage, PrinterName,
 * OutputDestination) and is handed to MakeAdditionalPage, while progress goes out through
 * PercentComplete followed by Application.DoEvents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Forms;
using ReportEngine.Common.Logging;
using ReportEngine.Common.ReportClasses.AdvancedReports;
using ReportEngine.Common.Utilities;
using static ReportEngine.Common.Utilities.Delegates;
using ReportEngineCommon.Utilities;
using SQLCommandBuilder;

namespace ReportEngine.Common.ReportClasses.Base
{
    /// <summary>
    /// Summary description for AbstractReport.
    /// </summary>
	public abstract class AbstractReport : IReport
    {
        /// <summary>
        /// Backing field for ObjectReportDataSource. When set, it is added next to the DataTable
        /// sources in PreviewReport, PrintReportToPrinter and ExportSeperatePayslips, and it is
        /// passed to LoadReportIntoExportViewer on the export and print paths.
        /// </summary>
        private ReportDataSource objectReportDataSource;

        /// <summary>
        /// Raised by the ReportPercentageCompleted methods with a percentage, this report, the
        /// output destination and the export output type. Values can go past 100; for example, 110
        /// is sent after an export or a print.
        /// </summary>
        public event PercentCompleteHandler PercentComplete;

        /// <summary>
        /// Raised when the custom Export button that SetDefaultToolbarControls adds to a viewer
        /// toolbar is clicked. It passes that viewer, taken from the button's Tag.
        /// </summary>
        public event ExportReportHandler ExportBespokeReportEvent;

        /// <summary>
        /// Raised by the custom Print button added for Product.Earnie and Product.Basics viewers,
        /// passing the viewer stored in the button's Tag.
        /// </summary>
        public event ExportReportHandler PrintBespokeReportEvent;

        /// <summary>
        /// Raised by CancelReport after Options.OutputDestination has been set to Cancelled, so
        /// handlers already see the cancelled state.
        /// </summary>
        public event EventHandler ReportCancelled;

        #region Public Abstract Property Members

        /// <summary>
        /// Name of the report.
        /// Must be overrridden.
        /// </summary>
        public abstract string ReportDescription { get; }

        /// <summary>
        /// Type of report.
        /// Used for setting the size of the page shown on preview.
        /// Must be overridden
        /// </summary>
        public abstract ReportType Type {get;}

        /// <summary>
        /// E32Sys database table to be used.
        /// </summary>
        public string DefaultReportTable
        {
            // The table name chosen here is spliced into the queries of LoadMargins, SaveMargins,
            // LoadReportPrinterSettings and LoadReportPagesFromE32Sys, so both tables need the
            // columns those queries use. Only Product.Basics selects the separate table.
            get
            {
                if (Options.PayrollProduct == Product.Basics)
                {
                    return "DefaultReportTableBasics";
                }
                else
                {
                    return "DefaultReportTable";
                }
            }
        }

        /// <summary>
        /// Sql statments to run.
        /// Must be override in the derived class
        /// </summary>
        public abstract List<SQLStatement> SqlStatements {get;}

        /// <summary>
        /// Must be override in the derived class
        /// </summary>
        public abstract int ReportId { get; }

        /// <summary>
        /// Creates the report used to produce an additional page.
        /// Must be override in the derived class
        /// </summary>
        public abstract IReport MakeAdditionalPage(ReportType type, ReportPrerequisites preReq, ReportOptions options, string reportName);

		/// <summary>
		/// Sql statement
		/// </summary>
		public string EmployeeSelectionSql { get; set; }
        
        /// <summary>
        /// The location of the RDLC file used to produce the report.
        /// </summary>
        public string ReportLocation
        {
            // Read straight from Options.RDLCLocation. GetReportPath and GetPageLocation append a
            // report name to it with no separator when no year folder is found, so the value has
            // to end with a path separator for those paths to be valid.
            get
            {
				return Options.RDLCLocation;
            }
        }

        /// <summary>
        /// Page Margins
        /// </summary>
		public double PageMarginsLeftCM { get; set; }
		/// <summary>
		/// Like the left margin above, this is filled by LoadMargins and read by SetMargins. A
		/// value of -1 means nothing is stored, and SetMargins then keeps the report definition's
		/// default for that side.
		/// </summary>
		public double PageMarginsTopCM { get; set; }

        /// <summary>
        /// Leaves Options, Viewers and ExtraPageReports null. An instance built this way needs
        /// Options assigned before any member reads it, and ProduceReport cannot collect additional
        /// pages until both lists are assigned.
        /// </summary>
        public AbstractReport()
        {
            ReportDescriptionOverride = "";
        }

        /// <summary>
        /// Options is assigned before LoadReportPrinterSettings runs because that query reads
        /// DefaultReportTable and EarnieReportDescription. ReportEntry is still null at that point,
        /// so the description comes from the abstract ReportDescription through a virtual call made
        /// before the derived constructor body runs. An override must therefore not depend on
        /// fields set in that body.
        /// </summary>
        public AbstractReport(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
        {
            PreRequisites = preRequisites;
            Options = options;
            Viewers = new List<ReportViewer>();
            ExtraPageReports = new List<AbstractReport>();
            ReportDescriptionOverride = "";
            OperatorId = operatorId;
            // Printer settings are loaded only when FirstPage is set. ProduceReport sets FirstPage
            // to false after the first page and before it calls MakeAdditionalPage with the same
            // Options instance.
            if (Options.FirstPage)
            {
                LoadReportPrinterSettings();
            }
        }

        /// <summary>
        /// Flag indicating if the user has clicked cancel on the Print Setup form
        /// </summary>
        
        public bool PrintCanceled { get; set; }

        /// <summary>
        /// Dataset tables for the report
        /// </summary>
        public List<DataTable> DataSources { get; set; }

        /// <summary>
        /// Report viewers list
        /// </summary>
        public List<ReportViewer> Viewers { get; set; }

        /// <summary>
        /// Objects that reference other reports pages to get all the report pages
        /// </summary>
        public List<AbstractReport> ExtraPageReports { get; set; }

        /// <summary>
        /// Background worker reference for payslip publishing
        /// </summary>
        public BackgroundWorker PayslipPDFWorker { get; set; }

        /// <summary>
        /// Class containing all report options
        /// </summary>
        public ReportOptions Options { get; set; }

        /// <summary>
        /// Class containing all the report prerequisites
        /// </summary>
        public ReportPrerequisites PreRequisites { get; set; }

        /// <summary>
        /// Reference to the report stream
        /// This stream is used to stream the rdl, and read the contents to be passed in the local report LoadReportDefinition method
        /// </summary>
		public FileStream ReportStream { get; set; }

        /// <summary>
        /// Reference to the subreport stream
        /// This stream is used to stream the rdl, and read the contents to be passed in the local report LoadReportDefinition method
        /// </summary>
        private StreamReader SubReportStream { get; set; }

        /// <summary>
        /// List of all the report pages 
        /// </summary>
        public List<string> Pages { get; set; }

        /// <summary>
        /// List of OpenSpace FileNames
        /// </summary>
        public List<string> OpenSpaceFileNames { get; set; }

        /// <summary>
        /// List of My ePay FileNames
        /// </summary>
        public List<string> MyEpayWindowFileNames { get; set; }

        /// <summary>
        /// Report classes don't have a single DataSource so subReportIncluded cannot be used in the same way.  
        /// Thus this property is called SubReportIncluded
        /// </summary>
        public bool SubReportIncluded { get; set; }

        /// <summary>
        /// Gets or sets the sub reports included in the main report
        /// </summary>
        public List<SubReport> SubReports { get; set; }

        /// <summary>
        /// Reference to the Advanced Engine If the report is an advanced report
        /// </summary>
        public IAdvancedEngine AdvancedReportEngine { get; set; }

        /// <summary>
        /// Reference to the advanced report
        /// </summary>
        public IReport AdvancedReport { get; set; }

        /// <summary>
        /// Reference to the earnie report parameters
        /// Used for bespoke reports
        /// </summary>
        protected DynamicParameters EarnieReportParameters { get; set; }

        /// <summary>
        /// Returns the extension for the local report
        /// When set it returns either .rdlc or .rdlxe
        /// </summary>
        public string ReportFileExtension
        {
            // Depends on the virtual IsAdvancedReport, so overriding that switches every path
            // built with this extension: the year-folder probe in GetReportYear, the stream opened
            // by PrepareReport, GetPageLocation and the export viewer path.
            get
            {
                if (this.IsAdvancedReport)
                {
                    return ".rdlxe";
                }

                return ".rdlc";
            }
        }
        
        protected bool IsBatchPrint
        {
            get
            {
                // True when at least one batch company is listed. ProduceReport(CallingType) then
                // loops over those companies, and the progress offsets and error message text
                // switch to their batch forms.
                return Options.BatchPrintCompanies != null && Options.BatchPrintCompanies.Count > 0;
            }
        }

        /// <summary>
        /// Counts the companies started in the current batch loop. It is incremented before each
        /// company is produced, so it is already 1 while the first company runs. ProduceReport uses
        /// it to offset progress, and ProduceReportForCompany uses it to spot the last company.
        /// </summary>
        private int CompaniesProcessed { get; set; }

        public string EarnieReportDescription
        {
            get
            {
                // A non-blank description on the report pack entry takes priority over the derived
                // class's ReportDescription.
                string desc = (ReportEntry != null && !string.IsNullOrWhiteSpace(ReportEntry.Description)) ? ReportEntry.Description : ReportDescription;

                // Every '&' is doubled because WinForms text treats a single '&' as a mnemonic
                // marker; "Tax & NI" becomes "Tax && NI". The doubled text is also what
                // LoadMargins, SaveMargins and LoadReportPrinterSettings compare against the
                // Description column, and what GetPublishFileName uses as the default file name.
                if (desc.Contains("&"))
                {
                    desc = desc.Replace("&", "&&");
                }

                return desc;
            }
        }

        /// <summary>
        /// Report in list of reports in a report pack
        /// </summary>
        public ReportTableEntry ReportEntry { get; set; }

        /// <summary>
        /// Report Description override used for printing reports in a report pack when the description on the ReportEntry cannot be used
        /// </summary>
        public string ReportDescriptionOverride { get; set; }

        /// <summary>
        /// Returns whether the report has an override for the report page names
        /// </summary>
        public bool OverrideReportPageTitles
        {
            get
            {
                // Any non-null OverridePageName turns this on. That includes an empty string,
                // which GetDisplayName turns into a numbered "Report n" title.
                return OverridePageName != null;
            }
        }

        /// <summary>
        /// Contains the name to override the page name
        /// </summary>
        public virtual string OverridePageName
        {
            get
            {
                // Returning null keeps the titles taken from Pages. A derived class returns a
                // string to replace them in GetDisplayName.
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the object report data source
        /// </summary>
        public ReportDataSource ObjectReportDataSource
        {
            get
            {
                return objectReportDataSource;
            }
            set
            {
                objectReportDataSource = value;
            }
        }

		/// <summary>
		/// Used for payment comment components
		/// </summary>
		public int OperatorId { get; set; }
		
        #endregion

        #region SQL

        /// <summary>
        /// Sql statement containing the where condition
        /// </summary>
        public virtual string SqlWhere
        {
            // Rebuilt on every read. Each access reruns the access-level database lookup and, for
            // Product.Earnie or Product.Basics, the additional selection query, and SetDataSources
            // reads it more than once per statement.
            get
            {
                // A non-blank Options.BespokeWhereClause replaces every computed condition and is
                // only wrapped in parentheses.
                if (string.IsNullOrWhiteSpace(Options.BespokeWhereClause))
                {
                    // Each helper receives the builder before its own text is appended, so it can
                    // tell whether earlier conditions exist and prefix AND. For example, access
                    // levels 1 to 5 with employees 3 and 7 selected and no period give "(
                    // (Employees.AccessLevel >= 1 AND Employees.AccessLevel <= 5)  AND
                    // Employees.EmployeeNo IN (3,7))".
                    StringBuilder builder = new StringBuilder();
                    builder.Append(GetAccessLevelSQL(builder));
                    builder.Append(GetPeriodSQL(builder));
					builder.Append(GetEmployeeSelectionSQL(builder));
                    
                    // Additional selection criteria apply only to these two products. For any
                    // other product the condition ends after the employee selection.
                    if (Options.PayrollProduct == Product.Earnie || Options.PayrollProduct == Product.Basics)
                    {
                        builder.Append(GetAdditionalSelectionSQL(builder));
                    }
                    
                    // With no conditions the result is an empty string rather than "()". Callers
                    // such as SetDataSources and ReportDataAvailable test for that before adding
                    // WHERE.
                    if (!string.IsNullOrEmpty(builder.ToString()))
                    {
                        return "(" + builder.ToString() + ")";
                    }
                    else
                    {
                        return "";
                    }
                }
                else if (!string.IsNullOrEmpty(Options.BespokeWhereClause))
                {
                    return "(" + Options.BespokeWhereClause + ")";
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Sql used to check whether the report has data, empty to use the main data set
        /// </summary>
        public virtual string ReportDataAvailableSql
        {
            get
            {
                // An empty string makes ReportDataAvailable count the rows of the main data set's
                // own SQL. A derived class can return a different query here, and the WHERE
                // condition from SqlWhere is appended to it.
                return "";
            }
        }

        #endregion

        #region Publish PDF Properties
        /// <summary>
        /// True if the report is being documented for publishing
        /// </summary>
        public virtual bool Publish { get; set; }

        /// <summary>
        /// The employee number to publish
        /// </summary>
        public virtual int EmployeeToPublish { get; set; }

        /// <summary>
        /// Type of document being published
        /// </summary>
        public virtual PublishType PublishPDFType { get; set; }

        /// <summary>
        /// Directory to export the pdfs before publishing
        /// </summary>
        public virtual string PublishDirectory { get; set; }

        /// <summary>
        /// default file output for prepare to print to use for the relevant report
        /// </summary>
        public virtual ExportFormats PublishDefaultFormat { get; set; }

        /// <summary>
        /// OpenPAYE file type of the published document
        /// </summary>
        public virtual string OpenPAYEFileType
        {
            get
            {
                // Only payslip, P60 and P45 publishing map to a type name. Any other
                // PublishPDFType yields an empty string.
                switch (PublishPDFType)
                {
                    case PublishType.Payslip:
                        return "Payslip";
                    case PublishType.P60:
                        return "P60";
                    case PublishType.P45:
                        return "P45";
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Get the report default export method
        /// </summary>
        public virtual ExportDestinations DefaultExportDestination
        {
            get
            {
                // Disk unless a derived class overrides it. The matching format comes from
                // DefaultExportFormat.
                return ExportDestinations.Disk;
            }
        }

        /// <summary>
        /// Get the report default export file format
        /// If this report is a surpported format in OpenPAYE, then the report will also publish in this format
        /// </summary>
        public virtual ExportFormats DefaultExportFormat
        {
            get
            {
                return ExportFormats.PDF;
            }
        }

        public virtual int HelpContextId
        {
            get
            {
                return 60010;
            }
        }

        public virtual string PublishFileDirectory { get; set; }

        /// <summary>
        /// File prefix to be applied when publishing a file
        /// </summary>
        public virtual string PublishFilePrefix
        {
            get
            {
                // Empty by default, so GetPublishFileName adds nothing between the company prefix
                // and the name. OpenSpacePrefix and MyEpayWindowPrefix fall back to this value
                // unless they are overridden themselves.
                return "";
            }
        }

        /// <summary>
        /// File prefix to be applied when publishing a file to OpenSpace
        /// </summary>
        public virtual string OpenSpacePrefix
        {
            get
            {
                return PublishFilePrefix;
            }
        }

        /// <summary>
        /// File prefix to be applied when publishing a file to My ePay Window
        /// </summary>
        public virtual string MyEpayWindowPrefix
        {
            get
            {
                return PublishFilePrefix;
            }
        }

        /// <summary>
        /// Returns the company number and name so as to make a file name with company information to prefix a file to be published.
        /// </summary>
        public virtual string PublishFileCompanyPrefix
        {
            get
            {
                // Builds "<four-digit company id> - <name> - ". For CompanyID 12 and the name
                // "A/B", the slash first becomes "-", the result passes through
                // Tools.GetOpenSpaceSafeFileName, and the text is "0012 - " plus that result plus
                // " - ". A CompanyID above 9999 keeps all its digits.
                StringBuilder builder = new StringBuilder();
                builder.Append(Options.CompanyID.ToString("0000"));
                builder.Append(" - ");
                builder.Append(Tools.GetOpenSpaceSafeFileName(Options.CompanyName.Replace(@"/", @"-")));
                builder.Append(" - ");
                return builder.ToString();
            }
        }

        /// <summary>
        /// File prefix to be applied when publishing a file
        /// </summary>
        public virtual string OpenSpaceCompanyPrefix
        {
            get
            {
                return PublishFileCompanyPrefix;
            }
        }

        /// <summary>
        /// File prefix to be applied when publishing a file
        /// </summary>
        public virtual string MyEpayWindowCompanyPrefix
        {
            get
            {
                return PublishFileCompanyPrefix;
            }

        }
        /// <summary>
        /// File name to be used when publishing a file
        /// </summary>
        public virtual string PublishFileNameCustomisation
        {
            get
            {
                // An empty value makes GetPublishFileName fall back to EarnieReportDescription.
                // Any non-blank value replaces that description as the file name.
                return "";
            }
        }

        /// <summary>
        /// File name to be used when publishing a file to OpenSpace
        /// </summary>
        public virtual string OpenSpaceFileNameCustomisation
        {
            get
            {
                return PublishFileNameCustomisation;
            }
        }

        /// <summary>
        /// File name to be used when publishing a file to My ePay Window
        /// </summary>
        public virtual string MyEpayWindowFileNameCustomisation
        {
            get
            {
                return PublishFileNameCustomisation;
            }
        }

        /// <summary>
        /// File extension to be used when publishing a file
        /// </summary>
        public virtual string PublishFileExtension(ExportFormats export_format = ExportFormats.PDF)
        {
            // Maps the export format to a file extension. Excel97DataOnly shares .csv with CSV,
            // and any unlisted format falls back to .pdf.
            switch (export_format)
            {
                case ExportFormats.CSV:
                    return ".csv";
                case ExportFormats.Excel2007:
                    return ".xlsx";
                case ExportFormats.Excel97:
                    return ".xls";
                case ExportFormats.Excel97DataOnly:
                    return ".csv";
                case ExportFormats.PDF:
                    return ".pdf";
                case ExportFormats.Word2007:
                    return ".docx";
                case ExportFormats.Word97:
                    return ".doc";
                default:
                    return ".pdf";
            }
        }

        /// <summary>
        /// File extension to be used when publishing a file to OpenSpace
        /// </summary>
        public virtual string OpenSpaceFileExtension(ExportFormats export_format = ExportFormats.PDF)
        {
            // Both the OpenSpace and the MyEpayWindow extension methods defer to
            // PublishFileExtension. Overriding that one method therefore changes all three unless
            // these are overridden too.
            return PublishFileExtension(export_format);
        }

        /// <summary>
        /// File extension to be used when publishing a file to My ePay Window
        /// </summary>
        public virtual string MyEpayWindowFileExtension(ExportFormats export_format = ExportFormats.PDF)
        {
            return PublishFileExtension(export_format);
        }

        public virtual string PublishPeriodString
        {
            get
            {
                // Uses the last two digits of each period, through % 100. WeekNo 1203,
                // HistoryWeekTo 1208, MonthNo 1202 and HistoryMonthTo 0 give "Week 3 - Week 8 &
                // Month 2".
                StringBuilder builder = new StringBuilder();
                if (Options.WeekNo > 0)
                {
                    builder.Append("Week " + (Options.WeekNo % 100));
                }
                // A range end is added only when it is greater than the start. If WeekNo is 0 and
                // HistoryWeekTo is positive, the text starts with " - Week".
                if (Options.HistoryWeekTo > Options.WeekNo)
                {
                    builder.Append(" - Week " + (Options.HistoryWeekTo % 100));
                }
                if (Options.MonthNo > 0)
                {
                    if (builder.Length > 0)
                    {
                        builder.Append(" & ");
                    }
                    builder.Append("Month " + (Options.MonthNo % 100));
                }
                if (Options.HistoryMonthTo > Options.MonthNo)
                {
                    builder.Append(" - Month " + (Options.HistoryMonthTo % 100));
                }
                return builder.ToString();
            }
        }

        public virtual string OpenSpacePeriodString
        {
            get
            {
                return PublishPeriodString;
            }
        }

        public virtual string MyEpayWindowPeriodString
        {
            get
            {
                return PublishPeriodString;
            }
        }

        public virtual string PublishMonthFromPeriod
        {
            get
            {
                int monthNo = Options.MonthNo;
                // Values above 2015 are reduced to their last two digits first, so 201703 and 3
                // both give month 3.
                if (monthNo > 2015)
                {
                    monthNo = monthNo % 100;
                }

                StringBuilder sb = new StringBuilder();
                int toMonthNo = 0;

                // Month 0 maps to 4. Months 1 to 9 move forward three (1 gives 4, 9 gives 12), and
                // 10 upward move back nine (10 gives 1, 12 gives 3). The name then comes from the
                // current culture, so month 1 gives "April" under an English culture.
                if (monthNo == 0)
                {
                    toMonthNo = 4;
                }
                else if (monthNo < 10)
                {
                    toMonthNo = monthNo + 3;
                }
                else
                {
                    toMonthNo = monthNo - 9;
                }

                sb.Append(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(toMonthNo));

                return sb.ToString();
            }
        }

        public virtual string OpenSpaceMonthFromPeriod
        {
            get
            {
                return PublishMonthFromPeriod;
            }
        }

        public virtual string MyEpayWindowMonthFromPeriod
        {
            get
            {
                return PublishMonthFromPeriod;
            }
        }

        #endregion

        #region Engine Specific Properties

        /// <summary>
        /// Flag indicating if this is an advance report (RDLXE)
        /// </summary>
        public virtual bool IsAdvancedReport
        {
            get
            {
                // False by default. A derived advanced report returns true, which switches the
                // file extension, makes PreviewReport do nothing, sends PrepareReport to
                // PrepareAdvancedReport and printing to PrintAdvancedReport, and makes
                // ExportReport pass no LocalReport.
                return false;
            }
        }

        #endregion

        #region Reporting Properties

        /// <summary>
        /// Gets the data source connection strings used when producing the report
        /// </summary>
        public virtual Dictionary<string, string> DataSourceConnectionStrings { get; set; }

        /// <summary>
        /// Gets the report paramaters defined in the code prior to report generation
        /// </summary>
        public virtual List<ReportParameter> ReportParamaters { get; set; }

        /// <summary>
        /// String containing the Period No.
        /// </summary>
        public string WeekPeriodNo
        {
            get
            {
                // Returns the two characters at index 5 and 6 of the number's decimal text, so a
                // non-zero value needs at least seven digits. For example, 2017105 gives "05", and
                // zero gives "0".
                if (Options.WeekNo != 0)
                {
                    return Options.WeekNo.ToString().Substring(5, 2);
                }
                else
                {
                    return "0";
                }
            }
        }

        /// <summary>
        /// String containing the Period No.
        /// </summary>
        public string MonthPeriodNo
        {
            get
            {
                if (Options.MonthNo != 0)
                {
                    // Same two-character extraction as WeekPeriodNo, applied to Options.MonthNo.
                    return Options.MonthNo.ToString().Substring(5, 2);
                }
                else
                {
                    return "0";
                }
            }
        }

        /// <summary>
        /// String containing the Period No.
        /// </summary>
        public string HistoryWeekToPeriodNo
        {
            get
            {
                if (Options.HistoryWeekTo != 0)
                {
                    // Same two-character extraction, applied to the end of the weekly history
                    // range.
                    return Options.HistoryWeekTo.ToString().Substring(5, 2);
                }
                else
                {
                    return "0";
                }
            }
        }

        /// <summary>
        /// String containing the Period No.
        /// </summary>
        public string HistoryMonthToPeriodNo
        {
            get
            {
                if (Options.HistoryMonthTo != 0)
                {
                    // Same two-character extraction, applied to the end of the monthly history
                    // range.
                    return Options.HistoryMonthTo.ToString().Substring(5, 2);
                }
                else
                {
                    return "0";
                }
            }
        }

        #endregion

        #region Publish File Names

        /// <summary>
        /// Builds the full file name used when publishing a page of the report
        /// </summary>
        public virtual string GetPublishFileName(int pageNumber, ExportFormats export_format = ExportFormats.PDF)
        {
            // Assembles the directory, the company prefix and PublishFilePrefix, then a space
            // unless that text already ends in a backslash, then the name. With directory
            // "C:\Out\", CompanyID 12, company name "Co" (assuming the safe-name step leaves it
            // unchanged), an empty prefix, two pages, page index 1 and the description "Payslips",
            // the result is "C:\Out\0012 - Co -  Payslips Page 2.pdf".
            StringBuilder builder = new StringBuilder();
            builder.Append(PublishFileDirectory.Trim());
            builder.Append(PublishFileCompanyPrefix);
            builder.Append(PublishFilePrefix.Trim());
            if (!builder.ToString().EndsWith("\\"))
            {
                builder.Append(" ");
            }

            StringBuilder nameBuilder = new StringBuilder();
            // A blank PublishFileNameCustomisation falls back to EarnieReportDescription, which
            // carries doubled ampersands into the name.
            nameBuilder.Append(string.IsNullOrWhiteSpace(PublishFileNameCustomisation.Trim()) ? EarnieReportDescription.Trim() : PublishFileNameCustomisation.Trim());
            IncludePageNumberInPublishName(pageNumber, nameBuilder);

            // Only the name part is cleaned: each character reported by
            // Path.GetInvalidFileNameChars becomes a space. The directory and prefixes are not
            // touched, so their backslashes and drive colon survive.
            foreach (char invalidChar in Path.GetInvalidFileNameChars())
            {
                nameBuilder.Replace(invalidChar.ToString(), " ");
            }

            builder.Append(nameBuilder.ToString());

            // Removes one leading character when it is not a letter, digit or underscore; a
            // directory starting with a backslash loses that first backslash. Only the first
            // character is tested, and it is removed at most once.
            if (builder.Length > 0 && !Regex.Match(builder.ToString().Substring(0, 1), "^[a-zA-Z0-9_]*$").Success)
            {
                builder.Remove(0, 1);
            }

            builder.Append(PublishFileExtension(export_format).Trim());
            return builder.ToString();
        }

        public virtual string GetOpenSpaceFileName(int pageNumber)
        {
            // OpenSpace file names are always built with the PDF extension, whatever export format
            // is in use.
            return GetPublishFileName(pageNumber, ExportFormats.PDF);
        }

        public virtual string GetMyEpayWindowFileName(ExportFormats export_format, int pageNumber)
        {
            return GetPublishFileName(pageNumber, export_format);
        }

        /// <summary>
        /// Adds the page number to the file name when the report has more than one page
        /// </summary>
        protected virtual void IncludePageNumberInPublishName(int pageNumber, StringBuilder pageNameBuilder)
        {
            // pageNumber is zero-based, so index 0 adds " Page 1". A single-page report or a
            // negative index leaves the name unchanged.
            if (Pages.Count > 1 && pageNumber >= 0)
            {
                pageNameBuilder.Append(" Page " + (pageNumber + 1).ToString());
            }
        }

        #endregion

        #region Report Production

        /// <summary>
        /// Produces every page of the report
        /// </summary>
        public virtual bool ProduceReport()
        {
            // Pages is normally loaded beforehand by LoadReportPages. When it is null, no page is
            // produced and the method still returns true.
            bool success = true;

            if (Pages != null)
            {
                int pagePercent;
                int actualPercent;

                // Twenty percentage points are spread over two steps per page using integer
                // division, so Pages must hold at least one entry. Three pages give pagePercent 20
                // / 6 = 3. From eleven pages on it is 0, and progress stays at the starting value
                // through the page loop.
                if (!IsBatchPrint)
                {
                    pagePercent = 20 / (Pages.Count * 2);
                    actualPercent = 75;
                }
                else
                {
                    // In a batch each company starts further along. With two pages, three
                    // companies and the second company running, pagePercent is 20 / 12 = 1 and
                    // actualPercent starts at 75 + 2 * 4 = 83, because CompaniesProcessed is
                    // already 2.
                    pagePercent = 20 / (Pages.Count * 2 * Options.BatchPrintCompanies.Count);
                    actualPercent = 75 + CompaniesProcessed * (Pages.Count * 2);
                }

                ReportPercentageCompleted(actualPercent);
                // Set so that the first entry in Pages is produced by this instance. The flag
                // lives on the shared Options and is cleared once that entry has been handled.
                Options.FirstPage = true;

                // A return inside this lambda only moves on to the next page. Once a page has
                // failed, every later page is skipped.
                Pages.ForEach(name =>
                {
                    if (!success)
                    {
                        return;
                    }

                    if (Options.FirstPage)
                    {
                        // GetQuickRepRdlcName lets a derived class swap the definition name for
                        // the first page only; later pages keep the names in Pages.
                        name = GetQuickRepRdlcName(name);
                        if (PrepareReport(name))
                        {
                            actualPercent += pagePercent;
                            ReportPercentageCompleted(actualPercent);
                            CreateReport(name);
                            actualPercent += pagePercent;
                            ReportPercentageCompleted(actualPercent);
                        }
                        else
                        {
                            success = false;
                        }
                        // Cleared even when preparation failed. Later pages then take the
                        // additional-page branch, but because success is already false they are
                        // skipped.
                        Options.FirstPage = false;
                        return;
                    }

                    // The shared Options.Page is incremented once per additional page before the
                    // page object is built, so each later page sees a number one higher than the
                    // page before.
                    Options.Page += 1;
                    // MakeAdditionalPage receives this report's Type, PreRequisites and the same
                    // Options instance. A null result skips the page without marking failure, and
                    // only the progress step before the null check is reported.
                    IReport additionalPage = MakeAdditionalPage(Type, PreRequisites, Options, name);
                    actualPercent += pagePercent;
                    ReportPercentageCompleted(actualPercent);

                    if (additionalPage != null)
                    {
                        ((AbstractReport)additionalPage).ReportEntry = ReportEntry;
                        // For OpenSpace publishing the page object is built and its progress is
                        // reported, but it is not produced here. Otherwise it copies the publish
                        // settings and shares this Pages list, so its file names and page
                        // numbering match this report.
                        if (PublishPDFType != PublishType.OpenSpace)
                        {
                            additionalPage.Publish = Publish;
                            additionalPage.PublishPDFType = PublishPDFType;
                            ((AbstractReport)additionalPage).PublishFileDirectory = PublishFileDirectory;
                            additionalPage.Pages = Pages;
                            // DontShowPage suppresses producing additional pages. A produced page
                            // adds its viewers to this report's Viewers, so callers get every page
                            // in one list. A page that fails here does not change success.
                            if (!Options.DontShowPage && additionalPage.ProduceReportAsAdditionalPage(name))
                            {
                                ExtraPageReports.Add((AbstractReport)additionalPage);
                                Viewers.AddRange(additionalPage.Viewers);
                            }
                        }
                        actualPercent += pagePercent;
                        ReportPercentageCompleted(actualPercent);
                    }
                });
            }

            if (!IsBatchPrint)
            {
                // Only single-company runs report 95 here; batch runs advance through the
                // per-company offsets instead.
                ReportPercentageCompleted(95);
            }

            return success;
        }

        public virtual string GetQuickRepRdlcName(string reportName)
        {
            // Hook for the first page's definition name. The default returns the name unchanged.
            return reportName;
        }

        public virtual bool ProduceBespokeReport(string reportName)
        {
            // Single-page path for bespoke reports. It builds the REPO company departments table,
            // then prepares and outputs reportName without PerformPreProcessing or
            // MakeAdditionalPage, and reports 95 percent whether or not preparation worked.
            bool success = true;
            PrepareBespokeReport();
            Options.FirstPage = true;

            if (PrepareReport(reportName))
            {
                CreateReport(reportName);
            }
            else
            {
                success = false;
            }

            ReportPercentageCompleted(95);
            return success;
        }

        protected void PrepareBespokeReport()
        {
            DatabaseAdmin admin = new DatabaseAdmin(Options);
            admin.CreateREPOCompanyDepartments();
        }

        /// <summary>
        /// Produces the report for the current company or for every company in a batch print
        /// </summary>
        public virtual bool ProduceReport(CallingType type)
        {
            bool success = true;

            // EngineResourceManager supplies SQL text and toolbar images used later, so production
            // stops with a message box when no instance exists.
            if (EngineResourceManager.Instance == null)
            {
                MessageBox.Show("Product has not yet been set, Set the product you are using through Report Options");
                return false;
            }

            if (!IsBatchPrint)
            {
                success = ProduceReportForCompany();
            }
            else
            {
                bool anyProduced = false;
                CompaniesProcessed = 0;

                // Each entry's key is parsed as the company id, and a key that does not parse
                // leaves it at 0. The REPO path is the upper-cased data path with "DATA.MDB"
                // replaced, so "c:\co\data.mdb" with OperatorID 5 becomes "C:\CO\REPO5.MDB". The
                // log folder is the data file's parent directory.
                foreach (KeyValuePair<string, string> company in Options.BatchPrintCompanies)
                {
                    // Any exception for one company is swallowed by the empty catch below, so the
                    // remaining companies still run.
                    try
                    {
                        CompaniesProcessed += 1;
                        int companyId;
                        int.TryParse(company.Key, out companyId);
                        Options.CompanyID = companyId;
                        Options.CompanyDBPath = company.Value;
                        Options.RepoLocation = Options.CompanyDBPath.ToUpper().Replace("DATA.MDB", "REPO" + Options.OperatorID + ".MDB");
                        Options.DBPathLog = Directory.GetParent(Options.CompanyDBPath).ToString();

                        if (ProduceReportForCompany())
                        {
                            anyProduced = true;
                        }
                    }
                    catch
                    {
                    }
                }

                // The batch counts as successful when at least one company produced output, even
                // if others failed.
                success = anyProduced;
            }

            return success;
        }

        private bool ProduceReportForCompany()
        {
            // Publishing never reports 100 percent here. For Product.Earnie and Product.Basics it
            // still rebuilds the REPO database first; other products only load the page list
            // before producing.
            if (Publish)
            {
                if (Options.PayrollProduct == Product.Earnie || Options.PayrollProduct == Product.Basics)
                {
                    if (!PerformPreProcessing())
                    {
                        return false;
                    }
                }
                else
                {
                    LoadReportPages();
                }

                return ProduceReport();
            }

            if (PerformPreProcessing())
            {
                bool success = ProduceReport();
                // In a batch, 100 percent is reported only after the last company, recognised by
                // CompaniesProcessed reaching the number of batch companies.
                if (!IsBatchPrint || CompaniesProcessed == Options.BatchPrintCompanies.Count)
                {
                    ReportPercentageCompleted(100);
                }
                return success;
            }

            return false;
        }

        protected void ShowPreprocessingErrorMessage(Exception ex)
        {
            // In a batch the message names the company, and each failing company shows its own
            // message box.
            if (!IsBatchPrint)
            {
                MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            MessageBox.Show("Unable to print report for company " + Options.CompanyID + ", An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public virtual bool ProduceReportAsAdditionalPage(string reportName)
        {
            // Used by ProduceReport for pages built through MakeAdditionalPage. Unlike
            // ProduceReport, it reports no progress and leaves FirstPage alone.
            bool success = true;

            if (PrepareReport(reportName))
            {
                CreateReport(reportName);
            }
            else
            {
                success = false;
            }

            return success;
        }

        public virtual bool PerformPreProcessing()
        {
            // Any exception while rebuilding the REPO database or loading pages is shown to the
            // user and turned into false, which stops ProduceReportForCompany for this company.
            try
            {
                return CreateREPODatabase();
            }
            catch (Exception ex)
            {
                ShowPreprocessingErrorMessage(ex);
                return false;
            }
        }

        #endregion

        #region SQL Methods

        /// <summary>
        /// Returns the access level condition for the current operator
        /// </summary>
        public virtual string GetAccessLevelSQL(StringBuilder builder)
        {
            // Only Product.Earnie gets an access-level condition. Every other product, Basics
            // included, gets an empty string.
            if (Options.PayrollProduct != Product.Earnie || Options.PayrollProduct == Product.Basics)
            {
                return "";
            }

            OleDbConnection connection = null;
            OleDbDataReader reader = null;
            string accessLevelSql = "";
            int lowerAccessLevel = -1;
            int upperAccessLevel = -1;
            // The operator group's company-specific permission is tried first. The group-wide
            // range is used only when that query gives no row or both values read as -1.
            string companySql = "SELECT TOP 1 gcp.LowerAccessLevel, gcp.UpperAccessLevel FROM GroupCompanyPermissions gcp INNER JOIN Operators o ON gcp.GroupID = o.GroupID WHERE o.ID = " + OperatorId + " AND gcp.CompanyID = " + Options.CompanyID;
            string groupSql = "SELECT TOP 1 og.LowerAccessLevel, og.UpperAccessLevel FROM OperatorGroups og INNER JOIN Operators o ON (o.GroupID = og.GroupID)WHERE o.ID = " + OperatorId.ToString();

            try
            {
                if (DataAccess.OpenConnection(ref connection, Options.ApplicationPath, DBType.E32Sys, ""))
                {
                    if (DataAccess.OpenReader(connection, ref reader, companySql, false, null, null))
                    {
                        while (reader.Read())
                        {
                            lowerAccessLevel = DataAccess.ReadDBInteger(reader["LowerAccessLevel"], -1);
                            upperAccessLevel = DataAccess.ReadDBInteger(reader["UpperAccessLevel"], -1);
                        }
                    }

                    // The same reader variable is reused for the fallback query.
                    if (lowerAccessLevel == -1 && upperAccessLevel == -1 && DataAccess.OpenReader(connection, ref reader, groupSql, false, null, null))
                    {
                        while (reader.Read())
                        {
                            lowerAccessLevel = DataAccess.ReadDBInteger(reader["LowerAccessLevel"], -1);
                            upperAccessLevel = DataAccess.ReadDBInteger(reader["UpperAccessLevel"], -1);
                        }
                    }
                }

                // The range is built even when the connection failed or no row was found; with
                // both bounds still -1, it selects only employees whose AccessLevel is -1. Bounds
                // 2 and 9 give " (Employees.AccessLevel >= 2 AND Employees.AccessLevel <= 9) ".
                accessLevelSql = " (Employees.AccessLevel >= " + lowerAccessLevel.ToString() + " AND Employees.AccessLevel <= " + upperAccessLevel.ToString() + ") ";
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref reader);
                DataAccess.CloseConnection(ref connection);
            }

            // This method returns only a fragment, so the AND prefix depends on text already in
            // the caller's builder.
            if (builder.Length > 0)
            {
                accessLevelSql = " AND " + accessLevelSql;
            }

            return accessLevelSql;
        }

        public virtual string GetAgencyFundSql(StringBuilder builder, string field)
        {
            string sql = "";

            // A negative FundNo adds no fund filter. FundNo 3 with a non-empty builder gives " AND
            // PensionFund = 3", where field names the column compared.
            if (Options.FundNo >= 0)
            {
                if (builder.ToString() != "")
                {
                    sql += " AND ";
                }
                sql = sql + " " + field + " = " + Options.FundNo.ToString();
            }

            return sql;
        }

        public virtual string GetAgencyFundSql(StringBuilder builder)
        {
            // Compares against the PensionFund column by default.
            return GetAgencyFundSql(builder, "PensionFund");
        }

        public virtual string GetPeriodSQL(StringBuilder builder)
        {
            string sql = "";
            // Always filters on EmployeePayments.PayrunPeriodNo. When no period is selected, the
            // fragment and its AND are both omitted.
            string periodString = GetPeriodString(PeriodStringType.EmployeePayments_PayrunPeriodNo);

            if (periodString.Length == 0)
            {
                return sql;
            }

            if (builder.Length > 0)
            {
                sql += " AND ";
            }

            sql += periodString;
            return sql;
        }

        public virtual string GetEmployeeSelectionSQL(StringBuilder builder)
        {
            string sql = "";

            // Applies only when the selection type is Selected and the list has entries; Selected
            // with a null or empty list adds no condition. Employees 3, 7 and 9 with an empty
            // builder give " Employees.EmployeeNo IN (3,7,9)".
            if (Options.EmployeeSelection == EmployeeSelectionType.Selected && Options.SelectedEmployees != null && Options.SelectedEmployees.Count > 0)
            {
                if (builder.Length > 0)
                {
                    sql += " AND ";
                }

                string employees = string.Join<int>(",", Options.SelectedEmployees);
                sql = sql + " Employees.EmployeeNo IN (" + employees + ")";
            }

            return sql;
        }

        public virtual string GetAdditionalSelectionSQL(StringBuilder builder)
        {
            string sql = "";

            // Resolves Options.AdditionalSelectionCriteria to employee numbers through
            // DatabaseAdmin.GetEmployeeList. An empty result adds no condition at all.
            if (!string.IsNullOrWhiteSpace(Options.AdditionalSelectionCriteria))
            {
                DatabaseAdmin admin = new DatabaseAdmin(Options);
                List<int> employeeList = admin.GetEmployeeList(Options.AdditionalSelectionCriteria);

                if (employeeList.Count > 0)
                {
                    string employees = " Employees.EmployeeNo In (";
                    foreach (int employeeNo in employeeList)
                    {
                        employees = employees + employeeNo.ToString() + ", ";
                    }
                    // Removes the trailing ", ". Employees 4 and 8 with an empty builder end as "
                    // ( Employees.EmployeeNo In (4, 8)) ".
                    employees = employees.Remove(employees.Length - 2);
                    employees += ")";

                    if (builder.Length > 0)
                    {
                        sql += " AND ";
                    }

                    sql = sql + " (" + employees + ") ";
                }
            }

            return sql;
        }

        /// <summary>
        /// Returns the condition selecting employees who finished within the payroll calendar period
        /// </summary>
        public virtual string GetPeriodDateRangeSQL(StringBuilder builder)
        {
            // As with access levels, only Product.Earnie builds a condition.
            if (Options.PayrollProduct != Product.Earnie || Options.PayrollProduct == Product.Basics)
            {
                return "";
            }

            OleDbConnection connection = null;
            OleDbDataReader reader = null;
            StringBuilder dateRange = new StringBuilder();

            try
            {
                if (DataAccess.OpenConnection(ref connection, Options.CompanyDBPath, DBType.MainData, ""))
                {
                    // The condition is an OR of one clause per PayrollCalendar row for the tax
                    // year and the last two digits of the period. Frequency codes 'M' and 'Q' are
                    // read for MonthNo, and 'W', '2' and '4' for WeekNo.
                    dateRange.Append("(");

                    if (Options.MonthNo != 0)
                    {
                        string monthSql = "select PayFrequency, StartDate, EndDate from PayrollCalendar where TaxYear = '" + Options.TaxYear.ToString() + "' AND PayFrequency IN ('M','Q') and PayPeriod = " + (Options.MonthNo % 100).ToString();
                        if (DataAccess.OpenReader(connection, ref reader, monthSql, false, null, null))
                        {
                            while (reader.Read())
                            {
                                AppendFinishDateRange(dateRange, reader);
                            }
                        }
                    }

                    if (Options.WeekNo != 0)
                    {
                        string weekSql = "select PayFrequency, StartDate, EndDate from PayrollCalendar where TaxYear = '" + Options.TaxYear.ToString() + "' AND PayFrequency IN ('W','2','4') and PayPeriod = " + (Options.WeekNo % 100).ToString();
                        if (DataAccess.OpenReader(connection, ref reader, weekSql, false, null, null))
                        {
                            while (reader.Read())
                            {
                                AppendFinishDateRange(dateRange, reader);
                            }
                        }
                    }

                    // With no matching rows the result is "()". When the connection cannot be
                    // opened, the result is empty.
                    dateRange.Append(")");
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref reader);
                DataAccess.CloseConnection(ref connection);
            }

            // Unlike the other helpers, this one adds AND after its fragment rather than before
            // it, and it accepts a null builder.
            if (builder != null && builder.Length > 0)
            {
                dateRange.Append(" AND ");
            }

            return dateRange.ToString();
        }

        /// <summary>
        /// Each row adds "(Employees.CurrentPayFrequency = '&lt;code&gt;' AND (Employees.FinishDate
        /// &gt;= #&lt;start&gt;# AND Employees.FinishDate &lt;= #&lt;end&gt;#))", with dates
        /// written as yyyy-MM-dd inside Jet SQL # delimiters. A row after the first is joined with
        /// OR, detected by the builder holding more than the opening "(". The casts need a text
        /// PayFrequency and non-null dates.
        /// </summary>
        private static void AppendFinishDateRange(StringBuilder dateRange, OleDbDataReader reader)
        {
            if (dateRange.Length > 1)
            {
                dateRange.Append(" OR ");
            }
            dateRange.Append("(");
            dateRange.Append("Employees.CurrentPayFrequency = '").Append((string)reader["PayFrequency"]).Append("' AND ");
            dateRange.Append("(");
            dateRange.Append("Employees.FinishDate >= #").Append(((DateTime)reader["StartDate"]).ToString("yyyy-MM-dd")).Append("# AND ");
            dateRange.Append("Employees.FinishDate <= #").Append(((DateTime)reader["EndDate"]).ToString("yyyy-MM-dd")).Append("#");
            dateRange.Append(")");
            dateRange.Append(")");
        }

        public virtual string GetSortOrder()
        {
            // Paired sort options share one ORDER BY: the Fund orders reuse the code or name
            // order, and the AccountGrp orders reuse the department ones, which need
            // CompanyDepartments in the query. Unknown values sort by employee code.
            switch (Options.Order)
            {
                case Enums.SortOrder.Code:
                case Enums.SortOrder.Fund_Code:
                    return " Order By Employees.EmployeeCode";
                case Enums.SortOrder.Name:
                case Enums.SortOrder.Fund_Name:
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";
                case Enums.SortOrder.Dept_Code:
                case Enums.SortOrder.AccountGrp_Code:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case Enums.SortOrder.Dept_Name:
                case Enums.SortOrder.AccountGrp_Name:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                default:
                    return " Order By Employees.EmployeeCode";
            }
        }

        public virtual string GetPeriodString(string field, PeriodStringType type)
        {
            // No period selected gives an empty string. With both periods selected, WeekNo 5 and
            // MonthNo 2 on field X give "( X=5 Or X=2) ". Otherwise the field is compared with
            // Options.PeriodNo, for example "X=5".
            if (!Options.PeriodSelected)
            {
                return "";
            }

            if (Options.BothPeriodsSelected)
            {
                return "( " + field + "=" + Options.WeekNo + " Or " + field + "=" + Options.MonthNo + ") ";
            }

            return field + "=" + Options.PeriodNo;
        }

        /// <summary>
        /// Maps the enum to a column name and hands it to the virtual overload, so overriding that
        /// overload changes every period filter built here. PeriodNo and PeriodNo2 share the
        /// PeriodNo column, and an unlisted value passes an empty field name.
        /// </summary>
        public string GetPeriodString(PeriodStringType type)
        {
            string field = "";

            try
            {
                switch (type)
                {
                    case PeriodStringType.EmployeePayments_PayrunPeriodNo:
                        field = "EmployeePayments.PayrunPeriodNo";
                        break;
                    case PeriodStringType.PayrunPeriodNo:
                        field = "PayrunPeriodNo";
                        break;
                    case PeriodStringType.PeriodNo:
                    case PeriodStringType.PeriodNo2:
                        field = "PeriodNo";
                        break;
                    case PeriodStringType.PeriodNumber:
                        field = "PeriodNumber";
                        break;
                    case PeriodStringType.EmployeeAdjustments_PeriodNo:
                        field = "EmployeeAdjustments.PeriodNo";
                        break;
                }

                return GetPeriodString(field, type);
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
        }

        public string GetPeriodString(string field, PeriodStringType type, string original, int periodNo, int histPeriod, bool weeklyPay, bool additioalPrerequisiteCheck = false)
        {
            // The incoming original argument is replaced in every branch. With field F: 5 and 0
            // give "F >= 5", 0 and 9 give "F <= 9", and 5 and 9 give "F >= 5 AND F <= 9". Both
            // zero fall into the last branch and give "F >= 0 AND F <= 0".
            if (periodNo > 0 && histPeriod == 0)
            {
                // When the extra check is requested and the monthly summary prerequisite is P, a
                // start-only range becomes an exact match on Options.MonthNo instead of periodNo.
                if (additioalPrerequisiteCheck && PreRequisites.MonthlySummary == MonthlySummaryPrereq.P)
                {
                    original = field + " = " + Options.MonthNo.ToString();
                }
                else
                {
                    original = field + " >= " + periodNo.ToString();
                }
            }
            else if (periodNo == 0 && histPeriod > 0)
            {
                original = field + " <= " + histPeriod.ToString();
            }
            else
            {
                original = field + " >= " + periodNo.ToString() + " AND " + field + " <= " + histPeriod.ToString();
            }

            // Payments filters also select weekly or non-weekly rows through the
            // EmployeePayments.WeeklyPay flag.
            if (type == PeriodStringType.EmployeePayments_PayrunPeriodNo)
            {
                if (weeklyPay)
                {
                    original += " AND EmployeePayments.WeeklyPay";
                }
                else
                {
                    original += " AND NOT EmployeePayments.WeeklyPay";
                }
            }

            return original;
        }

        public string GetPeriodDateString()
        {
            try
            {
                string field = "EmployeePayments.PayrollDate";
                // Dates go between Jet SQL # delimiters in month-first form. The '/' in the custom
                // format is the current culture's date separator. A ToDate of DateTime.MinValue
                // leaves the upper end open.
                string periodDate = "(" + field + " >= #" + Options.FromDate.ToString("MM/dd/yyyy") + "#";

                if (Options.ToDate > DateTime.MinValue)
                {
                    periodDate = periodDate + " AND " + field + " <= #" + Options.ToDate.ToString("MM/dd/yyyy") + "#";
                }

                periodDate += ")";
                return periodDate;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
        }

        public DateTime GetPayrollDate()
        {
            // Orders all payments by date, newest first, and lets DataAccess.SelectDate read the
            // result with DateTime.MinValue as the fallback. The same fallback is returned when
            // the connection cannot be opened. AlterTablesForCosting passes this date on.
            DateTime payrollDate = DateTime.MinValue;
            OleDbConnection connection = null;

            try
            {
                if (DataAccess.OpenConnection(ref connection, Options.CompanyDBPath, DBType.MainData, ""))
                {
                    string sql = "SELECT EmployeePayments.payrolldate FROM EmployeePayments order by EmployeePayments.payrolldate desc";
                    payrollDate = DataAccess.SelectDate(connection, sql, DateTime.MinValue, null);
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref connection);
            }

            return payrollDate;
        }

        #endregion

        #region Data Sources

        /// <summary>
        /// Hook called after a definition is loaded in GetNewViewer, GetReportParameters,
        /// ExportReport, PrintReportToPrinter and ExportSeperatePayslips, so a derived class can
        /// set parameter values. The default sets none.
        /// </summary>
        public virtual void PopulateReportParameters(LocalReport report)
        {
        }

        public virtual List<DataTable> SetDataSources()
        {
            // Employee number 0 means no per-employee condition, since SetDataSources adds one
            // only for numbers above 0.
            return SetDataSources(0);
        }

        /// <summary>
        /// Runs the report sql statements and returns the filled tables
        /// </summary>
        public virtual List<DataTable> SetDataSources(int EmployeeNo)
        {
            // Fills one DataTable per entry in SqlStatements, in order. Each table is named after
            // the statement's Key, so the report data set with that name binds to it. A statement
            // whose connection cannot be opened is skipped without error, and its table is missing
            // from the list.
            List<DataTable> tableList = new List<DataTable>();
            OleDbConnection dbConnection = null;
            OleDbCommand command = null;
            string dbPath = "";
            // The command builder's where clause is cleared once here, before the loop. Conditions
            // from SqlWhere and the optional employee filter are then added for statements flagged
            // IncludeWhere.
            SQLCommandBuilder.SQLCommandBuilder cmdBuilder = new SQLCommandBuilder.SQLCommandBuilder();
            cmdBuilder.WhereClause.Clear();
            // Recreated on every call, so GetConnectionStrings reflects the most recent fill.
            DataSourceConnectionStrings = new Dictionary<string, string>();

            SqlStatements.ForEach(sqlStatement =>
            {
                DataTable table = new DataTable(sqlStatement.Key);

                // E32Sys, ObvezoSys and IROS statements use the application path, while Library
                // and REPO statements have their own paths. The log database name comes from the
                // company: CompanyID 12 with DBPathLog "C:\Co" gives "C:\Co\0012LOG.MDB". Any
                // other type uses the company data path.
                switch (sqlStatement.DBase)
                {
                    case DBType.E32Sys:
                    case DBType.ObvezoSys:
                    case DBType.IROS:
                        dbPath = Options.ApplicationPath;
                        break;
                    case DBType.Library:
                        dbPath = Options.DBPathReportLibrary;
                        break;
                    case DBType.REPO:
                        dbPath = Options.RepoLocation;
                        break;
                    case DBType.Log:
                        dbPath = Options.DBPathLog + "\\" + Options.CompanyID.ToString().PadLeft(4, '0') + "LOG.MDB";
                        break;
                    default:
                        dbPath = Options.CompanyDBPath;
                        break;
                }

                try
                {
                    if (DataAccess.OpenConnection(ref dbConnection, dbPath, sqlStatement.DBase, ""))
                    {
                        // The first connection opened for each key is recorded for
                        // GetConnectionStrings, with a password setting appended to its connection
                        // string.
                        if (!DataSourceConnectionStrings.ContainsKey(sqlStatement.Key))
                        {
                            DataSourceConnectionStrings.Add(sqlStatement.Key, dbConnection.ConnectionString + "Password=DATABASE_PASSWORD;");
                        }

                        OleDbDataAdapter adapter;

                        if (sqlStatement.IncludeWhere)
                        {
                            cmdBuilder.WhereClause.AddCondition("AND", (string)null, " ", SqlWhere);
                            if (EmployeeNo > 0)
                            {
                                // A positive EmployeeNo narrows every IncludeWhere statement to
                                // that one employee. ExportSeperatePayslips relies on this to get
                                // one employee's data per file.
                                cmdBuilder.WhereClause.AddCondition("AND", (string)null, " ", "Employees.EmployeeNo = " + EmployeeNo.ToString());
                            }

                            string whereClause = cmdBuilder.WhereClause.Value;

                            // For the BACSScheduleDataSet key, when the first mention of
                            // EmployeeBanks.AttachedToDeductionNo comes after the first FROM, the
                            // column is added to the select list by inserting it before "FROM".
                            // String.Replace is case-sensitive and changes every "FROM" in the
                            // text, and the altered SQL is stored back on the statement.
                            if (sqlStatement.Key == "BACSScheduleDataSet" && sqlStatement.SQL.IndexOf("EmployeeBanks.AttachedToDeductionNo", StringComparison.OrdinalIgnoreCase) > sqlStatement.SQL.IndexOf("FROM", StringComparison.OrdinalIgnoreCase))
                            {
                                sqlStatement.SQL = sqlStatement.SQL.Replace("FROM", ", EmployeeBanks.AttachedToDeductionNo FROM");
                            }

                            // WHERE is added only when SqlWhere is non-blank, and GetSortOrder's
                            // ORDER BY always follows. An IncludeWhere statement's SQL is
                            // therefore followed directly by these clauses.
                            command = new OleDbCommand(sqlStatement.SQL + (SqlWhere.Trim() != "" ? " WHERE " + whereClause : " ") + GetSortOrder(), dbConnection);
                            adapter = new OleDbDataAdapter(command);
                        }
                        else
                        {
                            adapter = new OleDbDataAdapter(sqlStatement.SQL, dbConnection);
                        }

                        try
                        {
                            // Command text containing both UNION and WHERE, matched
                            // case-insensitively, goes through
                            // PerformCommandTextPreExecutionProcessing before filling. If that
                            // hook throws, the error is ignored and the text is left unchanged.
                            if (adapter.SelectCommand != null && !string.IsNullOrEmpty(adapter.SelectCommand.CommandText) && adapter.SelectCommand.CommandText.IndexOf("UNION", 0, StringComparison.InvariantCultureIgnoreCase) > -1 && adapter.SelectCommand.CommandText.IndexOf("WHERE", 0, StringComparison.InvariantCultureIgnoreCase) > -1)
                            {
                                adapter.SelectCommand.CommandText = PerformCommandTextPreExecutionProcessing(adapter.SelectCommand.CommandText);
                            }
                        }
                        catch
                        {
                        }

                        // The connection is already open, and Fill leaves it open. The finally
                        // block below closes it after each statement, so every statement gets its
                        // own connection.
                        adapter.Fill(table);
                        tableList.Add(table);
                    }
                }
                catch (OutOfMemoryException ex)
                {
                    // An out-of-memory failure is rethrown with a message that the data limit was
                    // reached, naming the data set key and its SQL; other errors get a similar
                    // wrapper. Both are logged first, and the original exception is kept as
                    // InnerException.
                    Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                    throw new Exception("Maximum amount of data for report has been reached. The report will not be generated. " + Environment.NewLine + Environment.NewLine + "Error: " + Environment.NewLine + ex.Message + Environment.NewLine + Environment.NewLine + "DataSource: " + Environment.NewLine + sqlStatement.Key + Environment.NewLine + Environment.NewLine + "Sql: " + Environment.NewLine + sqlStatement.SQL, ex);
                }
                catch (Exception ex)
                {
                    Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                    throw new Exception("An error occured whilst populating the report data sources. " + Environment.NewLine + Environment.NewLine + "Error: " + Environment.NewLine + ex.Message + Environment.NewLine + Environment.NewLine + "DataSource: " + Environment.NewLine + sqlStatement.Key + Environment.NewLine + Environment.NewLine + "Sql: " + Environment.NewLine + sqlStatement.SQL, ex);
                }
                finally
                {
                    DataAccess.CloseConnection(ref dbConnection);
                    command = null;
                }
            });

            return tableList;
        }

        protected virtual string PerformCommandTextPreExecutionProcessing(string CommandText)
        {
            // Hook for UNION queries that contain WHERE, called by SetDataSources just before
            // filling. The default returns the text unchanged.
            return CommandText;
        }

        /// <summary>
        /// Returns the connection string of each data source used by the report definition
        /// </summary>
        public Dictionary<string, string> GetConnectionStrings()
        {
            // Needs ReportStream, DataSources and DataSourceConnectionStrings from PrepareReport
            // and SetDataSources. Each table is bound under its own name, so every report data
            // source can be matched to the connection string recorded for the statement with the
            // same key. A name with no recorded string maps to null, and nothing is added when no
            // strings were recorded.
            Dictionary<string, string> connectionStrings = new Dictionary<string, string>();
            LocalReport report = new LocalReport();
            report.LoadReportDefinition(ReportStream);

            DataSources.ForEach(table => report.DataSources.Add(new ReportDataSource(table.TableName, table)));

            foreach (ReportDataSource rds in report.DataSources)
            {
                if (!connectionStrings.ContainsKey(rds.Name) && DataSourceConnectionStrings.Count > 0)
                {
                    connectionStrings.Add(rds.Name, DataSourceConnectionStrings.FirstOrDefault(x => x.Key == rds.Name).Value);
                }
            }

            return connectionStrings;
        }

        public virtual List<ReportParameterInfo> GetReportParameters()
        {
            // Loads the definition from ReportStream and runs PopulateReportParameters first, so
            // each returned ReportParameterInfo reflects values set by the derived class.
            List<ReportParameterInfo> parameters = new List<ReportParameterInfo>();
            LocalReport report = new LocalReport();
            report.LoadReportDefinition(ReportStream);
            PopulateReportParameters(report);

            foreach (ReportParameterInfo parameter in report.GetParameters())
            {
                parameters.Add(parameter);
            }

            return parameters;
        }

        /// <summary>
        /// Returns true if the main data set of the report returns any rows
        /// </summary>
        public virtual bool ReportDataAvailable()
        {
            OleDbConnection connection = null;
            OleDbCommand command = null;
            // Uses the statement keyed MainDataSet or DataSet1; First throws
            // InvalidOperationException when neither exists. The connection always uses the
            // company data path, and the statement's DBase only selects the connection type.
            SQLStatement mainStatement = SqlStatements.First(x => x.Key == "MainDataSet" || x.Key == "DataSet1");

            try
            {
                if (DataAccess.OpenConnection(ref connection, Options.CompanyDBPath, mainStatement.DBase, ""))
                {
                    if (!string.IsNullOrWhiteSpace(ReportDataAvailableSql))
                    {
                        command = new OleDbCommand(ReportDataAvailableSql + (SqlWhere != "" ? " WHERE " + SqlWhere : " "), connection);
                    }
                    else
                    {
                        // Wraps the main SQL as a derived table and counts it, as "Select Count(0)
                        // From (<sql> WHERE <condition>)". A count above zero means the report has
                        // data.
                        command = new OleDbCommand("Select Count(0) From (" + mainStatement.SQL + (SqlWhere != "" ? " WHERE " + SqlWhere : " ") + ")", connection);
                    }

                    return DataAccess.ReadDBInteger(command.ExecuteScalar(), 0) > 0;
                }

                return false;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref connection);
                command = null;
            }
        }

        #endregion

        #region Margins

        public virtual void SetMargins(ReportViewer viewer)
        {
            // Reloads the stored margins on every call, then replaces only the left and top
            // margins and keeps the definition's right and bottom ones. Margins takes hundredths
            // of an inch, which ConvertToInchHundredth supplies. A stored -1 keeps the default for
            // that side.
            LoadMargins();
            ReportPageSettings defaultSettings = viewer.LocalReport.GetDefaultPageSettings();
            Margins margins = new Margins(PageMarginsLeftCM == -1 ? defaultSettings.Margins.Left : ConvertToInchHundredth(PageMarginsLeftCM), defaultSettings.Margins.Right, PageMarginsTopCM == -1 ? defaultSettings.Margins.Top : ConvertToInchHundredth(PageMarginsTopCM), defaultSettings.Margins.Bottom);

            // An InvalidPrinterException from reading or applying the page settings is ignored,
            // and the viewer's margins stay as they were.
            try
            {
                PageSettings pageSettings = viewer.GetPageSettings();
                pageSettings.Margins = margins;
                viewer.SetPageSettings(pageSettings);
            }
            catch (InvalidPrinterException)
            {
            }
        }

        protected bool SetMarginsRequired()
        {
            // Payslip, P14 and P45 reports always need stored margins. An Other report needs them
            // only when its description contains P46 or P60, and every other type returns false.
            switch (Type)
            {
                case ReportType.Payslip:
                case ReportType.P14:
                case ReportType.P45:
                    return true;
                case ReportType.Other:
                    return EarnieReportDescription.Contains("P46") || EarnieReportDescription.Contains("P60");
                default:
                    return false;
            }
        }

        public void LoadMargins()
        {
            OleDbConnection connection = null;
            OleDbDataReader reader = null;
            string sql = null;

            try
            {
                if (DataAccess.OpenConnection(ref connection, Options.ApplicationPath, DBType.E32Sys, ""))
                {
                    // Non-advanced bespoke reports of Product.Earnie or Product.Basics are looked
                    // up by Options.BespokeReportId. Every other report is looked up by
                    // EarnieReportDescription, with single quotes doubled for the SQL literal.
                    if ((Options.PayrollProduct == Product.Earnie || Options.PayrollProduct == Product.Basics) && Options.IsBespoke && !IsAdvancedReport)
                    {
                        sql = string.Format("Select top 1 PrintMarginLeft, PrintMarginTop FROM {0} WHERE ID = {1}", DefaultReportTable, Options.BespokeReportId.ToString());
                    }
                    else
                    {
                        sql = string.Format("Select top 1 PrintMarginLeft, PrintMarginTop FROM {0} WHERE Description = '{1}'", DefaultReportTable, EarnieReportDescription.Replace("'", "''"));
                    }

                    if (DataAccess.OpenReader(connection, ref reader, sql, false, null, null))
                    {
                        while (reader.Read())
                        {
                            PageMarginsLeftCM = DataAccess.ReadDBDouble(reader["PrintMarginLeft"], -1d);
                            PageMarginsTopCM = DataAccess.ReadDBDouble(reader["PrintMarginTop"], -1d);
                        }
                    }
                    else
                    {
                        // When the reader cannot be opened, both margins become -1. When the query
                        // returns no row, they keep their previous values.
                        PageMarginsLeftCM = -1d;
                        PageMarginsTopCM = -1d;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged as warnings but still rethrown, so SetMargins and everything
                // that calls it stop on a database error.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref reader);
                DataAccess.CloseConnection(ref connection);
            }
        }

        public void SaveMargins()
        {
            OleDbConnection connection = null;
            OleDbCommand command = null;

            try
            {
                if (DataAccess.OpenConnection(ref connection, Options.ApplicationPath, DBType.E32Sys, ""))
                {
                    // Matches rows on the EarnieReportDescription text. OleDb binds parameters by
                    // position, not by name, so the AddWithValue calls must stay in the same order
                    // as the placeholders.
                    string sql = string.Format("Update {0} Set PrintMarginLeft = @PrintMarginLeft, PrintMarginTop = @PrintMarginTop WHERE Description = @Description", DefaultReportTable);
                    command = new OleDbCommand(sql, connection);
                    command.Parameters.AddWithValue("PrintMarginLeft", PageMarginsLeftCM);
                    command.Parameters.AddWithValue("PrintMarginTop", PageMarginsTopCM);
                    command.Parameters.AddWithValue("Description", EarnieReportDescription);
                    DataAccess.Update(connection, "", null, command);
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
            finally
            {
                command = null;
                DataAccess.CloseConnection(ref connection);
            }
        }

        public int ConvertToInchHundredth(double twips)
        {
            // Treats the stored value as twips: 567 twips per centimetre, then 0.393701 inches per
            // centimetre, times 100, truncated. An input of 1134 gives 2 cm, then 78.74, then 78.
            // An input of -1 passes through as the no-value marker.
            if (twips == -1)
            {
                return -1;
            }

            double centimetres = twips / 567;
            return (int)(centimetres * 0.393701 * 100);
        }

        #endregion

        #region Report Output

        public virtual bool PrepareReport(string reportName)
        {
            // Publishing and payslip emailing take over preparation entirely. Otherwise a standard
            // report opens its definition as ReportStream and fills DataSources, while an advanced
            // report defers to PrepareAdvancedReport, which returns false by default.
            if (Publish)
            {
                return PublishToDirectory(reportName);
            }

            if (Options.EmailPayslips)
            {
                return LaunchEmailPayslips(reportName);
            }

            string reportPath = GetReportPath(reportName);

            if (!IsAdvancedReport)
            {
                // The stream stays open until the finally block in CreateReport closes it, so
                // PrepareReport and CreateReport run as a pair for each page.
                ReportStream = new FileStream(reportPath + reportName + ReportFileExtension, FileMode.Open, FileAccess.Read);
                DataSources = SetDataSources();
                return true;
            }

            return PrepareAdvancedReport(reportName);
        }

        protected string GetReportPath(string reportName)
        {
            // Returns the newest year folder that holds the definition, ending in a backslash, or
            // ReportLocation itself when none does. With TaxYear 2017 and the file only under
            // 2015, the result is ReportLocation + "\2015\".
            int reportYear = GetReportYear(reportName);

            if (reportYear != 0)
            {
                return ReportLocation + "\\" + reportYear + "\\";
            }

            return ReportLocation;
        }

        protected virtual bool LaunchEmailPayslips(string reportName)
        {
            // Hook for emailing payslips. The default only reports success, and CreateReport then
            // clears Options.EmailPayslips.
            return true;
        }

        /// <summary>
        /// Returns the latest tax year folder holding the report definition, or 0 if none exists
        /// </summary>
        public int GetReportYear(string reportName)
        {
            int firstYear = 2012;
            int reportYear = 0;

            // Searches from Options.TaxYear down to 2012 and stops at the first year folder
            // holding reportName plus ReportFileExtension. A TaxYear before 2012, or no match,
            // returns 0.
            for (int year = Options.TaxYear; year >= firstYear && reportYear == 0; year--)
            {
                if (File.Exists(ReportLocation + "\\" + year + "\\" + reportName + ReportFileExtension))
                {
                    reportYear = year;
                }
            }

            return reportYear;
        }

        public virtual void CreateReport(string reportName)
        {
            try
            {
                // Publishing completes inside PrepareReport, so this page has no further output.
                if (Publish)
                {
                    return;
                }

                // Email mode is used up once: the flag is cleared and this page gives no other
                // output.
                if (Options.EmailPayslips)
                {
                    Options.EmailPayslips = false;
                    return;
                }

                // For Product.Earnie and Product.Basics, DiskOS exports straight to disk as an
                // OpenSpace file, with Options.Page - 1 as the zero-based page index for the
                // generated name. Other products reach the export form through the switch below.
                if ((Options.PayrollProduct == Product.Earnie || Options.PayrollProduct == Product.Basics) && Options.OutputDestination == Output_Destination.DiskOS)
                {
                    ExportReport(PublishType.OpenSpace, Options.ExportFormat, ExportDestinations.Disk, null, Options.Page - 1, reportName, Options.BespokePublishingFileName);
                    return;
                }

                switch (Options.OutputDestination)
                {
                    case Output_Destination.Preview:
                        PreviewReport(true);
                        break;
                    case Output_Destination.Printer:
                        PrintReportToPrinter(reportName);
                        break;
                    case Output_Destination.Export:
                    case Output_Destination.DiskText:
                    case Output_Destination.DiskUDT:
                    case Output_Destination.DiskOS:
                        ExportUsingExportForm(reportName);
                        break;
                    case Output_Destination.DiskEmail:
                        ExportForEmail(reportName);
                        break;
                    case Output_Destination.Cancelled:
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                // Both streams are closed and cleared whatever happens, so ReportStream is null
                // after each page and any further output needs PrepareReport again.
                // SubReportStream holds only the reader for the most recently loaded subreport.
                if (ReportStream != null)
                {
                    ReportStream.Close();
                    ReportStream = null;
                }

                if (SubReportStream != null)
                {
                    SubReportStream.Close();
                    SubReportStream = null;
                }
            }
        }

        public void ExportUsingExportForm(string reportName)
        {
            BespokeExportForm exportForm = new BespokeExportForm(this);
            DialogResult result = DialogResult.None;

            // Report pack printing skips the dialog and exports with the options already set. A
            // Cancel result cancels the report, and any other result that is not OK does nothing.
            if (!Options.IsReportPackPrint)
            {
                result = exportForm.ShowDialog();
            }
            else
            {
                result = DialogResult.OK;
            }

            if (result == DialogResult.OK)
            {
                if (Options.SeperateFiles)
                {
                    ExportSeperatePayslips(reportName);
                    return;
                }

                ExportReport(Options.ExportFormat, Options.ExportDestination, reportName, null, "");
                return;
            }

            if (result == DialogResult.Cancel)
            {
                CancelReport();
            }
        }

        /// <summary>
        /// Exports a separate file for each employee into a folder chosen by the user
        /// </summary>
        private void ExportSeperatePayslips(string reportName)
        {
            // Writes one file per employee returned by ExportController.GetOpenPAYEEmployees,
            // refilling the data for each. Progress 110 is reported whether the export finishes,
            // the folder dialog is cancelled or an exception escapes.
            ExportController exportController = new ExportController();
            LocalReport report = null;
            DatabaseAdmin admin = new DatabaseAdmin(Options);

            try
            {
                int reportYear = GetReportYear(reportName);
                string reportPath = reportYear != 0 ? ReportLocation + "\\" + reportYear + "\\" + reportName + ReportFileExtension : ReportLocation + reportName + ReportFileExtension;
                List<OpenPAYEEmployee> employees = exportController.GetOpenPAYEEmployees(PublishPDFType, this);

                FolderBrowserDialog folderDialog = new FolderBrowserDialog();
                string lastSaveLocation = admin.GetLastSaveLocation(Options.CompanyID);

                // The folder dialog starts at the company's last save location when that folder
                // still exists, and at the temporary folder otherwise.
                if (!string.IsNullOrWhiteSpace(lastSaveLocation) && Directory.Exists(lastSaveLocation))
                {
                    folderDialog.SelectedPath = lastSaveLocation;
                }
                else
                {
                    folderDialog.SelectedPath = Path.GetTempPath();
                }

                if (folderDialog.ShowDialog() != DialogResult.Cancel)
                {
                    string saveLocation = folderDialog.SelectedPath;

                    // The stored location ends in a backslash, so one is appended to the chosen
                    // path before comparing. The location is saved only when it differs.
                    if (folderDialog.SelectedPath + "\\" != lastSaveLocation)
                    {
                        admin.SaveLastSaveLocation(Options.CompanyID, folderDialog.SelectedPath + "\\");
                    }

                    report = new LocalReport();
                    report.ReportPath = reportPath;
                    string fileExtension = exportController.GetFileExtension(Options.ExportFormat);

                    foreach (OpenPAYEEmployee employee in employees)
                    {
                        // The file name is the title-cased forename and surname, then W for pay
                        // frequencies W, 2 and 4 or M for any other, then the period number.
                        // Forename "ab", surname "cd", frequency "2" and period 7 give "AbCdW7",
                        // plus the extension for the export format.
                        StringBuilder fileName = new StringBuilder();
                        fileName.Append(Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(employee.Forename) + Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(employee.Surname));
                        fileName.Append(employee.PayFrequency == "W" || employee.PayFrequency == "2" || employee.PayFrequency == "4" ? "W" : "M");
                        fileName.Append(employee.PeriodNo);

                        // Passing the employee number narrows every IncludeWhere statement to this
                        // employee. The data sources are cleared after each export so the next
                        // employee starts empty.
                        List<DataTable> dataTables = SetDataSources(employee.EmpNo);
                        dataTables.ForEach(table => report.DataSources.Add(new ReportDataSource(table.TableName, table)));

                        if (ObjectReportDataSource != null)
                        {
                            report.DataSources.Add(ObjectReportDataSource);
                        }

                        PopulateReportParameters(report);
                        exportController.ExportReport(this, Options.ExportFormat, ExportDestinations.Disk, saveLocation + "\\" + fileName.ToString() + fileExtension, report, null);

                        // Stops at the first render error, and the remaining employees get no
                        // file.
                        if (exportController.RenderExportError)
                        {
                            break;
                        }

                        report.DataSources.Clear();
                    }
                }
            }
            finally
            {
                ReportPercentageCompleted(110);
            }
        }

        public void ExportForEmail(string reportName)
        {
            // Uses the file location already held in Options, and no dialog is shown.
            ExportReport(Options.ExportFormat, Options.ExportDestination, reportName, null, "");
        }

        public void ExportUsingBespokeExportFromViewer(ReportViewer viewer)
        {
            // Reached from the viewer's custom Export button. A single-file export renders the
            // viewer's already-populated LocalReport, while separate files start again from the
            // definition named in ReportEntry.Page1.
            BespokeExportForm exportForm = new BespokeExportForm(this);
            DialogResult result = exportForm.ShowDialog();

            if (result == DialogResult.OK)
            {
                if (Options.SeperateFiles)
                {
                    ExportSeperatePayslips(ReportEntry.Page1);
                    return;
                }

                ExportController exportController = new ExportController();
                exportController.ExportReport(this, Options.ExportFormat, Options.ExportDestination, Options.ExportFileLocation, viewer.LocalReport, viewer);
                return;
            }

            if (result == DialogResult.Cancel)
            {
                CancelReport();
            }
        }

        public void CancelReport()
        {
            // After this, CreateReport's switch produces nothing for pages that share these
            // Options.
            Options.OutputDestination = Output_Destination.Cancelled;

            if (ReportCancelled != null)
            {
                ReportCancelled(this, EventArgs.Empty);
            }
        }

        public void ExportReport(PublishType publishType, ExportFormats format, ExportDestinations destination, ReportViewer viewer, int pageNumber, string pageName = "", string fileName = "")
        {
            // A blank pageName is taken from Pages at pageNumber. For the OpenSpace and
            // MyEpayWindow publish types, a blank fileName is generated and stored in
            // Options.ExportFileLocation, where the other overload picks it up. Other publish
            // types keep the location already set.
            if (string.IsNullOrWhiteSpace(pageName))
            {
                pageName = Pages[pageNumber];
            }

            if (publishType == PublishType.OpenSpace || publishType == PublishType.OpenSpaceSingleFile)
            {
                if (string.IsNullOrWhiteSpace(fileName))
                {
                    fileName = GetOpenSpaceFileName(pageNumber);
                }
                Options.ExportFileLocation = fileName;
            }
            else if (publishType == PublishType.MyEpayWindow || publishType == PublishType.EpayWindowSingleFile)
            {
                if (string.IsNullOrWhiteSpace(fileName))
                {
                    fileName = GetMyEpayWindowFileName(format, pageNumber);
                }
                Options.ExportFileLocation = fileName;
            }

            ExportReport(format, destination, pageName, viewer, "");
        }

        public void ExportReport(ExportFormats format, ExportDestinations destination, string pageName, ReportViewer viewer = null, string fileLocation = "")
        {
            // A standard report with no usable viewer is rebuilt from Options.RDLCLocation,
            // pageName, DataSources, ReportStream, the object data source and SubReports, with its
            // display name set to the page name and its parameters filled. An advanced report
            // passes no report or viewer to the controller. Errors are logged and rethrown, and
            // 110 percent is reported only on success.
            if (string.IsNullOrEmpty(fileLocation))
            {
                fileLocation = Options.ExportFileLocation;
            }

            ExportController exportController = new ExportController();

            try
            {
                if (!IsAdvancedReport)
                {
                    if (viewer == null || viewer.LocalReport == null)
                    {
                        viewer = exportController.LoadReportIntoExportViewer(Options.RDLCLocation + "\\" + pageName + ReportFileExtension, DataSources, ReportStream, objectReportDataSource, SubReports);
                        viewer.LocalReport.DisplayName = pageName;
                        PopulateReportParameters(viewer.LocalReport);
                    }

                    exportController.ExportReport(this, format, destination, fileLocation, viewer.LocalReport, viewer);
                }
                else
                {
                    exportController.ExportReport(this, format, destination, fileLocation, null, null);
                }

                ReportPercentageCompleted(110);
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
        }

        private void PrintReportToPrinter(string pageName)
        {
            // Printer output builds the definition path with ".rdlc" and applies the stored
            // margins through SetMargins before ExportController.PrintReport. Advanced reports go
            // to PrintAdvancedReport instead.
            ExportController exportController = new ExportController();

            try
            {
                if (!IsAdvancedReport)
                {
                    ReportViewer viewer = exportController.LoadReportIntoExportViewer(Options.RDLCLocation + "\\" + pageName + ".rdlc", DataSources, ReportStream, objectReportDataSource, SubReports);

                    if (objectReportDataSource != null)
                    {
                        viewer.LocalReport.DataSources.Add(objectReportDataSource);
                    }

                    PopulateReportParameters(viewer.LocalReport);
                    SetMargins(viewer);
                    exportController.PrintReport(viewer, this);
                }
                else
                {
                    PrintAdvancedReport();
                }

                ReportPercentageCompleted(110);
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
        }

        public virtual bool PublishToDirectory(string reportName)
        {
            // PublishFactory picks the publisher for PublishPDFType, and its result becomes
            // PrepareReport's result.
            IPublisher publisher = PublishFactory.Make(this, PublishPDFType);
            return publisher.ExportToPDFForPublish(reportName);
        }

        #endregion

        #region Viewer

        public virtual void PreviewReport(bool showReport = true)
        {
            // Advanced reports produce no preview here. For other reports the viewer comes back
            // hidden from GetNewViewer and is only added to Viewers, leaving a caller to show it.
            if (IsAdvancedReport)
            {
                return;
            }

            ReportViewer viewer = GetNewViewer();
            DataSources.ForEach(table => viewer.LocalReport.DataSources.Add(new ReportDataSource(table.TableName, table)));

            if (objectReportDataSource != null)
            {
                viewer.LocalReport.DataSources.Add(objectReportDataSource);
            }

            if (SubReportIncluded)
            {
                // The handler is attached only when subreports are flagged, and it is in place
                // before RefreshReport renders.
                viewer.LocalReport.SubreportProcessing += SetSubReportDataSource;
            }

            viewer.RefreshReport();
            Viewers.Add(viewer);
        }

        private void SetSubReportDataSource(object sender, SubreportProcessingEventArgs e)
        {
            // Adds every subreport table on each request, whichever subreport raised it, so each
            // subreport finds its data set by name among all of them.
            foreach (SubReport subReport in SubReports)
            {
                e.DataSources.Add(new ReportDataSource(subReport.SubReportName, subReport.SubReportDT));
            }
        }

        /// <summary>
        /// Creates a hidden viewer holding the report definition, parameters and margins
        /// </summary>
        public ReportViewer GetNewViewer()
        {
            ReportViewer viewer = new ReportViewer();
            viewer.Reset();
            // Loads from the ReportStream opened by PrepareReport; Reset runs first so the viewer
            // starts from a clean state.
            viewer.LocalReport.LoadReportDefinition(ReportStream);

            if (SubReportIncluded)
            {
                foreach (SubReport subReport in SubReports)
                {
                    // The year folder is looked up by the sub-report name; the search adds the
                    // extension itself.
                    string subReportPath = GetReportPath(subReport.SubReportName);
                    // Each subreport's reader replaces the one held in SubReportStream.
                    SubReportStream = File.OpenText(subReportPath + subReport.SubReportName + ReportFileExtension);
                    viewer.LocalReport.LoadSubreportDefinition(subReport.SubReportName, SubReportStream);
                }
            }

            // Parameters, margins and toolbar settings are applied after all definitions load. The
            // viewer is returned hidden, in print layout, zoomed to page width.
            PopulateReportParameters(viewer.LocalReport);
            SetMargins(viewer);
            SetDefaultToolbarControls(viewer);
            viewer.SetDisplayMode(DisplayMode.PrintLayout);
            viewer.ZoomMode = ZoomMode.PageWidth;
            viewer.Visible = false;
            viewer.BackColor = Color.Gray;
            return viewer;
        }

        private void AddSeperator(ReportViewer viewer)
        {
            // Finds the toolbar by the control name ReportToolBar, searching nested controls, and
            // treats its first child as the ToolStrip. Nothing is added if that structure is not
            // found.
            Control[] toolbars = viewer.Controls.Find("ReportToolBar", true);

            if (toolbars != null && toolbars.Length > 0 && toolbars[0].Controls.Count > 0)
            {
                ToolStrip toolStrip = toolbars[0].Controls[0] as ToolStrip;
                if (toolStrip != null)
                {
                    toolStrip.Items.Add(new ToolStripSeparator());
                }
            }
        }

        private void AddExportButton(ReportViewer viewer)
        {
            ToolStripButton exportButton = null;
            AddViewerButton(ref exportButton, viewer, "ExportIcon", "Export");

            if (exportButton != null)
            {
                exportButton.Click += exportBtn_Click;
            }
        }

        private void AddPrintButton(ReportViewer viewer)
        {
            ToolStripButton printButton = null;
            AddViewerButton(ref printButton, viewer, "PrintIcon", "Print");

            if (printButton != null)
            {
                printButton.Click += printBtn_Click;
            }
        }

        private void AddViewerButton(ref ToolStripButton tsbtn, ReportViewer viewer, string imageName, string toolTipText)
        {
            Control[] toolbars = viewer.Controls.Find("ReportToolBar", true);
            // The button is created only when both the toolbar and the named image from
            // EngineResourceManager exist; otherwise tsbtn stays null and the caller attaches no
            // handler. The viewer goes into Tag so the click handlers know which viewer to pass
            // on.
            Image image = (Image)EngineResourceManager.Instance.GetObject(imageName);

            if (toolbars != null && toolbars.Length > 0 && toolbars[0].Controls.Count > 0)
            {
                ToolStrip toolStrip = toolbars[0].Controls[0] as ToolStrip;
                if (toolStrip != null && image != null)
                {
                    tsbtn = new ToolStripButton(new Bitmap(image));
                    tsbtn.Tag = viewer;
                    tsbtn.ToolTipText = toolTipText;
                    tsbtn.Enabled = true;
                    toolStrip.Items.Add(tsbtn);
                }
            }
        }

        private void exportBtn_Click(object sender, EventArgs e)
        {
            // The cast relies on the sender being a button built by AddViewerButton, whose Tag
            // holds a ReportViewer.
            ToolStripButton button = (ToolStripButton)sender;

            if (ExportBespokeReportEvent != null)
            {
                ExportBespokeReportEvent((ReportViewer)button.Tag);
            }
        }

        private void printBtn_Click(object sender, EventArgs e)
        {
            ToolStripButton button = (ToolStripButton)sender;

            if (PrintBespokeReportEvent != null)
            {
                PrintBespokeReportEvent((ReportViewer)button.Tag);
            }
        }

        public virtual void SetDefaultToolbarControls(ReportViewer viewer)
        {
            if (viewer != null)
            {
                // The built-in print and export buttons are always hidden. For Product.Earnie and
                // Product.Basics, the find controls are hidden too and custom Print and Export
                // buttons are added after a separator. Other products get no print or export
                // button on this toolbar.
                bool earnieProduct = Options.PayrollProduct == Product.Earnie || Options.PayrollProduct == Product.Basics;

                viewer.ShowToolBar = true;
                viewer.ShowPageNavigationControls = true;
                viewer.ShowPrintButton = false;
                viewer.ShowExportButton = false;
                viewer.ShowZoomControl = true;
                viewer.ShowFindControls = !earnieProduct;
                viewer.ShowParameterPrompts = false;
                viewer.ShowProgress = false;
                viewer.ShowPromptAreaButton = false;
                viewer.ShowRefreshButton = false;
                viewer.ShowStopButton = false;
                viewer.ShowBackButton = false;
                viewer.ShowDocumentMapButton = false;

                if (earnieProduct)
                {
                    AddSeperator(viewer);
                    AddPrintButton(viewer);
                    AddExportButton(viewer);
                }
            }
        }

        #endregion

        #region Pages

        public virtual string GetDisplayName(int pageCount)
        {
            // In a batch of more than one company, the index wraps by Pages.Count, so with two
            // pages a pageCount of 5 maps to index 1. Override titles are not used for DiskEmail
            // output, and an empty override gives "Report " plus the one-based index.
            int pageIndex = pageCount;

            if (Options.BatchPrintCompanies != null && Options.BatchPrintCompanies.Count > 1)
            {
                pageIndex = pageCount % Pages.Count;
            }

            if (OverrideReportPageTitles && Options.OutputDestination != Output_Destination.DiskEmail)
            {
                if (OverridePageName == "")
                {
                    return "Report " + (pageIndex + 1);
                }
                return OverridePageName;
            }

            return Pages[pageIndex];
        }

        public virtual string GetPageLocation(int pageCount)
        {
            // Builds the same path that PrepareReport opens, preferring the newest year folder. An
            // index outside Pages gives an empty string.
            if (Pages.Count > pageCount)
            {
                string pageName = Pages[pageCount];
                int reportYear = GetReportYear(Pages[pageCount]);

                if (reportYear != 0)
                {
                    return ReportLocation + "\\" + reportYear + "\\" + pageName + ReportFileExtension;
                }

                return ReportLocation + pageName + ReportFileExtension;
            }

            return "";
        }

        public virtual string GetPageName(int pageCount)
        {
            return Pages[pageCount];
        }

        public virtual string IncludeEmailEmployees()
        {
            // Returns the name of the enum value as text. When PrintUnpublishedPayslips is set,
            // the value is Employees_Without_Email instead of All_Employees.
            string filter = EmailFilterOption.All_Employees.ToString();

            if (PreRequisites.PrintUnpublishedPayslips)
            {
                filter = EmailFilterOption.Employees_Without_Email.ToString();
            }

            return filter;
        }

        public virtual void LoadReportPages()
        {
            OleDbConnection connection = null;
            OleDbDataReader reader = null;

            try
            {
                // For Product.Earnie and Product.Basics, an existing non-empty Pages list is kept
                // and only a missing or empty one is loaded from the system table. Other products
                // read Page1 to Page10 from the report library row for ReportId, using SQL text
                // from the resource manager, and then pass the list to
                // DatabaseAdmin.SaveReportsToCallHomeTable.
                if (Options.PayrollProduct == Product.Earnie || Options.PayrollProduct == Product.Basics)
                {
                    if (Pages != null && Pages.Count > 0)
                    {
                        return;
                    }

                    LoadReportPagesFromE32Sys(EarnieReportDescription);
                    return;
                }

                if (DataAccess.OpenConnection(ref connection, Options.DBPathReportLibrary, DBType.Library, ""))
                {
                    string sql = string.Format(EngineResourceManager.Instance.GetString("AbstractReport_LoadReportPages_Select"), ReportId);

                    if (DataAccess.OpenReader(connection, ref reader, sql, false, null, null))
                    {
                        // Pages is replaced only once the reader has opened. Blank columns are
                        // skipped, so gaps between Page1 and Page10 close up in the list.
                        Pages = new List<string>();
                        while (reader.Read())
                        {
                            for (int page = 1; page <= 10; page++)
                            {
                                if (DataAccess.ReadDBString(reader["Page" + page.ToString()], "", true) != "")
                                {
                                    AddReportPage(DataAccess.ReadDBString(reader["Page" + page.ToString()], "", true));
                                }
                            }
                        }
                    }
                }

                DatabaseAdmin admin = new DatabaseAdmin(Options);
                admin.SaveReportsToCallHomeTable(Pages);
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref reader);
                DataAccess.CloseConnection(ref connection);
            }
        }

        private void LoadReportPagesFromE32Sys(string reportName)
        {
            OleDbConnection connection = null;
            OleDbDataReader reader = null;

            try
            {
                if (DataAccess.OpenConnection(ref connection, Options.ApplicationPath, DBType.E32Sys, ""))
                {
                    // Looks the pages up by ReportId first, and by name only when that finds none.
                    // Both queries are resource strings filled in with DefaultReportTable.
                    string sql = string.Format(EngineResourceManager.Instance.GetString("AbstractReport_LoadBespokeReportPages_Select"), DefaultReportTable, ReportId);

                    if (DataAccess.OpenReader(connection, ref reader, sql, false, null, null))
                    {
                        Pages = new List<string>();
                        while (reader.Read())
                        {
                            for (int page = 1; page <= 10; page++)
                            {
                                if (DataAccess.ReadDBString(reader["Page" + page.ToString()], "", true) != "")
                                {
                                    AddReportPage(DataAccess.ReadDBString(reader["Page" + page.ToString()], "", true));
                                }
                            }
                        }
                    }

                    if (Pages == null || Pages.Count == 0)
                    {
                        sql = string.Format(EngineResourceManager.Instance.GetString("AbstractReport_LoadBespokeReportPagesWithName_Select"), DefaultReportTable, reportName.Replace("'", "''"));

                        if (DataAccess.OpenReader(connection, ref reader, sql, false, null, null))
                        {
                            Pages = new List<string>();
                            while (reader.Read())
                            {
                                for (int page = 1; page <= 10; page++)
                                {
                                    if (DataAccess.ReadDBString(reader["Page" + page.ToString()], "", true) != "")
                                    {
                                        AddReportPage(DataAccess.ReadDBString(reader["Page" + page.ToString()], "", true));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref reader);
                DataAccess.CloseConnection(ref connection);
            }
        }

        public void AddReportPage(string pageName)
        {
            // Ignores blank names and replaces each '&' with "and", so "Tax & NI" is stored as
            // "Tax and NI". Pages must already exist when this is called.
            if (!string.IsNullOrWhiteSpace(pageName.ToString()))
            {
                pageName = pageName.Replace("&", "and");
                Pages.Add(pageName);
            }
        }

        #endregion

        #region Report Database

        protected bool CreateREPODatabase()
        {
            DatabaseAdmin admin = new DatabaseAdmin(Options);
            // The existing report database is deleted before being created again, so each run
            // starts from new REPO tables; pages are loaded afterwards. Failures reach
            // PerformPreProcessing as exceptions, so this method itself only returns true.
            admin.REPOEditor.DeleteReportDabase(Options);
            CreateReportDatabase(true, false);
            LoadReportPages();
            ReportPercentageCompleted(60);
            return true;
        }

        /// <summary>
        /// Creates the report database and the tables used when producing the report
        /// </summary>
        public virtual bool CreateReportDatabase(bool createDatabase = true, bool isRTI = false)
        {
            OleDbConnection connection = null;
            DatabaseAdmin admin = null;

            try
            {
                admin = new DatabaseAdmin(Options);

                // A failed creation sets Options.ResetData before throwing. That flag is later
                // passed to CreateREPOMainCostCentreTable and checked by CreateCostingDatabase.
                if (createDatabase && !admin.CreateREPODatabase())
                {
                    Options.ResetData = true;
                    throw new Exception("Unable to Create Report Database - Check Logs for more information");
                }

                ReportPercentageCompleted(5);

                try
                {
                    if (DataAccess.OpenConnection(ref connection, Options.CompanyDBPath, DBType.MainData, ""))
                    {
                        // Runs the two employee count queries from the resource strings against
                        // the company database. Their results are not kept here.
                        DataAccess.SelectNumber(connection, EngineResourceManager.Instance.GetString("AbstractReport_CreateRepo_WeeklyEmployeeCount"), 0, null);
                        DataAccess.SelectNumber(connection, EngineResourceManager.Instance.GetString("AbstractReport_CreateRepo_MonthlyEmployeeCount"), 0, null);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                    throw;
                }
                finally
                {
                    DataAccess.CloseConnection(ref connection);
                }

                ReportPercentageCompleted(7);

                // If the REPO connection cannot be opened, the method returns false once the
                // finally block has closed the connection.
                if (DataAccess.OpenConnection(ref connection, Options.RepoLocation, DBType.MainData, ""))
                {
                    ReportPercentageCompleted(10);

                    // Company extra fields and the main cost centre table are built only for
                    // Product.Earnie and Product.Basics, with Options.ResetData passed through.
                    if (Options.PayrollProduct == Product.Earnie || Options.PayrollProduct == Product.Basics)
                    {
                        admin.CreateREPOCompanyExtraFields();
                        admin.CreateREPOMainCostCentreTable(Options.ResetData);
                    }

                    ReportPercentageCompleted(15);
                    admin.CreateREPODummyCostingTable(Options);
                    ReportPercentageCompleted(20);
                    ReportPercentageCompleted(35);
                    // EMPHourRateFactor is emptied on every build.
                    admin.REPOEditor.ClearREPOTable("EMPHourRateFactor", "");
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref connection);
            }

            return false;
        }

        private void LoadReportPrinterSettings()
        {
            OleDbConnection connection = null;
            OleDbDataReader reader = null;

            try
            {
                if (DataAccess.OpenConnection(ref connection, Options.ApplicationPath, DBType.E32Sys, ""))
                {
                    // Runs from the constructor for the first page. A printer name already in
                    // Options is kept, but the stored sort order always replaces Options.Order.
                    string sql = string.Format("Select PrinterName As ReportPrinterName, SortOrder FROM ReportPrintSettings INNER JOIN {0} ON ReportPrintSettings.Report_ID = {1}.ID WHERE Description = '{2}'", DefaultReportTable, DefaultReportTable, EarnieReportDescription.Replace("'", "''"));

                    if (DataAccess.OpenReader(connection, ref reader, sql, false, null, null))
                    {
                        while (reader.Read())
                        {
                            if (string.IsNullOrWhiteSpace(Options.PrinterName))
                            {
                                Options.PrinterName = DataAccess.ReadDBString(reader["ReportPrinterName"], "", true);
                            }
                            Options.Order = (Enums.SortOrder)DataAccess.ReadDBInteger(reader["SortOrder"], 0);
                        }
                    }
                }

                // A blank name or "<None>" falls back to the system default printer. Everything
                // after the first comma is then dropped, so "P1,x" becomes "P1".
                if (string.IsNullOrWhiteSpace(Options.PrinterName) || Options.PrinterName == "<None>")
                {
                    Options.PrinterName = GetDefaultPrinter();
                }

                if (Options.PrinterName.Contains(","))
                {
                    Options.PrinterName = Options.PrinterName.Substring(0, Options.PrinterName.IndexOf(","));
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref reader);
                DataAccess.CloseConnection(ref connection);
            }
        }

        private string GetDefaultPrinter()
        {
            // A new PrinterSettings starts out holding the default printer's name.
            PrinterSettings settings = new PrinterSettings();
            return settings.PrinterName;
        }

        public void CreateCostingDatabase()
        {
            // The order matters. CostConsolidation is cleared only when ResetData is set, then
            // copied into REPO for the selected period. The costing table, the base query and the
            // three costing tables are then cleared or dropped before the query and the factor and
            // adjustment tables are rebuilt with the same period filter.
            DatabaseAdmin admin = new DatabaseAdmin(Options);

            if (Options.ResetData)
            {
                admin.REPOEditor.ClearREPOTable("CostConsolidation", "");
            }

            string periodString = GetPeriodString(PeriodStringType.PeriodNumber);
            admin.REPOEditor.CopyTableToRepo("CostConsolidation", periodString);
            admin.REPOEditor.ClearREPOTable("QRWCOSTING", "");
            admin.REPOEditor.DeleteREPOQuery("qBaseCosting");
            admin.REPOEditor.DeleteREPOTable("StandardCosting");
            admin.REPOEditor.DeleteREPOTable("FactorCosting");
            admin.REPOEditor.DeleteREPOTable("AdjustmentCosting");
            admin.CreateBaseCostingQuery();
            periodString = GetPeriodString(PeriodStringType.PeriodNumber);
            admin.CopyFactorCostingTable(periodString);
            admin.CopyAdjustmentTable(periodString);
        }

        public void AlterTablesForCosting()
        {
            // The REPO EmployeePayments table is emptied and rebuilt from the cost consolidation
            // data using the latest payroll date in the company database. The costing table is
            // then built with a PayrunPeriodNo filter.
            DatabaseAdmin admin = new DatabaseAdmin(Options);
            admin.REPOEditor.ClearREPOTable("EmployeePayments", "");
            admin.CreateREPOEmpPayFromREPOCostConsolidation(GetPayrollDate());
            admin.CreateQRWCostingTable(GetPeriodString(PeriodStringType.PayrunPeriodNo));
        }

        #endregion

        #region Progress

        private void ReportPercentageCompletedPrinterEmail(int printerPercentage, int otherPercentage)
        {
            // Reports printerPercentage for Printer and DiskEmail output. For other destinations,
            // the other value is reported only on page 1 or when page 1 is not required, so later
            // pages send nothing.
            if (PercentComplete != null)
            {
                Output_Destination destination = Options.OutputDestination;

                if (destination == Output_Destination.Printer || destination == Output_Destination.DiskEmail)
                {
                    PercentComplete(printerPercentage, this, Options.OutputDestination, Options.ExportOutputType);
                    return;
                }

                if (Options.Page == 1 || Options.Page1NotRequired)
                {
                    PercentComplete(otherPercentage, this, Options.OutputDestination, Options.ExportOutputType);
                }
            }
        }

        public void ReportPercentageCompletedPrinter(int printerPercentage, int otherPercentage)
        {
            // Same rule as above, except that printerPercentage applies to Printer output only.
            if (PercentComplete != null)
            {
                if (Options.OutputDestination == Output_Destination.Printer)
                {
                    PercentComplete(printerPercentage, this, Options.OutputDestination, Options.ExportOutputType);
                    return;
                }

                if (Options.Page == 1 || Options.Page1NotRequired)
                {
                    PercentComplete(otherPercentage, this, Options.OutputDestination, Options.ExportOutputType);
                }
            }
        }

        public void ReportPercentageCompletedEmail(int emailPercentage, int otherPercentage)
        {
            // Same rule, with emailPercentage applying to DiskEmail output only.
            if (PercentComplete != null)
            {
                if (Options.OutputDestination == Output_Destination.DiskEmail)
                {
                    PercentComplete(emailPercentage, this, Options.OutputDestination, Options.ExportOutputType);
                    return;
                }

                if (Options.Page == 1 || Options.Page1NotRequired)
                {
                    PercentComplete(otherPercentage, this, Options.OutputDestination, Options.ExportOutputType);
                }
            }
        }

        public void ReportPercentageCompleted(int percentage)
        {
            // Application.DoEvents runs even when nothing is subscribed, so the window keeps
            // processing messages during long synchronous work. Queued UI events such as button
            // clicks can therefore run in the middle of production.
            if (PercentComplete != null)
            {
                PercentComplete(percentage, this, Options.OutputDestination, Options.ExportOutputType);
            }

            Application.DoEvents();
        }

        #endregion

        #region Advanced Reports

        public virtual bool PrepareAdvancedReport(string reportName)
        {
            // Default for reports that are not advanced: returning false makes PrepareReport fail
            // for the page.
            return false;
        }

        /// <summary>
        /// Called by PrintReportToPrinter for advanced reports; empty by default.
        /// </summary>
        protected virtual void PrintAdvancedReport()
        {
        }

        protected virtual Dictionary<string, string> GetParametersForAdvanced()
        {
            return null;
        }

        #endregion
    }
}
