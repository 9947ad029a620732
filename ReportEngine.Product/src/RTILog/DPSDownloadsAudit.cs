/*
 * Builds the SQL and parameters for a report listing DPS download audit entries from the
 * DBType.UserProfile database. The constructor takes a prebuilt filter and a date range from the
 * options' dynamic parameters, strips braces from the filter and turns * into %. SqlStatements
 * appends the filter to a single SELECT with no sort clause.
 */
using System;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Database;
using ReportEngine.Common.Utilities;
using System.Collections.Generic;
using ReportEngine.Common;

namespace ReportEngine.Product.ReportClasses.RTILog
{
    public class DPSDownloadsAudit : AbstractRTILog
    {
        /// <summary>
        /// Appended after DPSDownloadSQL, which has no WHERE, so a non-empty value must supply its
        /// own; an empty value means every row.
        /// </summary>
        private string _WhereClause = "";
        private string _DateFrom = "";
        private string _DateTo = "";
        /// <summary>
        /// DPS Downloads Audit Constructor
        /// </summary>
        /// <param name="preRequisites">preRequisites</param>
        /// <param name="options">options</param>
        /// <param name="operatorId">operatorId</param>
        public DPSDownloadsAudit(ReportEngine.Common.Utilities.ReportPrerequisites preRequisites, ReportEngine.Common.Utilities.ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            // Get the extra parameters we need here
            if (options.DynamicParameters != null)
            {
                _WhereClause = options.DynamicParameters.GetParamValueString("SQLPreCreated", "");
                _WhereClause = _WhereClause.Replace("{", "");
                _WhereClause = _WhereClause.Replace("}", "");
                _WhereClause = _WhereClause.Replace("*", "%");

                _DateFrom = options.DynamicParameters.GetParamValueString("DateFrom", "");
                _DateTo = options.DynamicParameters.GetParamValueString("DateTo", "");
            }
        }

    public override string ReportDescription
        {
            get { return "DPSSystemAudit"; }
        }

        public override int ReportId
        {
            get { return 820; }
        }


        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The one dataset is read through DBType.UserProfile rather than DBType.Default,
                // and no ORDER BY is added, so row order is left to the database.
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.UserProfile, "DPSDownloadsDataSet", this.DPSDownloadSQL + " " + _WhereClause),
                };
            }
        }

        /// <summary>
        /// Selects the DPS download audit entries.
        /// </summary>
        private string DPSDownloadSQL
        {
            get
            {
                return "SELECT UserFullName, DownloadedDate, SubmissionStatus, AuditMessage FROM DPSSystemAudit";
            }
        }

        public override void PopulateReportParameters(Microsoft.Reporting.WinForms.LocalReport report)
        {
            // Parameter names here are FromDate and ToDate, not the parm-prefixed names of the
            // company audit. The dates pass through as received and are empty when not supplied.
            Microsoft.Reporting.WinForms.ReportParameter fromDate = new Microsoft.Reporting.WinForms.ReportParameter("FromDate", _DateFrom.ToString());
            Microsoft.Reporting.WinForms.ReportParameter toDate = new Microsoft.Reporting.WinForms.ReportParameter("ToDate", _DateTo.ToString());

            report.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { fromDate, toDate });
        }
    }
}
