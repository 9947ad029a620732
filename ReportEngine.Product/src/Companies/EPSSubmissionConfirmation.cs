/*
 * Builds the EPS submission confirmation report from the Company row and the RTIEPS rows for one
 * tax year and period. The constructor reads a final-submission flag and a month number from the
 * dynamic parameters. SqlWhere uses that month number to filter RTIEPS. It is also cast to a month
 * name for the "Month" report parameter and for the published file prefix. With no dynamic
 * parameters the report is marked "No" and the month stays 0.
 */
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;

namespace ReportEngine.Product.ReportClasses.Companies
{
    public class EPSSubmissionConfirmation : AbstractCompany
    {
        #region Month Numbering Constants
        /// <summary>
        /// Months are numbered in tax-year order, with April as 1 and March as 12, so a period
        /// number casts straight to its name: 10 gives January. A number with no member, such as
        /// the default 0, makes ToString print the digits ("0").
        /// </summary>
        private enum MonthName
        {
            January = 10,
            February = 11,
            March = 12,
            April = 1,
            May = 2,
            June = 3,
            July = 4,
            August = 5,
            September = 6,
            October = 7,
            November = 8,
            December = 9
        }
        #endregion

        private int _MonthNo;
        /// <summary>
        /// This goes to the report as text, so it holds "Yes" or "No" rather than a bool.
        /// </summary>
        private string _IsFinalSubmission = "No";

        public EPSSubmissionConfirmation(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            if (options.DynamicParameters != null)
            {
                if (options.DynamicParameters.GetParamValueBool("isFinalSubmission", false))
                {
                    _IsFinalSubmission = "Yes";
                }
                // When "MonthNo" is absent the value is 0, which matches no MonthName member and
                // no tax-year period.
                _MonthNo = options.DynamicParameters.GetParamValueInteger("MonthNo", 0);
            }

        }

        public override string ReportDescription { get { return "EPS Submission Confirmation"; } }
        public override int ReportId { get { return 809; } }
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return (new List<SQLStatement>
                {
                    new SQLStatement(DBType.SQLServer, "CompanyDataSet", CompanySQL),
                    new SQLStatement(DBType.SQLServer, "EPSSubmissionDataSet", RTIEPSSQL, true)
                });
            }
        }
        public override string CompanySQL
        {
            get {
                return " SELECT Name, CompanyNo, TaxEmployerRef, TaxDistrictNo, CurrentTaxYear, TaxAccountNumber, EmploymentAllowance, "
                    + "CeasedTrading, MaxApprenticeshipLevy, ApprenticeshipLevy  FROM Company "; 
            }
        }

        private string RTIEPSSQL
        {
            get
            {
                return " SELECT DateSentToGateway, Advance, SSPRecovered, SMPRecovered, OSPPRecovered, SAPRecovered, ASPPRecovered, SMPCompensation, OSPPCompensation, "
                    + " SAPCompensation, ASPPCompensation, CISDeductions, NICHoliday, NoPay, TaxYear, Period, NoFuturePay, NoFuturePayTo, NoFuturePayFrom, "
                    + " EmploymentAllowanceAmount, EmploymentAllowance, AppLevy, SPBPCompensation, SPBPRecovered "
                    + " FROM RTIEPS ";
            }
        }

        public override string SqlWhere
        {
            get {
                // Period is compared with the tax-year month number, the same numbering the
                // MonthName enum uses, so MonthNo 1 selects the April return.
                return " (TaxYear = " + Options.TaxYear + " ) AND (Period = " + _MonthNo + ") ";
            }
        }

        public override string GetSortOrder()
        {
            // An empty string adds no ordering clause.
            return "";
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            var IsFinalSubmission = new ReportParameter("FinalSummary", _IsFinalSubmission);
            var FromDate = new ReportParameter("FromDate", Options.FromDate.ToString());
            var ToDate = new ReportParameter("ToDate", Options.ToDate.ToString());
            var CurrentMonth = new ReportParameter("Month", ((MonthName)_MonthNo).ToString());

            report.SetParameters(new[] { IsFinalSubmission, FromDate, ToDate, CurrentMonth });
        }

        public override bool PerformPreProcessing()
        {
            // This only reports progress; no working data is built before the queries run.
            ReportPercentageCompleted(70);
            return true;
        }
        public override string PublishFilePrefix
        {
            get {
                // With tax year T and month number 12 the prefix is "T March".
                return Options.TaxYear + " " + ((MonthName)_MonthNo).ToString();
            }
        }
    }
}
