/*
 * Defines an EPS submission summary report with id 810, whose EPS query also selects the AppLevy
 * column. The constructor reads a month number from the dynamic parameters. A private enum maps
 * that number to the month name used for the Month parameter and the file prefix.
 * PerformPreProcessing creates the repository database and a periods table for the option tax
 * year. The company, EPS and periods datasets then feed the report.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Companies
{
    public class EPSSubmissionSummaryPage2 : AbstractCompany
    {
        /// <summary>
        /// Left at 0 when the options carry no dynamic parameters.
        /// </summary>
        private int _MonthNo;

        public EPSSubmissionSummaryPage2(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            if ((options.DynamicParameters != null))
            {
                // A missing MonthNo gives 0, which matches no MonthName member.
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
        /// April is 1 and March is 12, so a MonthNo of 10 prints as "January". For an unnamed value
        /// such as 0 or 13, ToString falls back to the number itself.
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
            // The Month parameter always receives text, either a month name or bare digits.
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
                // RTIEPS rows for every period of the year are selected here; the tax-year
                // condition is kept separately in SqlWhere.
                return " SELECT DateSentToGateway, Advance, SSPRecovered, SMPRecovered, OSPPRecovered, SAPRecovered, ASPPRecovered, SMPCompensation, OSPPCompensation,  SAPCompensation, ASPPCompensation, CISDeductions, NICHoliday, NoPay, TaxYear, Period, NoFuturePay, NoFuturePayTo, NoFuturePayFrom,  EmploymentAllowanceAmount, EmploymentAllowance, AppLevy  FROM RTIEPS ";
            }
        }

        public override string SqlWhere
        {
            // For tax year 2016 this is " (RTIEPS.TaxYear=2016) ".
            get { return " (RTIEPS.TaxYear=" + Options.TaxYear + ") "; }
        }

        public override bool PerformPreProcessing()
        {

            DatabaseAdmin dbAdmin = new DatabaseAdmin(Options);

            try
            {
                // CreatePeriodsTable runs only after CreateREPODatabase reports success; a false
                // result skips it and returns false below.
                if (CreateREPODatabase())
                {
                    dbAdmin.CreatePeriodsTable(Options.TaxYear);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions end in a message box instead of propagating; the caller only sees a
                // false result.
                MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ReportPercentageCompleted(68);
            return false;
        }

        public override string PublishFilePrefix
        {
            get
            {
                // MonthNo 3 in tax year 2016 yields "2016 June".
                return Options.TaxYear + " " + ((MonthName)_MonthNo).ToString();
            }
        }


    }
}
