/*
 * Produces the Apprenticeship Levy report from three datasets read from different sources: the
 * levy rate from the TaxData table, company details, and a flat table with twelve numbered levy,
 * allowance and pay-bill columns. Pre-processing runs the shared multi-period table build and then
 * copies TaxData into the REPO database. The report parameters pass the raw week and month bounds
 * from the options.
 */
using System;
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using System.Windows.Forms;

namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    class AppLevyCalc:AbstractMulti
    {
        /// <summary>
        /// Holds the same options object as the base, and is used to put the tax year into
        /// TaxDataSQL.
        /// </summary>
        private readonly ReportOptions _options;
        public AppLevyCalc(ReportPrerequisites preRequisites, ReportOptions options, Int32 operatorId)
            : base(preRequisites, options, operatorId)
        {
            _options = options;
        }

        public override string ReportDescription
        {
            get
            {
                return "Apprenticeship Levy";
            }
        }

        public override int ReportId
        {
            // Fixed report identifier that the base class uses for this report.
            get { return 842; }
        }

        /// <summary>
        /// Passes the raw option values, so a week number keeps its full value rather than the
        /// two-digit form used in OpenSpacePeriodString.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            var param1 = new ReportParameter("WeekToNo", Options.HistoryWeekTo.ToString());
            var param2 = new ReportParameter("MonthToNo", Options.HistoryMonthTo.ToString());
            var param3 = new ReportParameter("WeekFromNo", Options.WeekNo.ToString());
            var param4 = new ReportParameter("MonthFromNo", Options.MonthNo.ToString());
            var param5 = new ReportParameter("TaxYear", Options.TaxYear.ToString());

            report.SetParameters(new[] { param1, param2, param3, param4, param5 });
        }

        /// <summary>
        /// TOP 1 with TaxVersionNo DESC picks the latest rate version for the selected tax year.
        /// </summary>
        public virtual string TaxDataSQL
        {
            get
            {
                return "SELECT TOP 1 ApprenticeshipLevyRate " +
                       "FROM TaxData WHERE TaxYear = " + _options.TaxYear + " ORDER BY TaxVersionNo DESC ";
            }
        }

        /// <summary>
        /// Replaces the base list completely, so the employee dataset is not bound for this report.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.PlatformAccess, "TaxDataDataSet", TaxDataSQL),
                    new SQLStatement(DBType.SQL, "CompanyDataSet", CompanySQL),
                    new SQLStatement(DBType.ReportTable, "AppLevyFlatDataSet", AppLevyFlatSQL )
                };
            }
        }

        protected virtual string AppLevyFlatSQL
        {
            get
            {
                return
                    " SELECT AppLevy01, AppLevy02, AppLevy03, AppLevy04, AppLevy05, AppLevy06, AppLevy07, AppLevy08, AppLevy09, AppLevy10, AppLevy11, AppLevy12 " +
                    " , AppAllow01, AppAllow02, AppAllow03, AppAllow04, AppAllow05, AppAllow06, AppAllow07, AppAllow08, AppAllow09, AppAllow10, AppAllow11, AppAllow12 " +
                    " , PayBill01, PayBill02, PayBill03, PayBill04, PayBill05, PayBill06, PayBill07, PayBill08, PayBill09, PayBill10, PayBill11, PayBill12 " +
                    " FROM  AppLevyFlat ";
            }
        }

        /// <summary>
        /// An empty sort order is passed to the advanced engine, so no ordering is requested.
        /// </summary>
        public override string GetSortOrder()
        {
            return "";
        }

        public override bool PerformPreProcessing()
        {
            //SD-27759:Progress percentage added
            var databaseAdmin = new DatabaseAdmin(Options);
            if (base.PerformPreProcessing())
            {
                try
                {
                    // The TaxData copy happens only after the base build succeeds, so the REPO
                    // tables exist before it runs.
                    databaseAdmin.REPOEditor.CopyTableToRepo("TaxData", "");
                    return true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            ReportPercentageCompleted(75);
            // Reached only when base pre-processing or the copy fails, so printing does not carry
            // on.
            return false;
        }
    }
}
