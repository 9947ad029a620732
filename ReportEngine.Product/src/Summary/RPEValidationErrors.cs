/*
 * Defines the RPE validation errors report, pairing the company query with a SQL Server query over
 * RPEImportErrors that lists each import error's employee, field, value and descriptions, with no
 * parameters or preprocessing of its own.
 */
using System.Collections.Generic;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;
using Microsoft.Reporting.WinForms;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class RPEValidationErrors : AbstractSummary
    {
        public RPEValidationErrors(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }
        public override string PublishFilePrefix
        {
            get
            {
                // An empty string means this report supplies no prefix text for its published
                // file.
                return "";
            }
        }
        public override string ReportDescription { get { return "RPE Validation Errors"; } }
        public override int ReportId { get { return 148; } }
        public override List<SQLStatement> SqlStatements {
            get {
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.SQLServer, "MainDataSet", CompanySQL),
                               new SQLStatement(DBType.SQLServer, "RPEValidationErrorsDataSet", RPEValidationErrorsSQL,false)
                           };
            }
        }
        /// <summary>
        /// Every row of RPEImportErrors is selected, with no filter or ordering.
        /// </summary>
        public string RPEValidationErrorsSQL
        {
            get { return "SELECT  RPEImportErrors.EmployeeCode, RPEImportErrors.EmployeeName, RPEImportErrors.FieldName, RPEImportErrors.FieldValue, RPEImportErrors.HeaderDescription, RPEImportErrors.ExtendedDescription, RPEImportErrors.Description FROM     RPEImportErrors"; }
        }
    }
}
