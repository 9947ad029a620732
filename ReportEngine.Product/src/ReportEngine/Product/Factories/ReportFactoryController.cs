/*
 * Finds the page names stored for a report and turns the right one into a report object.
 * MakeReport reads the page list for Id from the system database's report table, or from the
 * library database under LibraryId, and records in ReportEntry which row it used. It then picks a
 * page: the one after an EMAIL-PAYSLIPS marker, the second page of a Banking or Support report, or
 * else the page given by DefaultPageNumber. The chosen name goes through ReportFactory.Make, and
 * the whole list becomes the report's Pages.
 */
using System;
using System.Collections.Generic;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.Factories;
using ReportEngine.Product.ReportClasses;

namespace ReportEngine.Product.Factories
{
    public class ReportFactoryController : IReportFactoryController
    {
        #region Properties
        private const string EMAILPAYSLIPS = "EMAIL-PAYSLIPS";
        /// <summary>
        /// One-based page number set by MakeReport(int); 0 means the first page. It stays set for
        /// later MakeReport calls on the same controller.
        /// </summary>
        private int DefaultPageNumber = 0;
        internal int Id { get; set; }
        internal int LibraryId { get; set; }
        internal ReportType Type { get; set; }
        internal ReportPrerequisites PreRequisites { get; set; }
        internal ReportOptions Options { get; set; }
        internal string ReportName { get; set; }
        internal string CustomReportFileName { get; set; }
        internal int CustomReportId { get; set; }
        public ReportTableEntry ReportEntry { get; set; }

        #endregion

        public ReportFactoryController(int id, int libraryId,
            ReportType type, ReportPrerequisites preRequisites, ReportOptions options,
            string reportName, string customReportFileName,
            int customReportId)
        {
            Id = id;
            LibraryId = libraryId;
            Type = type;
            PreRequisites = preRequisites;
            Options = options;
            ReportName = reportName.Replace(" ", "").GetSafeFileName();
            CustomReportFileName = customReportFileName;
            CustomReportId = customReportId;

            // Stays null until MakeReport has read a page list.
            ReportEntry = null;
        }

        public IReport MakeReport(int PageNumber)
        {
            DefaultPageNumber = PageNumber;
            return MakeReport();
        }

        public IReport MakeReport()
        {
            List<string> reportPages = null;
            DatabaseAdmin dbAdmin = null;


            try
            {
                // Which table is read depends on the payroll product: ReportAccess uses
                // DefaultReportTableBasics.
                string reportTable = (Options.PayrollProduct == ReportEngine.Common.Enums.Product.ReportAccess ? "DefaultReportTableBasics" : "DefaultReportTable");
                dbAdmin = new DatabaseAdmin(Options);
                reportPages = dbAdmin.GetPageNames(Id, reportTable, DBType.SystemDB, Options.ApplicationPath);
                ReportEntry = new ReportTableEntry(Id, Options.ApplicationPath.Trim() + "\\E32-sys.mdb", reportTable);

                // The library is read only when the system table has no pages for Id. ReportEntry
                // is then replaced so that it points at the library row.
                if (reportPages == null || reportPages.Count == 0)
                {
                    reportPages = dbAdmin.GetPageNames(LibraryId, "Library", DBType.LibraryDB, Options.DBPathReportLibrary);
                    ReportEntry = new ReportTableEntry(LibraryId, Options.DBPathReportLibrary.Trim() + "\\Library.mdb", "Library");
                }

                return MakeReport(reportPages);
            }
            catch (Exception error)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, error, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                            System.Reflection.MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
            finally
            {
                reportPages = null;
                dbAdmin = null;
            }
        }

        /// <summary>
        /// Makes the report from the page names of its report table row (Page1 to Page10, blanks
        /// left out). Returns null when the list is null or empty.
        /// </summary>
        public IReport MakeReport(List<string> reportPages)
        {
            IReport report = null;

            try
            {
                if (reportPages != null && reportPages.Count > 0)
                {
                    for (int i = 0; i < reportPages.Count; i++)
                    {
                        // Any page whose name starts with QQ is looked up as the QuickReport
                        // class, so "QQSales" becomes "QuickReport". The list is changed in place,
                        // so Pages holds the replaced name as well.
                        if (reportPages[i].Length >= 2 && reportPages[i].Substring(0, 2) == "QQ")
                        {
                            reportPages[i] = "QuickReport";
                        }
                    }


                    //if the report is a super page, check for emailpayslips
                    //and process accordingly.
                    if (reportPages[0].ToUpper() == EMAILPAYSLIPS &&
                        reportPages.Count > 1 && reportPages[1] != null)
                    {
                        // Removing the marker makes the second stored page Pages[0], and
                        // DefaultPageNumber is not used on this path. EmailPayslipsPublisher later
                        // checks Pages[1], the page after that one.
                        Options.Page = 1;
                        Options.EmailPayslips = true;

                        reportPages.RemoveAt(0);
                        report = ReportFactory.Make(Type, PreRequisites, Options, reportPages[0]);

                    }
                    else
                    {

                        // Banking and Support reports that have a second page always start from
                        // it, with Options.Page set to 2, whatever DefaultPageNumber holds.
                        if (Type == ReportType.Banking || Type == ReportType.Support)
                        {
                            if (reportPages.Count > 1 && reportPages[1] != null)
                            {
                                Options.Page = 2;
                                report = ReportFactory.Make(Type, PreRequisites, Options, reportPages[1]);

                            }
                            else
                            {
                                Options.Page = 1;

                                // DefaultPageNumber is one-based: 3 picks reportPages[2]. A number
                                // past the end of the list throws ArgumentOutOfRangeException.
                                if (DefaultPageNumber == 0)
                                    report = ReportFactory.Make(Type, PreRequisites, Options, reportPages[0]);
                                else
                                    report = ReportFactory.Make(Type, PreRequisites, Options, reportPages[DefaultPageNumber - 1]);
                            }
                        }
                        else
                        {
                            Options.Page = 1;

                            if (DefaultPageNumber == 0)
                                report = ReportFactory.Make(Type, PreRequisites, Options, reportPages[0]);
                            else
                                report = ReportFactory.Make(Type, PreRequisites, Options, reportPages[DefaultPageNumber - 1]);
                        }
                    }

                    // Make throws rather than return null, so report is set here. The whole list,
                    // with the changes above, is kept as the report's pages.
                    report.Pages = reportPages;
                }

                return report;
            }
            finally
            {
                report = null;
            }
        }

    }
}
