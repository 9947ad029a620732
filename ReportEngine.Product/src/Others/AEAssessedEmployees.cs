/*
 * Builds the one query for the automatic enrolment assessed employees report. The month name and
 * year in the report options become the first day of that month. That date is written into a query
 * over bureau usage joined to companies. SqlStatements hands the query to the bureau database as
 * BureauUsageDataSet.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Others
{
    /// <summary>
    /// AE Assessed Employees
    /// </summary>
    public class AEAssessedEmployees : AbstractOther
    {
        /// <summary>
        /// Passes everything to the base class; this report keeps no state of its own.
        /// </summary>
        public AEAssessedEmployees(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
        {}

        #region IReport Members

        public override string ReportDescription
        {
            get { return "Automatic Enrolment Assessed Employees"; }
        }

        public override int ReportId
        {
            // Fixed identifier that tells this report apart from the other reports in the engine.
            get { return 838; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
            // Only one statement is returned, and it runs against the bureau database, not a
            // company or HQ database.
            List<SQLStatement> output = new List<SQLStatement> {
                new SQLStatement(DBType.Bureau, "BureauUsageDataSet", BureauUsageSql)
             };

            return output;
            }
        }

        #endregion

        private string BureauUsageSql
        {
            get {

                // ParseExact with "MMMM" accepts only a full month name in the current culture:
                // "March" gives 3 under an English culture, while "Mar" or a name in another
                // language throws FormatException.
                int month = DateTime.ParseExact(Options.CalendarMonthName, "MMMM", System.Globalization.CultureInfo.CurrentCulture).Month;

                // The day is fixed at 1, so only usage rows whose SubmissionDate equals the first
                // of the chosen month match; "March" with CalendarYear Y gives the date Y/03/01.
                DateTime _selectedDate = new DateTime(Options.CalendarYear, month, 1);

                StringBuilder _sql = new StringBuilder();
                _sql.Append(" SELECT     Companies.ID, ");
                _sql.Append(" Companies.FullName,  ");
                _sql.Append(" Companies.PayeScheme, ");
                _sql.Append(" BureauUsage.AEMonthly, ");
                _sql.Append(" BureauUsage.AEWeekly, ");
                _sql.Append(" BureauUsage.AETwoWeekly, ");
                _sql.Append(" BureauUsage.AEFourWeekly, ");
                _sql.Append(" BureauUsage.AEQuarterly,  ");
                _sql.Append(" BureauUsage.SubmissionDate");
                // Inner join, so usage rows whose CompanyID has no company record are left out.
                _sql.Append(" FROM         (BureauUsage INNER JOIN ");
                _sql.Append(" Companies ON BureauUsage.CompanyID = Companies.ID) ");
                // The date is formatted with the invariant culture and wrapped in # delimiters, so
                // the literal text does not depend on the machine's regional date settings.
                _sql.Append(" WHERE SubmissionDate = #" +  _selectedDate.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) + "#");     

                return _sql.ToString();
            }
        }
    }
}
