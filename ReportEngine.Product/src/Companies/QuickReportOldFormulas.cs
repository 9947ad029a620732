/*
 * Lists the stored quick report formulas, ID 839, from the system database. Each formula is
 * labelled with the title of the quick report it belongs to.
 */
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using System.Collections.Generic;

namespace ReportEngine.Product.ReportClasses.Companies
{
    /// <summary>
    /// Old Quick Report Formulas report.
    /// </summary>
    public class QuickReportOldFormulas : AbstractCompany
    {
        #region Constructor

        public QuickReportOldFormulas(ReportPrerequisites preRequisites, ReportOptions options, int operatorId): base(preRequisites, options, operatorId)
        {
        }

        #endregion

        public override int ReportId
        {
            get { return 839; }
        }
        public override string ReportDescription
        {
            get { return "Quick Report Old Formulas "; }
        }

        /// <summary>
        /// Builds one SYS statement named QuickReportFormulas and no company data set.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.SYS, "QuickReportFormulas", QuickRepFormulasSQL)
                           };
            }
        }

        /// <summary>
        /// The left join keeps formulas whose QuickReportID matches no QuickReports ID; those rows
        /// come back with a null Title. A formula appears once for each matching quick report row.
        /// </summary>
        private string QuickRepFormulasSQL
        {
            get
            {
                return " SELECT QuickReports.Title, QuickReportFormulas.Column, QuickReportFormulas.FormulaName, QuickReportFormulas.Formula " +
                       " FROM QuickReportFormulas" +
                       " LEFT JOIN QuickReports ON " +
                       " QuickReportFormulas.QuickReportID = QuickReports.ID";
            }
        }


        public override string CompanySQL
        {
            get
            {
                return "SELECT ID, Name FROM Company";
            }
        }
    }
}
