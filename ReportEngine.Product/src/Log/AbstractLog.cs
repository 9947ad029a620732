/*
 * Serves as the base for log reports. It supplies one company-details statement named MainDataSet
 * against the company database, sets the report type to Log, takes its description from
 * ReportDescriptionOverride and has the report factory build any additional page.
 */
using System;
using System.Collections.Generic;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Product.Factories;

namespace ReportEngine.Product.ReportClasses.Log
{
    public abstract class AbstractLog : AbstractReport
    {
        #region Constructors

        public AbstractLog(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) :
            base(preRequisites, options, operatorId) { }

        #endregion

        #region Properties

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement> { new SQLStatement(Common.Enums.DBType.Company, "MainDataSet", CompanySQL) };
            }
        }

        public override Common.Enums.ReportType Type
        {
            get { return Common.Enums.ReportType.Log; }
        }

        public override string ReportDescription
        {
            get { return ReportDescriptionOverride; }
        }

        /// <summary>
        /// The property is virtual, so a derived log report can change the fetched columns. The
        /// default adds preference, report-option and employer-reference fields to the company
        /// name, address and tax details.
        /// </summary>
        public virtual string CompanySQL
        {
            get
            {
                return "SELECT Name, Address1, Address2, Address3, Address4, Address5, CurrentTaxYear, TaxDistrictNo, TaxDistrictName, TaxAccountNumber, EmploymentAllowance, PreferencesString, ReportOptionsString, TaxEmployerRef FROM Company";
            }
        }

        #endregion

        #region Methods

        public override IReport MakeAdditionalPage(Common.Enums.ReportType type, ReportPrerequisites preReq, ReportOptions options, string reportName)
        {
            return ReportFactory.Make(type, preReq, options, reportName);
        }

        #endregion
    }
}
