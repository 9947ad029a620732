/*
 * Produces the pension enrolling workers summary from a set of workers passed in the dynamic
 * parameters. PerformPreProcessing runs the base preparation, writes those workers through
 * DatabaseAdmin and copies the group and payment source tables. NESTEnrollingSQL then reads the
 * workers from Access with their group and pay source descriptions, while the company row comes
 * from SQL Server. The title and date range reach the report as parameters.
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
    public class PensionEnrollingWorkersSummary : AbstractSummary
    {
        private string _reportTitle;
        /// <summary>
        /// This empty instance is kept only when there are no dynamic parameters; otherwise the
        /// constructor replaces it with the WorkersToEnrol value.
        /// </summary>
        private WPREnrolData _workersToEnrol = new WPREnrolData();

        public PensionEnrollingWorkersSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            if (options.DynamicParameters != null)
            {
                _workersToEnrol = options.DynamicParameters.GetParamValueObject<WPREnrolData>("WorkersToEnrol");
                _reportTitle = options.DynamicParameters.GetParamValueString("ReportTitle", "");
            }
        }

        public override string ReportDescription { get { return "Pension Enrolling Workers Summary"; } }
        public override string OverridePageName { get { return "Summary Pension - Enrolling Workers File"; } }
        public override int ReportId { get { return 804; } }
        public override void PopulateReportParameters(LocalReport report)
        {
            var fromDate = new ReportParameter("parmFromDate", Options.FromDate.ToString());
            var toDate = new ReportParameter("parmToDate", Options.ToDate.ToString());
            var rptTitle = new ReportParameter("ReportTitle", _reportTitle);

            report.SetParameters(new[] { fromDate, toDate, rptTitle });
        }
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return (new List<SQLStatement>
                {
                    new SQLStatement(DBType.SQLServer, "MainDataSet", CompanySQL),
                    new SQLStatement(DBType.Access, "NESTEnrollingDataSet", NESTEnrollingSQL)
                });
            }
        }

        public virtual string NESTEnrollingSQL
        {
            get
            {
                // The LEFT JOINs keep a worker whose group or payment source has no match, giving
                // null descriptions. Access needs the first join in parentheses when two joins are
                // chained.
                return
                    " SELECT NESTEnrollingWorkers.Code, NESTEnrollingWorkers.Name, NESTEnrollingWorkers.NINumber, NESTEnrollingWorkers.StartDate, "
                    + " NESTEnrollingWorkers.EnrolmentType, NESTEnrollingWorkers.Group, NESTEnrollingWorkers.PaymentSource, NESTPaySource.Description AS PaySourceDesc, "
                    + " NESTGroup.Description as GroupDesc "
                    + " FROM (NESTEnrollingWorkers LEFT JOIN NESTGroup ON NESTEnrollingWorkers.Group = NESTGroup.ID) "
                    + " LEFT JOIN NESTPaySource ON NESTEnrollingWorkers.PaymentSource = NESTPaySource.ID ";
            }
        }
        public override string GetSortOrder()
        {
            // Code and any unlisted order sort by employee code; Name sorts by surname and then
            // first forename.
            switch (Options.Order)
            {
                case SortOrder.Code: return " Order By Employees.EmployeeCode";
                case SortOrder.Name: return " Order By Employees.Surname, Employees.Forename1 ";
                default: return " Order By Employees.EmployeeCode";
            }
        }

        public override bool PerformPreProcessing()
        {
            var dbAdmin = new DatabaseAdmin(Options);
            // Worker data is written only once the base preparation succeeds. If that preparation
            // fails, progress jumps to 75 and false is returned without touching the data.
            if (base.PerformPreProcessing())
            {
                try
                {
                    dbAdmin.CreateWPREnrolReportData(_workersToEnrol);
                    // Progress moves to 65 after the workers are written and to 75 after both
                    // copies, the same figure the failure path reports.
                    ReportPercentageCompleted(65);
                    dbAdmin.CopyNESTGroup();
                    dbAdmin.CopyNESTPaySource();
                    ReportPercentageCompleted(75);
                    return true;
                }
                catch (Exception ex)
                {
                    // An exception in any of the three steps is shown to the user, and the method
                    // then falls through to return false.
                    ShowPreprocessingErrorMessage(ex);
                }
            }
            ReportPercentageCompleted(75);
            return false;
        }
    }
}
