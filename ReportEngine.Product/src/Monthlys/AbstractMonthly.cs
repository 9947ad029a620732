/*
 * Base for monthly reports, giving them the Monthly type, a publish prefix built from tax year and
 * period, and month-end pre-processing. PerformPreProcessing first rewrites the week and month
 * ranges held in the shared Options object. It then has DatabaseAdmin build the working REPO
 * tables, with the payments table filtered by a PayrollDate range from GetMonthEndCriteria.
 * Because Options is changed in place, anything that reads those ranges afterwards, such as
 * GetPeriodString and GetTitle, sees the derived values. PrepareAdvancedReport creates the
 * advanced engine that PrintAdvancedReport later uses, so it must run first.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;

using Microsoft.Reporting.WinForms;

using ReportEngine.Common;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Database;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.ReportClasses.AdvancedReports;

namespace ReportEngine.Product.ReportClasses.Monthlys
{
    /// <summary>
    /// Derived classes supply SqlStatements and ReportId; this class supplies the shared monthly
    /// behaviour.
    /// </summary>
    public abstract class AbstractMonthly : AbstractReport
    {
        public AbstractMonthly(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override ReportType Type
        {
            get { return ReportType.Monthly;}
        }

        /// <summary>
        /// The prefix is the tax year, a space, then PublishMonthFromPeriod.
        /// </summary>
        public override string PublishFilePrefix
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(Options.TaxYear);
                builder.Append(" ");
                builder.Append(PublishMonthFromPeriod);

                return builder.ToString();
            }
        }

        public override string ReportDescription
        {
            // Returns ReportDescriptionOverride; derived classes may override this property again.
            get { return ReportDescriptionOverride; }
        }

        /// <summary>
        /// Returns true only when base pre-processing succeeds and every table step completes. A
        /// false base result or any exception from the steps reports 57 percent and returns false.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            StringBuilder builder = new StringBuilder();

            // The returned text is appended to the same builder that is passed in, so
            // additionalQuery holds whatever the method wrote into builder followed by its return
            // value.
            builder.Append(GetAdditionalSelectionSQL(builder));

            string additionalQuery = builder.ToString();

            // Runs before base pre-processing, so Options is rewritten even when the rest fails.
            WhichWeeksForMonth();

            DatabaseAdmin databaseAdmin = new DatabaseAdmin(Options);
            
            if (base.PerformPreProcessing())
            {
                try
                {
                    // Department, cost-centre and employee tables are created before progress
                    // reaches 60 percent.
                    databaseAdmin.CreateREPOCompanyDepartments();
                    databaseAdmin.CopyCostCentresToREPO();
                    databaseAdmin.CreateREPOEmployees();
                    databaseAdmin.CreateREPOEmployees2();
                    ReportPercentageCompleted(60);

                    // With NoIncludeHistory a dummy payments table is created instead, and no
                    // month-end criteria are computed.
                    databaseAdmin.CreateREPODummyCostingTable(Options);
                    if (PreRequisites.MonthlySummary == MonthlySummaryPrereq.NoIncludeHistory)
                        databaseAdmin.CreateDummyPaymentsDatabase();
                    else
                    {
                        // Computed after WhichWeeksForMonth, using QuartlyMonthPeriods or MonthNo
                        // % 100.
                        string monthEndCriteria = GetMonthEndCriteria();
                        databaseAdmin.CreateREPOPaymentTable(Options, PreRequisites, monthEndCriteria, additionalQuery);
                    }

                    ReportPercentageCompleted(63);
                    // Runs after the payment table exists, in both branches.
                    databaseAdmin.PreprocessMonthEnd(Options, PreRequisites);

                    return true;
                }
                catch (Exception ex)
                {
                    // The error is shown to the user rather than rethrown, then control falls
                    // through to the failure return.
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message
                                    , "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            ReportPercentageCompleted(57);
            return false;
        }

        /// <summary>
        /// Rewrites Options.WeekNo and HistoryWeekTo, and in the quarterly case MonthNo and
        /// HistoryMonthTo too. Weeks are stored as base + week and months as base + 100 + month.
        /// </summary>
        private void WhichWeeksForMonth()
        {
            // The value is MonthNo rounded down to a multiple of 1000, e.g. 23105 - 105 = 23000.
            int lastTwoDigitsYearInMnth = Options.MonthNo - Options.MonthNo % 1000;

            // months
            if (Options.QuartlyMonthPeriods > 0)
            {
                // Any value other than 1, 2 or 3 takes the default branch and is handled as the
                // fourth quarter.
                int quarter = Options.QuartlyMonthPeriods;

                switch (quarter)
                {
                    case 1:
                        Options.WeekNo = lastTwoDigitsYearInMnth + 1;
                        Options.HistoryWeekTo = lastTwoDigitsYearInMnth + 13;

                        Options.MonthNo = lastTwoDigitsYearInMnth + 101;
                        Options.HistoryMonthTo = lastTwoDigitsYearInMnth + 103;
                        break;
                    case 2:
                        // With base 23000, quarter 2 gives weeks 23014 to 23026 and months 23104
                        // to 23106.
                        Options.WeekNo = lastTwoDigitsYearInMnth + 14;
                        Options.HistoryWeekTo = lastTwoDigitsYearInMnth + 26;

                        Options.MonthNo = lastTwoDigitsYearInMnth + 104;
                        Options.HistoryMonthTo = lastTwoDigitsYearInMnth + 106;
                        break;
                    case 3:
                        Options.WeekNo = lastTwoDigitsYearInMnth + 27;
                        Options.HistoryWeekTo = lastTwoDigitsYearInMnth + 39;

                        Options.MonthNo = lastTwoDigitsYearInMnth + 107;
                        Options.HistoryMonthTo = lastTwoDigitsYearInMnth + 109;
                        break;
                    default:
                        // The last quarter runs to week 56 and covers months 110 to 112.
                        Options.WeekNo = lastTwoDigitsYearInMnth + 40;
                        Options.HistoryWeekTo = lastTwoDigitsYearInMnth + 56;

                        Options.MonthNo = lastTwoDigitsYearInMnth + 110;
                        Options.HistoryMonthTo = lastTwoDigitsYearInMnth + 112;
                        break;
                }

                
                // The early return skips the monthly mapping below, which does not touch MonthNo
                // or HistoryMonthTo.
                return;
            }
 

            int fromWeekNo=0;
            int toWeekNo=0;

              // Months 3, 6 and 8 span five weeks and the rest four, except that default covers
              // month 12 and any other value with weeks 48 to 56.
              switch (Options.MonthNo % 100)
              {
                  case 1:
                     fromWeekNo = 1;
                      toWeekNo = 4;
                      break;

                  case 2 :
                      fromWeekNo = 5;
                      toWeekNo = 8;
                      break;

                  case 3:
                      fromWeekNo = 9;
                      toWeekNo = 13;
                      break;

                  case 4:
                      fromWeekNo = 14;
                      toWeekNo = 17;
                      break;

                  case 5:
                      fromWeekNo = 18;
                      toWeekNo = 21;
                      break;

                  case 6:
                      fromWeekNo = 22;
                      toWeekNo = 26;
                      break;

                  case 7:
                      fromWeekNo = 27;
                      toWeekNo = 30;
                      break;

                  case 8:
                      fromWeekNo = 31;
                      toWeekNo = 35;
                      break;

                  case 9:
                      fromWeekNo = 36;
                      toWeekNo = 39;
                      break;

                  case 10:
                      fromWeekNo = 40;
                      toWeekNo = 43;
                      break;

                  case 11:
                      fromWeekNo = 44;
                      toWeekNo = 47;
                      break;
                  default:
                      fromWeekNo = 48;
                      toWeekNo = 56;
                      break;
              }

              // E.g. MonthNo 23106 gives month 6, so WeekNo becomes 23022 and HistoryWeekTo 23026.
              Options.WeekNo = lastTwoDigitsYearInMnth + fromWeekNo;
              Options.HistoryWeekTo = lastTwoDigitsYearInMnth + toWeekNo;


        }


        /// <summary>
        /// Always returns true once the calls complete. A new engine replaces any earlier one on
        /// each call.
        /// </summary>
        public override bool PrepareAdvancedReport(string reportName)
        {
            // if one has a e on the end then use that.
            if (reportName.ToLower().EndsWith(".rdlx"))
            {
                // A name like "Pay.rdlx" is swapped for "Pay.rdlxe" only when that file exists;
                // the extension test ignores case.
                string extendedName = reportName + "e";
                if (File.Exists(extendedName))
                {
                    reportName = extendedName;
                }
            }

            LoadMargins();

            System.Collections.Generic.Dictionary<string, string> parameters = GetParametersForAdvanced();

            // PrintAdvancedReport uses the engine stored here.
            AdvancedReportEngine = new global::AdvancedReportEngine.Engine(this, reportName, SqlWhere, GetSortOrder(), parameters);
            AdvancedReport = AdvancedReportEngine.PrepareReport(EarnieReportParameters, 0, "ALL");

            return true;
        }

        protected override void PrintAdvancedReport()
        {
            AdvancedReportEngine.PrintReport();
        }

        public override IReport MakeAdditionalPage(ReportEngine.Common.Enums.ReportType type, ReportPrerequisites preReq, ReportOptions options, string reportName)
        {
            // Delegates to the report factory with the given arguments unchanged.
            return Factories.ReportFactory.Make(type, preReq, options, reportName);
        }

        #region PeriodCriteriaStrings

        /// <summary>
        /// Returns "" for NoIncludeHistory, for LessThanRangeOnly, and when weeks and months are
        /// both zero. With only one range set, that range alone is used. With both set, the week
        /// and month texts are joined as "(weeks) OR (months)".
        /// </summary>
        public override string GetPeriodString(string field, PeriodStringType type)
        {
            string whatWeekQuery = "";

            if(PreRequisites.MonthlySummary == MonthlySummaryPrereq.NoIncludeHistory) 
                    return whatWeekQuery;

            if ((Options.WeekNo == 0 && Options.HistoryWeekTo == 0) || type == PeriodStringType.LessThanRangeOnly)
            {
                if ((Options.MonthNo == 0 && Options.HistoryMonthTo == 0) || type == PeriodStringType.LessThanRangeOnly)
                {
                    return whatWeekQuery;
                }
                else //no weeks but do have months
                {
                    whatWeekQuery = base.GetPeriodString(field, type, whatWeekQuery, Options.MonthNo, Options.HistoryMonthTo, false, false);
                }
            }
            else if (Options.MonthNo == 0 && Options.HistoryMonthTo == 0)
            {
                whatWeekQuery = base.GetPeriodString(field, type, whatWeekQuery, Options.WeekNo, Options.HistoryWeekTo, true, false);
            }
            else
            {
                whatWeekQuery = base.GetPeriodString(field, type, whatWeekQuery, Options.WeekNo, Options.HistoryWeekTo, true, false);

                // Receives the finished week text as its third argument, and is the only call here
                // whose last flag is true.
                string whatMonthQuery = base.GetPeriodString(field, type, whatWeekQuery, Options.MonthNo, Options.HistoryMonthTo, false, true);

                whatWeekQuery = "(" + whatWeekQuery + ") OR (" + whatMonthQuery + ")";
            }
            return whatWeekQuery;
        }

        public override string GetPeriodSQL(StringBuilder builder)
        {
            // Monthly reports add no period SQL through this method.
            return "";
        }

        /// <summary>
        /// Values are tax-month numbers counted from April, so casting MonthNo % 100 gives the
        /// calendar name, e.g. 10 gives January.
        /// </summary>
        enum MonthName
        {
            January = 10, February = 11, March = 12, April = 1, 
            May = 2, June = 3, July = 4, August = 5, September = 6, October = 7,
            November = 8,December = 9,
        }

        /// <summary>
        /// Quarter q covers tax months 3q-2 to 3q; otherwise only month MonthNo % 100 is covered.
        /// </summary>
        string GetMonthEndCriteria()
        {
            string monthEndsWhere;

            int firstMonth;
            int lastMonth;
            if (Options.QuartlyMonthPeriods > 0)
            {
                firstMonth = 3;
                lastMonth = Options.QuartlyMonthPeriods * 3;
            }
            else
            {
                firstMonth = 1;
                lastMonth = Options.MonthNo % 100;
            }

            DateTime firstDateOfMonth = new DateTime(Options.TaxYear, 4, 6);
            // The start is 6 April of TaxYear moved on by lastMonth - firstMonth months, e.g.
            // quarter 2 gives 6 April + 3 months = 6 July.
            firstDateOfMonth = firstDateOfMonth.AddMonths(lastMonth - firstMonth);

            DateTime lastDateOfMonth = new DateTime(Options.TaxYear, 4, 5);
            // The end is 5 April moved on by lastMonth months, e.g. quarter 2 gives 5 October and
            // month 3 gives 5 July, after a start of 6 June.
            lastDateOfMonth = lastDateOfMonth.AddMonths(lastMonth);

            // Both ends are inclusive, and the dates are wrapped in # as Access date literals.
            monthEndsWhere = " (PayrollDate >= #" + firstDateOfMonth.ToString("MM/dd/yyyy") + "# AND PayrollDate <= #" + lastDateOfMonth.ToString("MM/dd/yyyy") + "# ) ";

            return monthEndsWhere;
        }

        /// <summary>
        /// Relies on MonthNo as left by WhichWeeksForMonth. A quarterly MonthNo ending 04 gives
        /// "July-September", so quarter 2 of 2023 reads "Month-End Summary for July-September
        /// 2023/2024".
        /// </summary>
        protected string GetTitle()
        {
            string reportTitle = "Month-End Summary for ";

            if(Options.QuartlyMonthPeriods > 0)
            {
                MonthName month = (MonthName)(Options.MonthNo % 100);
                MonthName month2 = (MonthName)(Options.MonthNo % 100 + 2);

                reportTitle += month + "-" + month2 + " " + Options.TaxYear + "/" + (Options.TaxYear+ 1 );
            }
            else
            {
                // A single month ending 09 gives "December 2023/2024" for tax year 2023.
                MonthName month3 = (MonthName)(Options.MonthNo % 100);

                reportTitle += month3 + " " + Options.TaxYear + "/" + (Options.TaxYear + 1 );
            }

            return reportTitle;
        }
#endregion
    }
}
