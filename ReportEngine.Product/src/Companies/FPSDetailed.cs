/*
 * Defines the detailed FPS report (id 813). The constructor reads an FPS details object, a tax
 * year, and an FPS week and month from the dynamic parameters. PerformPreProcessing stages
 * repository employees and FPS report data from those values. The report reads company details
 * from the Access database and FPS detail rows from the repository, sorted by employment status
 * and name. The week and month also form the period text used in the published file prefix.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Companies
{
    public class FPSDetailed : AbstractCompany
    {
        /// <summary>
        /// Starts as an empty details object, so it is non-null without dynamic parameters; the
        /// constructor replaces it with whatever the FPSReportData lookup returns.
        /// </summary>
        private Common.ConvertedItems.FPSReportDetails _FPSReportData = new Common.ConvertedItems.FPSReportDetails();
        private int _TaxYear;
        /// <summary>
        /// A value of 0 means that period type is absent; OpenSpacePeriodString then leaves it out.
        /// </summary>
        private int _FPSWeek;
        private int _FPSMonth;

        public FPSDetailed(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            if ((options.DynamicParameters != null))
            {
                _FPSReportData = options.DynamicParameters.GetParamValueObject<Common.ConvertedItems.FPSReportDetails>("FPSReportData");
                _TaxYear = options.DynamicParameters.GetParamValueInteger("TaxYear", 0);
                _FPSWeek = options.DynamicParameters.GetParamValueInteger("FPSWeek", 0);
                _FPSMonth = options.DynamicParameters.GetParamValueInteger("FPSMonth", 0);
            }
        }

        public override string PublishFilePrefix
        {
            // Tax year 2015 with only week 7 gives "2015 Week 7"; with neither week nor month the
            // prefix ends in a bare space.
            get { return Options.TaxYear + " " + OpenSpacePeriodString; }
        }

        public override string OpenSpacePeriodString
        {
            get
            {
                StringBuilder strB = new StringBuilder();
                // _FPSWeek 7 with _FPSMonth 2 gives "Week 7 & Month 2". A month alone gives "Month
                // 2" with no separator, and both 0 give an empty string. The % 100 keeps only the
                // last two digits, so 107 also prints as "Week 7".
                if (_FPSWeek > 0)
                    strB.Append("Week " + (_FPSWeek % 100));

                if (_FPSMonth > 0)
                {
                    if (strB.Length > 0)
                        strB.Append(" & ");
                    strB.Append("Month " + (_FPSMonth % 100));
                }
                return strB.ToString();
            }
        }

        public override string ReportDescription
        {
            get { return "FPS Details"; }
        }

        public override string OverridePageName
        {
            get
            {
                return "Full Payment Submission Details";
            }
        }

        public override int ReportId
        {
            get { return 813; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The ORDER BY text is appended after FPSSQL, so it has to remain the final clause
                // of that query.
                return new List<SQLStatement>
                {
                    new SQLStatement(Common.Enums.DBType.Access, "CompanyDataSet", CompanySQL),
                    new SQLStatement(Common.Enums.DBType.Repo, "FPSDetailDataSet", FPSSQL + " " + FPSDetailOrderBy)
                };
            }
        }

        public override string CompanySQL
        {
            get
            {
                return
                    "SELECT Name, CompanyNo, TaxEmployerRef, TaxDistrictNo, CurrentTaxYear FROM Company";
            }
        }

        public virtual string FPSDetailOrderBy
        {
            get
            {
                StringBuilder sqlOrderByBuffer = new StringBuilder();
                sqlOrderByBuffer.Append(" ORDER BY ");

                // Nested Access IIf calls rank Empstatus C, N, L, X and E as 1 to 5, and any other
                // status as 6. Inside each rank, rows then sort by surname and initials.
                sqlOrderByBuffer.Append(" IIf(Empstatus = 'C', 1,  ");
                sqlOrderByBuffer.Append(" IIf(Empstatus = 'N', 2,    ");
                sqlOrderByBuffer.Append(" IIf(Empstatus= 'L', 3,    ");
                sqlOrderByBuffer.Append(" IIf(Empstatus = 'X', 4,    ");
                sqlOrderByBuffer.Append(" IIf(Empstatus = 'E', 5, 6)))))   ");
                sqlOrderByBuffer.Append(" ,FPSReportData.Surname, FPSReportData.Initials  ");

                return sqlOrderByBuffer.ToString();
            }
        }

        public override bool PerformPreProcessing()
        {

            DatabaseAdmin dbAdmin = new DatabaseAdmin(Options);
            try
            {
                // Returns false when the repository database is not created, so the report does
                // not go ahead without the staged data.
                if (CreateREPODatabase())
                {
                    dbAdmin.CreateREPOEmployees();
                    // The period numbers here come from Options.MonthNo and Options.WeekNo. The
                    // report parameters use the FPSWeek and FPSMonth values read in the
                    // constructor.
                    dbAdmin.CreateFPSReportData(_FPSReportData, _TaxYear, Options.MonthNo, Options.WeekNo);
                    ReportPercentageCompleted(63);
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ReportPercentageCompleted(68);
            return false;
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            // Values are passed through unchanged, so missing dynamic parameters reach the report
            // as "0".
            ReportParameter p1 = new ReportParameter("TaxYear", _TaxYear.ToString());
            ReportParameter p2 = new ReportParameter("WeekNo", _FPSWeek.ToString());
            ReportParameter p3 = new ReportParameter("MonthNo", _FPSMonth.ToString());

            report.SetParameters(new[] { p1, p2, p3 });
        }
    }
}
