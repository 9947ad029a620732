/*
 * Produces the pension validation errors report from error data passed in the dynamic parameters.
 * PerformPreProcessing runs the base preparation and then writes that data through DatabaseAdmin
 * into the ValidationErrors table. ValidationErrorsDataSetSQL reads that table from Access, beside
 * the company header from SQL Server. Detail level, order, week, month and title go to the report
 * as parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Database;
using ReportEngine.Common.ConvertedItems;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class PensionValidationErrors : AbstractSummary
    {
        /// <summary>
        /// This is replaced by the PensionValidationErrData parameter whenever dynamic parameters
        /// exist; the empty instance is used only when they don't.
        /// </summary>
        private PensionValidationErrData _PensionValidationErr = new PensionValidationErrData();
        private string _reportTitle = "";

        public PensionValidationErrors(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            if (options.DynamicParameters != null)
            {
                _PensionValidationErr = options.DynamicParameters.GetParamValueObject<PensionValidationErrData>("PensionValidationErrData");
                _reportTitle = options.DynamicParameters.GetParamValueString("ReportTitle", "");
            }
        }


        public override string ReportDescription { get { return "Pension Validation Errors"; } }
        public override int ReportId { get { return 805; } }
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return (new List<SQLStatement>
                {
                    new SQLStatement(DBType.SQLServer, "HeaderDataSet", CompanySQL),
                    new SQLStatement(DBType.Access, "ValidationErrorsDataSet", ValidationErrorsDataSetSQL)
                });
            }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            try
            {
                // DetailLevel comes from the prerequisites rather than the options; every value is
                // passed as its ToString text.
                var DetailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
                var Order = new ReportParameter("Order", Options.Order.ToString());
                var weekNo = new ReportParameter("WeekNo", Options.WeekNo.ToString());
                var monthNo = new ReportParameter("MonthNo", Options.MonthNo.ToString());
                var ReportTitlePar = new ReportParameter("ReportTitle", _reportTitle);

                report.SetParameters(new[] { DetailLevel, Order, weekNo, monthNo, ReportTitlePar });
            }
            catch (Exception)
            {
                // `throw;` rethrows the same exception with its stack trace, so callers see any
                // failure from SetParameters unchanged.
                throw;
            }
        }
        
        
        protected string ValidationErrorsDataSetSQL
        {
            get
            {
                return " SELECT ValidationErrors.Code, ValidationErrors.Name, ValidationErrors.NINumber, ValidationErrors.Error "
                                 + " FROM ValidationErrors ";
            }
        }
        
        
        public override string GetSortOrder()
        {
            
            // No ORDER BY is added here.
            return "";
        }

        public override bool PerformPreProcessing()
        {
            var dbAdmin = new DatabaseAdmin(Options);
            // Error data is written only after the base preparation succeeds. Success returns true
            // without a further progress call, while a base failure or an exception ends at
            // progress 75 and false.
            if (base.PerformPreProcessing())
            {
                try
                {
                    dbAdmin.CreatePensionValidationErrorReportData(_PensionValidationErr);
                    return true;
                }
                catch (Exception ex)
                {
                    ShowPreprocessingErrorMessage(ex);
                }
            }
            ReportPercentageCompleted(75);
            return false;
        }
    }
}
