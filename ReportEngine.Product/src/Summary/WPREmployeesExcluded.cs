/*
 * Produces the WPR excluded employees report from exclusion data passed in the dynamic parameters.
 * PerformPreProcessing runs the base preparation and writes that data through DatabaseAdmin into
 * the WPRExclude table. WPRExcludeSQL reads that table from Access, next to the company row from
 * SQL Server. The date range and title reach the report as parameters.
 */
using System;
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Database;
using ReportEngine.Common.ConvertedItems;


namespace ReportEngine.Product.ReportClasses.Summary
{
    public class WPREmployeesExcluded : AbstractSummary
    {
        /// <summary>
        /// This is used only when there are no dynamic parameters; otherwise it is replaced by the
        /// WPRExcludedEmployees value.
        /// </summary>
        private WPRExcludeData _wprExcludedEmployeesData = new WPRExcludeData();
        private string _reportTitle = "";

        public WPREmployeesExcluded(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            if (options.DynamicParameters != null)
            {
                _wprExcludedEmployeesData = options.DynamicParameters.GetParamValueObject<WPRExcludeData>("WPRExcludedEmployees");
                _reportTitle = options.DynamicParameters.GetParamValueString("ReportTitle", "");
            }
        }

        public override string ReportDescription { get { return "WPR Employees Excluded"; } }
        public override string OverridePageName { get { return "Contribution Schedule Excluded Employees"; } }
        public override string PublishFilePrefix
        {
            get
            {
                return "";
            }
        }
        public override int ReportId { get { return 789; } }
        public override void PopulateReportParameters(LocalReport report)
        {
            var fromDate = new ReportParameter("parmFromDate", Options.FromDate.ToString());
            var toDate = new ReportParameter("parmToDate", Options.ToDate.ToString());
            // Parameter names must match those defined in the report. Here the title goes as
            // "Title", and the dates carry a "parm" prefix.
            var reportTitlePar = new ReportParameter("Title", _reportTitle);
            report.SetParameters(new[] { fromDate, toDate, reportTitlePar });
        }
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return (new List<SQLStatement>
                {
                    new SQLStatement(DBType.SQLServer, "MainDataSet", CompanySQL),
                    new SQLStatement(DBType.Access, "WPRExcludedDataSet", WPRExcludeSQL)
                });
            }
        }

        public virtual string WPRExcludeSQL
        {
            get
            {
                return
                    @" SELECT AutoEnrolDate, ExcludedUntil, Code, NINumber, Name  FROM   WPRExclude ";
            }
        }

        public override string GetSortOrder()
        {
            // A single space adds no ORDER BY clause.
            return " ";
        }

        public override bool PerformPreProcessing()
        {
            var dbAdmin = new DatabaseAdmin(Options);
            // Exclusion data is written only after the base preparation succeeds. Success ends at
            // progress 63 and returns true, while a base failure or a shown exception ends at 75
            // and false.
            if (base.PerformPreProcessing())
            {
                try
                {
                    dbAdmin.CreateWPRExcludeReportData(_wprExcludedEmployeesData);
                    ReportPercentageCompleted(63);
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
