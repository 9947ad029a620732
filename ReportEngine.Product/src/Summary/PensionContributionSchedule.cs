/*
 * Produces the Pension Contribution Schedule from contribution data handed in through the options'
 * dynamic parameters. The constructor captures that data and a payment-source label.
 * PerformPreProcessing passes the data to DatabaseAdmin.CreateWPRContribReportData, and three REPO
 * queries then read the NESTContributionSchedule table as included rows, excluded rows and all
 * rows. The payment source and the from/to dates also shape the published file name and the report
 * parameters.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using System;
using System.Collections.Generic;
using System.IO;

namespace ReportEngine.Product.ReportClasses.Summary
{
    /// <summary>
    /// Pension Contribution Schedule for NEST and Other Pension Funds
    /// </summary>
    public class PensionContributionSchedule : AbstractSummary
    {
        /// <summary>
        /// These defaults stay in place when DynamicParameters is null. Otherwise both values are
        /// replaced in the constructor.
        /// </summary>
        WPRContribData _wprContributionData = new WPRContribData();
        string _paymentSource = "";
        public PensionContributionSchedule(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            if (options.DynamicParameters != null)
            {
                _wprContributionData = options.DynamicParameters.GetParamValueObject<WPRContribData>("WPRContributionData");
                // The payment source falls back to "" when the parameter is absent, and it feeds
                // both the file name and the PaymentSource parameter.
                _paymentSource = options.DynamicParameters.GetParamValueString("PaySourceString", "");
            }
        }

        public override string ReportDescription => "Pension Contribution Schedule";

        public override string OverridePageName => "Pension Contribution Schedule";

        /// <summary>
        /// A source of "Cash" gives "Cash File". An empty source gives " File" with a leading
        /// space.
        /// </summary>
        public override string PublishFileNameCustomisation => _paymentSource + " File";

        /// <summary>
        /// Both dates are written as day-month-year with hyphens, joined by " to " and followed by
        /// a space that separates the prefix from the rest of the name.
        /// </summary>
        public override string PublishFilePrefix => Options.FromDate.ToString("dd-MM-yyyy") + " to " + Options.ToDate.ToString("dd-MM-yyyy") + " ";

        public override int ReportId => 803;

        public override void PopulateReportParameters(LocalReport report)
        {
            // The dates go through the parameterless ToString, so their text follows the current
            // culture, unlike the fixed format used in PublishFilePrefix.
            var reportParameterFromDate = new ReportParameter("FromDate", Options.FromDate.ToString());
            var reportParameterToDate = new ReportParameter("ToDate", Options.ToDate.ToString());
            var reportParameterPaymentSource = new ReportParameter("PaymentSource", _paymentSource);

            report.SetParameters(new ReportParameter[] { reportParameterFromDate, reportParameterToDate, reportParameterPaymentSource });
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The company query runs against Access, while the three schedule queries run
                // against the REPO database.
                return new List<SQLStatement>
                {                   
                    new SQLStatement(DBType.Access, "MainDataSet", CompanySQL),
                    new SQLStatement(DBType.REPO, "NESTCSIncludeDataSet", NESTCSIncludeSQL),
                    new SQLStatement(DBType.REPO, "NESTCSExcludeDataSet", NESTCSExcludeSQL),
                    new SQLStatement(DBType.REPO, "NESTCSDataSet", NESTCSSQL)
                };
            }
        }

        /// <summary>
        /// The include and exclude queries differ only in the Excluded test, and NESTCSSQL returns
        /// both groups together. [Date] is bracketed in the SQL.
        /// </summary>
        public virtual string NESTCSIncludeSQL
        {
            get
            {
                return "SELECT Code, Name, NINumber, Pensionable, EesContr, ErsContr, Reason, [Date], NIRate, FundNo, Excluded, EmployeeNo " +
                       " FROM NESTContributionSchedule " +
                       " WHERE Excluded = false";
            }
        }

        public virtual string NESTCSExcludeSQL
        {
            get
            {
                return "SELECT Code, Name, NINumber, Pensionable, EesContr, ErsContr, Reason, [Date], NIRate, FundNo, Excluded, EmployeeNo " +
                       " FROM NESTContributionSchedule " +
                       " WHERE Excluded = true";
            }
        }

        public virtual string NESTCSSQL
        {
            get
            {
                return "SELECT Code, Name, NINumber, Pensionable, EesContr, ErsContr, Reason, [Date], NIRate, FundNo, Excluded, EmployeeNo " +
                       " FROM NESTContributionSchedule ";
            }
        }

        /// <summary>
        /// No shared filter is added, because the split into included and excluded rows is written
        /// into each query itself.
        /// </summary>
        public override string SqlWhere => "";

        public override string GetSortOrder()
        {
            // Rows are grouped by the Excluded flag and then ordered by EmployeeNo within each
            // group.
            return " ORDER BY Excluded, EmployeeNo ";
        }

        public override bool PerformPreProcessing()
        {
            DatabaseAdmin databaseAdmin = new DatabaseAdmin(Options);

            if (base.PerformPreProcessing())
            {
                try
                {
                    // The schedule data is built only after base preprocessing succeeds. Success
                    // reports 63%, while the failure path below reports 75%.
                    databaseAdmin.CreateWPRContribReportData(_wprContributionData);                    
                    
                    ReportPercentageCompleted(63);                                      
                    
                    return true;
                }
                catch (Exception exception)
                {
                    // The exception is shown and swallowed, so the caller only sees false.
                    base.ShowPreprocessingErrorMessage(exception);
                }
            }

            ReportPercentageCompleted(75);
            return false;
        }
    }
}
