/*
 * Produces the pension leavers summary from leaver details passed in the dynamic parameters.
 * PerformPreProcessing does not call the base preparation. Instead it deletes and recreates the
 * report database, loads the report pages, and writes the leavers into the PensionLeaversSummary
 * table that LeaversSQL reads from Access. The product name and the date range also shape the
 * published file name.
 */
using System;
using System.Collections.Generic;
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class PensionLeaversSummary : AbstractSummary
    {
        private string ProductName = "";
        private string ReportTitle = "";
        
        private WPRLeaverData Leavers = new WPRLeaverData();

        public PensionLeaversSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
        {
            if (base.Options.DynamicParameters != null)
            {
                ProductName = options.DynamicParameters.GetParamValueString("ProductName", "");
                // The title defaults to "Pension Leavers Summary" when the parameter is absent.
                // Without dynamic parameters, all three fields keep their initial values.
                ReportTitle = options.DynamicParameters.GetParamValueString("ReportTitle", "Pension Leavers Summary");
                Leavers = options.DynamicParameters.GetParamValueObject<WPRLeaverData>("WPRLeaverDetails");
            }
        }

        public override int ReportId { get { return 800; } }

        public override List<SQLStatement> SqlStatements { get {
            return new List<SQLStatement>
                       {
                           new SQLStatement(DBType.SQLServer, "CompanyDataSet", CompanySQL),
                           new SQLStatement(DBType.Access, "PensionLeaversDataSet", LeaversSQL)
                       };
        } }

        protected string LeaversSQL
        {
            get { return 
                      @" SELECT Code, Name, NINumber, LeaveDate, Reason  FROM PensionLeaversSummary  ORDER BY Reason, Code DESC "; }
        }

        public override string CompanySQL
        {
            get { return "SELECT CompanyNo, Name FROM Company"; }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            var fromDate = new ReportParameter("FromDate", base.Options.FromDate.ToString());
            var toDate = new ReportParameter("ToDate", base.Options.ToDate.ToString());
            var order = new ReportParameter("Order", base.Options.Order.ToString());
            var detailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            var reportTitlePar = new ReportParameter("ReportTitle", ReportTitle);

            report.SetParameters(new[] { fromDate, toDate, order, detailLevel, reportTitlePar });
        }

        public override bool PerformPreProcessing()
        {
            var dbAdmin = new DatabaseAdmin(Options);
            try
            {
                var _db = new DatabaseAdmin(Options);
                // The report database is deleted, then recreated, and its pages loaded, all before
                // any leaver rows are written.
                _db.REPOEditor.DeleteReportDabase(Options);

                CreateReportDatabase(true, false);
                LoadReportPages();

                ReportPercentageCompleted(60);
                
                // Success returns true with progress at 60. Only an exception leads to the error
                // message, progress 75 and a false result.
                dbAdmin.CreatePensionLeaversSummary(Leavers);
                return true;

            }
            catch (Exception ex) { ShowPreprocessingErrorMessage(ex); }
            ReportPercentageCompleted(75);
            return false;
        }

        public override string PublishFileNameCustomisation
        {
            // Dates print as dd-MM-yyyy. The ToDate format ends in a space that separates it from
            // ProductName, so an empty product name leaves two spaces before "File".
            get { return Options.FromDate.ToString("dd-MM-yyyy") + " to " + Options.ToDate.ToString("dd-MM-yyyy ") + ProductName + " File"; }
        }
    }
}
