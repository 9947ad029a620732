/*
 * Defines an internal report, ID 840, that runs two queries against the company database: the
 * company adjustments, and each rate joined to its narrative.
 */
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using System;
using System.Collections.Generic;

namespace ReportEngine.Product.ReportClasses.Companies
{
    class JALVIFENElements:AbstractCompany
    {
        #region Constructor
        public JALVIFENElements(ReportPrerequisites preRequisites, ReportOptions options, int operatorId):base(preRequisites,options,operatorId)
        {

        }

        public override int ReportId
        {
            get
            { 
                return 840;
            }
        }
        public override string ReportDescription
        {
            get { return "BRAROZO HR Elements"; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.CMP, "CompanyAdjustmentDataSet", CompanyAdjustmentsSQL),
                               new SQLStatement(DBType.CMP, "RateDataSet", RatesSQL)
                           };
            }
        }

        #endregion

        //Overridden properties
        public override string CompanyAdjustmentsSQL
        {
            // Narrows the inherited adjustments query to number, description and type, which feed
            // CompanyAdjustmentDataSet.
            get
            {
                return " SELECT AdjustmentNo, Description, Type FROM CompanyAdjustments ";
            }
        }

        /// <summary>
        /// The inner join keeps only rates whose NarrativeNo matches a CompanyRateFactorNarratives
        /// ID, so a rate without a narrative is left out of RateDataSet. The property is protected
        /// and virtual so a subclass can change the query.
        /// </summary>
        protected virtual string RatesSQL
        {
            get { 
                return "SELECT CompanyRateFactorNarratives.Narrative, CompanyRates.RateNo " +
                       "FROM (CompanyRates INNER JOIN CompanyRateFactorNarratives ON CompanyRates.NarrativeNo = CompanyRateFactorNarratives.ID)"; }

        }

    }

}
