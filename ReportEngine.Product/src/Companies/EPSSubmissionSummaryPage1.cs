/*
 * Defines the EPS submission summary report (id 810). The constructor reads a month number from
 * the dynamic parameters. A private enum turns that number into the month name used for the Month
 * report parameter and the published file prefix. PerformPreProcessing creates the repository
 * database and then a periods table for the option tax year. Three named datasets feed the report:
 * company details, EPS rows from RTIEPS and periods.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Companies
{
    public class EPSSubmissionSummaryPage1 : AbstractCompany
    {
        /// <summary>
        /// Stays 0 when no dynamic parameters are supplied; it is only read through the MonthName
        /// cast.
        /// </summary>
        private int _MonthNo;

        public EPSSubmissionSummaryPage1(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            if ((options.DynamicParameters != null))
            {
                _MonthNo = options.DynamicParameters.GetParamValueInteger("MonthNo", 0);
            }
        }

        public override string ReportDescription
        {
            get { return "EPS Submission Summary Page1"; }
        }

        public override string PublishFileNameCustomisation
        {
            get { return "EPS Summary"; }
        }

        /// <summary>
        /// Months are numbered from April, so (MonthName)1 gives "April" and (MonthName)12 gives
        /// "March". A value outside 1 to 12 has no member, and ToString then returns the digits
        /// themselves, e.g. "0".
        /// </summary>
        private enum MonthName
        {
            January = 10, February = 11, March = 12, April = 1, May = 2, June = 3, July = 4, August = 5, September = 6
            , October = 7, November = 8, December = 9
        }

        public override int ReportId
        {
            get { return 810; }
        }


        public override void PopulateReportParameters(LocalReport report)
        {
            // Uses the same month text as PublishFilePrefix, so the report heading and the
            // published file name agree.
            ReportParameter p1 = new ReportParameter("Month", ((MonthName)_MonthNo).ToString());

            report.SetParameters(new[] { p1 });
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {

                return new List<SQLStatement>
                {
                    new SQLStatement(Common.Enums.DBType.Repo, "CompanyDataSet", CompanySQL),
                    new SQLStatement(Common.Enums.DBType.Repo, "EPSSummaryDataSet", EPSSummarySQL, true),
                    new SQLStatement(Common.Enums.DBType.Access, "PeriodsDataSet", PeriodSQL)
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

        public virtual string PeriodSQL
        {
            get
            {
                return "SELECT Period, TaxYear FROM Periods";
            }
        }

        public virtual string EPSSummarySQL
        {
            get
            {
                return " SELECT DateSentToGateway, Advance, SSPRecovered, SMPRecovered, OSPPRecovered, SAPRecovered, ASPPRecovered, SMPCompensation, OSPPCompensation,  SAPCompensation, ASPPCompensation, CISDeductions, NICHoliday, NoPay, TaxYear, Period, NoFuturePay, NoFuturePayTo, NoFuturePayFrom,  EmploymentAllowanceAmount, EmploymentAllowance  FROM RTIEPS ";
            }
        }

        public override string SqlWhere
        {
            // Restricts RTIEPS to the option tax year; tax year 2015 yields "
            // (RTIEPS.TaxYear=2015) ".
            get { return " (RTIEPS.TaxYear=" + Options.TaxYear + ") "; }
        }

        public override bool PerformPreProcessing()
        {

            DatabaseAdmin dbAdmin = new DatabaseAdmin(Options);

            try
            {
                // The periods table is built, and true returned, only when the repository database
                // is created; otherwise control falls through to the progress call and false.
                if (CreateREPODatabase())
                {
                    dbAdmin.CreatePeriodsTable(Options.TaxYear);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The error is shown to the user rather than rethrown, so this path still reports
                // 68% progress and returns false.
                MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ReportPercentageCompleted(68);
            return false;
        }

        public override string PublishFilePrefix
        {
            get
            {
                // Tax year 2015 with MonthNo 1 gives "2015 April".
                return Options.TaxYear + " " + ((MonthName)_MonthNo).ToString();
            }
        }

    }
}
