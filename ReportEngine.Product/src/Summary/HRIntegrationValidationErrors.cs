/*
 * Lists validation errors from RPEImportErrors together with company data, both queried on
 * SqlServer. The errors query has no filter or ordering of its own. PublishFilePrefix is
 * overridden to return an empty string.
 */
using System.Collections.Generic;


using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class HRIntegrationValidationErrors : AbstractSummary
    {
        public HRIntegrationValidationErrors(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// Replaces the inherited prefix with an empty string for this report.
        /// </summary>
        public override string PublishFilePrefix
        {
            get
            {
                return "";
            }
        }

        public override string ReportDescription
        {
            get
            {
                return "HR Integration Validation Validation Errors";
            }
        }

        public override int ReportId
        {
            get
            {
                return 908;
            }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>()
			    {
                    new SQLStatement(DBType.SqlServer, "MainDataSet", CompanySQL), 
                    new SQLStatement(DBType.SqlServer, "RPEValidationErrorsDataSet", HRIntegrationValidationErrorsSQL,false),
			    };
            }
        }

        public string HRIntegrationValidationErrorsSQL
        {
            get
            {
                return "SELECT  RPEImportErrors.EmployeeCode, RPEImportErrors.EmployeeName, RPEImportErrors.FieldName, RPEImportErrors.FieldValue, RPEImportErrors.HeaderDescription, RPEImportErrors.ExtendedDescription, RPEImportErrors.Description FROM     RPEImportErrors";
            }
        }
    }
}
