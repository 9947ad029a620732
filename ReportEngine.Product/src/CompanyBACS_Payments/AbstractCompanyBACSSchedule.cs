/*
 * Builds the company BACS payment schedule report and the BACS export file that goes with it.
 * PerformPreProcessing first runs the base step, then empties the company BACS payments table and
 * refills it from the HMRC, pension, AEO and other-deduction sources switched on in
 * CompanyBACSOptions. ProduceReport then prepares and renders only the first page and, when not
 * publishing, wraps CreateBACSExport between deleting and optionally re-creating a location file.
 * The base CreateBACSExport renders a second RDLC page through an export viewer; subclasses
 * replace it to write fixed-width lines straight from the database. Progress is reported at fixed
 * percentages as each stage finishes.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.CompanyBACS_Payments
{
    public abstract class AbstractCompanyBACSSchedule : AbstractCompanyBACS
    {
        /// <summary>
        /// Value returned by ReportId in this class, or -1 when the three-argument constructor is
        /// used. The three RTI export subclasses override ReportId with fixed numbers, so for them
        /// ReportId does not return this field.
        /// </summary>
        public int iReportId;

        public AbstractCompanyBACSSchedule(ReportPrerequisites preRequisites, ReportOptions options, int operatorId,
                                           int reportId)
            : base(preRequisites, options, operatorId)
        {
            this.iReportId = reportId;
        }

        /// <summary>
        /// With no report id given, iReportId is -1, so ReportId returns -1 unless a subclass
        /// overrides it.
        /// </summary>
        public AbstractCompanyBACSSchedule(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            this.iReportId = -1;
        }

        #region IProducableReport Interface Members


        public override string ReportDescription
        {
            get { return base.ReportDescriptionOverride; }
        }

        /// <summary>
        /// GetDisplayName returns this value as the list name when page titles are overridden, and
        /// falls back to "Report n" when it is empty.
        /// </summary>
        public override string OverridePageName
        {
            get { return base.EarnieReportDescription; }
        }

        public override int ReportId
        {
            get { return iReportId; }
        }

        #endregion


        /// <summary>
        /// The result begins with a backslash so it can be appended directly to the folder that
        /// GetBACSLocation returns. For example, ExportFilename "PAY" with IncludeCompanyNo set and
        /// CompanyID 42 gives "\PAY042.txt". When CompanyBACSOptions is null, the name is always
        /// "\CompanyBACS.txt". Callers upper-case the whole name.
        /// </summary>
        protected virtual string ExportFileName
        {
            get
            {
                string exportFileName = "\\";

                if (Options.CompanyBACSOptions != null)
                {
                    exportFileName += Options.CompanyBACSOptions.ExportFilename;
                    if (Options.CompanyBACSOptions.IncludeCompanyNo)
                    {
                        // IDs up to 999 are zero-padded to three digits and larger ones to four,
                        // so 7 becomes "007" and 1234 stays "1234". The "0000" format does not
                        // truncate, so an ID above 9999 is written in full.
                        exportFileName += Options.CompanyID > 999
                                              ? Options.CompanyID.ToString("0000")
                                              : Options.CompanyID.ToString("000");
                    }
                    exportFileName += ".txt";
                }
                else
                {
                    exportFileName += "CompanyBACS.txt";
                }
                return exportFileName;
            }
        }

        /// <summary>
        /// Hook for subclasses to set parameters on the export RDLC before it is written to disk.
        /// The base CreateBACSExport calls it right after loading the export report, and the
        /// default adds nothing.
        /// </summary>
        public virtual void PopulateExportReportParameters(LocalReport report)
        {
        }

        /// <summary>
        /// Runs CompanySUNSQL against the company database (CompanyDBPath, not DBPath) and returns
        /// the single string it selects. It returns "" when the connection does not open or when
        /// any exception is thrown. CompanyRTIBACSwithSUN pads or cuts the result to six
        /// characters.
        /// </summary>
        public virtual string GetCompanySUN()
        {
            string sql = CompanySUNSQL;
            string strSUN = "";
            OleDbConnection objConn = null;
            try
            {
                if (DataAccess.OpenConnection(ref objConn, Options.CompanyDBPath, DBType.Microsoft_Access, ""))
                {
                    strSUN = DataAccess.SelectString(objConn, sql, "");
                }
            }
            catch (Exception)
            {
                return "";
            }

            return strSUN;
        }

        /// <summary>
        /// Example: TaxYear 2024, WeekNo 2024005 and MonthNo 2024002 give "2024 Week 5 &amp; Month
        /// 2". The % 100 keeps only the last two digits of each period number. When a number is
        /// zero, its part and the " &amp;" separator are left out.
        /// </summary>
        public override string PublishFilePrefix
        {
            get
            {
                string weekNo = Options.WeekNo != 0 ? " Week " + (Options.WeekNo%100) : "";
                string monthNo = Options.MonthNo != 0 ? " Month " + (Options.MonthNo%100) : "";
                string seperator = Options.WeekNo != 0 && Options.MonthNo != 0 ? " &" : "";
                return Options.TaxYear + weekNo + seperator + monthNo;
            }
        }

        public override string PublishFileNameCustomisation
        {
            get { return ReportDescription; }
        }

        /// <summary>
        /// Appends nothing, so published file names carry no page number.
        /// </summary>
        protected override void IncludePageNumberInPublishName(int pageNumber, StringBuilder pageNameBuilder)
        {
            pageNameBuilder.Append("");
        }

        /// <summary>
        /// Takes the report name from the argument, or else from Pages[1], renders that RDLC with
        /// the current DataSources and ReportStream, and writes it to the BACS folder plus the
        /// upper-cased ExportFileName. It returns true even when no report was chosen and nothing
        /// was written. Errors are logged and rethrown.
        /// </summary>
        public override bool CreateBACSExport(string reportName = null)
        {
            ReportViewer rv2;
            ExportController expController = new ExportController();
            try
            {
                string report = "";
                if (!string.IsNullOrWhiteSpace(reportName))
                {
                    report = reportName;
                }
                else if (Pages != null && Pages.Count > 1)
                {
                    report = Pages[1];
                }
                if (!string.IsNullOrWhiteSpace(report))
                {
                    // The export happens only for RTI or RTI_Plus products, or when there is more
                    // than one page. If neither holds, a supplied reportName is not exported.
                    if (Options.PayrollProduct == ReportEngine.Common.Enums.Product.RTI || Options.PayrollProduct == ReportEngine.Common.Enums.Product.RTI_Plus ||
                        Pages.Count > 1)
                    {
                        rv2 =
                            expController.LoadReportIntoExportViewer(Options.RDLCLocation + "\\" + report + ".rdlc",
                                                                     DataSources, ReportStream);
                        PopulateExportReportParameters(rv2.LocalReport);
                        expController.ExportBACSToDisk(rv2.LocalReport, expController.GetBACSLocation(Options.ApplicationPath,
                                                                                    Options.CompanyID,Options.ReportPackBACSOutputLocation) + ExportFileName.ToUpper(),
                                                       Options.IsTestMode);
                        ReportPercentageCompleted(110);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, e,
                                                            MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                            MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
            finally
            {
                // ReportStream is closed and cleared on every path, including when nothing was
                // exported. Any later render that needs it must supply a new stream.
                if (ReportStream != null)
                {
                    ReportStream.Close();
                    ReportStream = null;
                }
                expController = null;
                rv2 = null;
            }
        }

        /// <summary>
        /// BankDate is formatted ddMMyyyy, so 5 April 2024 becomes "05042024". The period text
        /// comes from CreateReportPeriodTitle.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter paramBankDate = new ReportParameter("BankDate", Options.BankDate.ToString("ddMMyyyy"));
            ReportParameter paramPeriod = new ReportParameter("PeriodDescriptionForReport", CreateReportPeriodTitle());
            report.SetParameters(new[] { paramBankDate, paramPeriod });
        }

        /// <summary>
        /// Example with WeekNo 2024005: if HistoryWeekTo is 0 or equal to WeekNo, the title is
        /// "Week No. 5". If HistoryWeekTo is 2024010, it is "Week Nos. 5 2024/25 to 10 2024/25".
        /// Adding MonthNo 2024002 appends " and Month No. 2". If both numbers are zero or less, the
        /// result is "".
        /// </summary>
        public virtual string CreateReportPeriodTitle()
        {
            string periodTitle = "";
            if (Options.WeekNo > 0)
            {
                string nextYear;
                if (Options.HistoryWeekTo == 0 || Options.WeekNo == Options.HistoryWeekTo)
                {
                    periodTitle = "Week No. " + ((Options.WeekNo%100).ToString());
                }
                else
                {
                    // The year is WeekNo / 1000 and the suffix is the last two digits of the
                    // following year, so 2024 gives "25".
                    nextYear = ((Options.WeekNo/1000) + 1).ToString();
                    periodTitle = "Week Nos. " + (Options.WeekNo%100) + " " + (Options.WeekNo/1000) + "/" +
                                  nextYear.Substring(nextYear.Length - 2);
                    periodTitle += " to " + (Options.HistoryWeekTo%100) + " " + (Options.HistoryWeekTo/1000) + "/" +
                                   ((Options.HistoryWeekTo/1000) + 1).ToString().Substring(
                                       ((Options.HistoryWeekTo/1000) + 1).ToString().Length - 2);
                }
            }
            // " and " is added only when a week part already exists; otherwise the month stands
            // alone.
            if (Options.MonthNo > 0)
            {
                if (!string.IsNullOrWhiteSpace(periodTitle))
                {
                    periodTitle += " and ";
                }
                periodTitle += "Month No. " + (Options.MonthNo%100).ToString();
            }
            return periodTitle;
        }

        /// <summary>
        /// Continues only when the base pre-processing succeeds, and passes _CompanyBankNo to each
        /// populate call. Any exception inside the try, including one from a null
        /// CompanyBACSOptions, is shown in a message box and the method returns false. Progress of
        /// 55 is reported whether it succeeds or fails.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin objDBAdmin = new DatabaseAdmin(Options);
            if (base.PerformPreProcessing())
            {
                try
                {
                    // The table is cleared before any populate call runs, so the rows added below
                    // are not removed again in this run.
                    objDBAdmin.ClearCompanyBACSPaymentsTable();
                    if (Options.CompanyBACSOptions.HMRC)
                    {
                        objDBAdmin.PopulateCompanyBACSWithHMRC(Options, _CompanyBankNo);
                    }
                    ReportPercentageCompleted(40);
                    if (Options.CompanyBACSOptions.Pensions)
                    {
                        objDBAdmin.PopulateCompanyBACSWithPensions(Options, _CompanyBankNo);
                    }
                    ReportPercentageCompleted(45);
                    if (Options.CompanyBACSOptions.AEOs)
                    {
                        objDBAdmin.PopulateCompanyBACSWithAEOs(Options, _CompanyBankNo);
                    }
                    ReportPercentageCompleted(50);
                    if (Options.CompanyBACSOptions.OtherDeductions)
                    {
                        objDBAdmin.PopulateCompanyBACSWithOtherDeductions(Options, _CompanyBankNo);
                    }
                    ReportPercentageCompleted(55);
                    return true;
                }
                catch (Exception e)
                {
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + e.Message,
                                    "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Reached only on failure; it reports the same 55 as the success path, so progress
            // stays consistent.
            ReportPercentageCompleted(55);
            return false;
        }

        /// <summary>
        /// Renders only Pages.First() and reports progress at 75, 80, 85, 90 and finally 95. It
        /// returns false only when PrepareReport fails. If Pages is null, it does no work and still
        /// returns true.
        /// </summary>
        public override bool ProduceReport()
        {
            int iPercentCompleted = 5;
            int currentPercent = 75;
            ReportPercentageCompleted(currentPercent);

            bool produced = true;

            if (Pages != null)
            {
                string report = Pages.First();

                if (produced)
                {
                    if (PrepareReport(report))
                    {
                        currentPercent += iPercentCompleted;
                        ReportPercentageCompleted(currentPercent);
                        CreateReport(report);
                        currentPercent += iPercentCompleted;
                        ReportPercentageCompleted(currentPercent);

                        // When publishing, no export file is produced. Otherwise any old location
                        // file is removed, a new one is created only when ExportFilepath is set,
                        // and it is removed again once the export returns.
                        if (!Publish)
                        {
                            //Export RTI BACS File if there is a filename specified
                            Tools.DeleteCompanyBACSLocFile(Options);
                            if (Options.CompanyBACSOptions != null && !string.IsNullOrWhiteSpace(Options.CompanyBACSOptions.ExportFilepath))
                            {
                                Tools.CreateCompanyBACSLocFile(Options);
                            }

                            CreateBACSExport();

                            Tools.DeleteCompanyBACSLocFile(Options);
                        }
                        currentPercent += iPercentCompleted;
                        ReportPercentageCompleted(currentPercent);
                    }
                    else
                    {
                        produced = false;
                    }
                }
            }
            ReportPercentageCompleted(95);
            return produced;
        }

        /// <summary>
        /// Example: with titles overridden, a destination other than Earnie, an empty
        /// OverridePageName and pageCount 0, the result is "Report 1".
        /// </summary>
        public override string GetDisplayName(int pageCount)
        {
            // this is the report list name.
            if (OverrideReportPageTitles && Options.OutputDestination != Output_Destination.Earnie)
            {
                if (OverridePageName == "")
                {
                    return "Report " + (pageCount + 1);
                }
                else
                {
                    return OverridePageName;
                }
            }
            else
            {
                // Only the three RTI ids get fixed names; any other ReportId falls back to
                // Pages[0], so Pages must hold at least one entry.
                switch ((Enums.ReportIdentification) ReportId)
                {
                    case Enums.ReportIdentification.CompanyBACS_RTI_BACS:
                        return "RTI Company BACS";
                    case Enums.ReportIdentification.CompanyBACS_RTI_BACS_BottomLine:
                        return "RTI Company BACS Bottomline";
                    case Enums.ReportIdentification.CompanyBACS_RTI_BACS_SUN:
                        return "RTI Company BACS with SUN";
                }
                return Pages[0];
            }
        }

        /// <summary>
        /// Renders no report page. It prepares the bespoke report, sets FirstPage to false before
        /// PrepareReport, and then exports reportName. CreateBACSExport uses that name in
        /// preference to Pages[1]. The location file is handled the same way as in ProduceReport.
        /// </summary>
        public override bool ProduceBespokeReport(string reportName)
        {
            bool produced = true;
            PrepareBespokeReport();
            Options.FirstPage = false;
            if (PrepareReport(reportName))
            {
                //Export RTI BACS File if there is a filename specified
                Tools.DeleteCompanyBACSLocFile(Options);
                if (Options.CompanyBACSOptions != null && !string.IsNullOrWhiteSpace(Options.CompanyBACSOptions.ExportFilepath))
                {
                    Tools.CreateCompanyBACSLocFile(Options);
                }

                CreateBACSExport(reportName);

                Tools.DeleteCompanyBACSLocFile(Options);
            }
            else
            {
                produced = false;
            }
            ReportPercentageCompleted(95);
            return produced;
        }
    }
}
