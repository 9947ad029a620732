/*
 * Defines the accounts link setup report, ID 602, as nine queries whose SQL all comes from
 * inherited properties. Company, cost nominals and their sort order come from the company
 * database. Factor narratives and five adjustment narrative sets come from the REPO database.
 * SqlWhere returns an empty string in place of the inherited clause.
 */
using System.Collections.Generic;

using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;


namespace ReportEngine.Product.ReportClasses.Companies
{
    public class NominalListing : AbstractCompany
    {
        #region Constructor

        /// <summary>
        /// Passes its arguments to the base and reads no dynamic parameters.
        /// </summary>
        public NominalListing(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }
        #region Abstract Member Overrides

        public override int ReportId
        {
            get
            { 
                return 602;
            }
        }

        public override string ReportDescription
        {
            get
            {
                return "Accounts Link Setup";
            }
        }

        /// <summary>
        /// A new list is built on every read. Each statement's text comes from a base property, so
        /// changing a query means overriding that property. The five adjustment narrative
        /// statements each need a distinct data set name, from AdjustmentNarrativesDataSet through
        /// AdjustmentNarratives4DataSet.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.CMP, "CompanyDataSet", CompanySQL),
                               new SQLStatement(DBType.CMP, "CostNominalsDataSet", CostNominalsSQL),
                               new SQLStatement(DBType.CMP, "CostNominalsSortingDataSet", CostNominalsSortOrderSQL),
                               new SQLStatement(DBType.REPO, "FactorNarrativesDataSet", FactorNarrativesSQL),
                               new SQLStatement(DBType.REPO, "AdjustmentNarrativesDataSet", AdjustmentNarrativesSQL),
                               new SQLStatement(DBType.REPO, "AdjustmentNarratives1DataSet", AdjustmentNarratives1SQL),
                               new SQLStatement(DBType.REPO, "AdjustmentNarratives2DataSet", AdjustmentNarratives2SQL),
                               new SQLStatement(DBType.REPO, "AdjustmentNarratives3DataSet", AdjustmentNarratives3SQL),
                               new SQLStatement(DBType.REPO, "AdjustmentNarratives4DataSet", AdjustmentNarratives4SQL)
                           };
            }
        }

        public override string SqlWhere
        {
            get
            {
                return "";
            }

        }

        #endregion 

        #endregion 
    }
}
