/*
 * Defines an address-label report for the L7162 label layout, built the same way as the L7163
 * report. It reads employee rows only, sends the sort order as its only parameter, and uses an
 * empty file prefix with a fixed page name.
 */
using System;
using System.Collections.Generic;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Forms;
using Microsoft.Reporting.WinForms;

namespace ReportEngine.Product.ReportClasses.Others
{
    public class LabelsAvery7162 : AbstractOther
    {
        public LabelsAvery7162(ReportPrerequisites preRequisites, ReportOptions options, Int32 operatorId)
            : base(preRequisites, options, operatorId) { }

        public override string ReportDescription
        {
            get { return "Avery L7162 Labels"; }
        }

        public override Int32 ReportId
        {
            get { return 701; }
        }

        public override string PublishFilePrefix
        {
            // Empty, so the published file name carries no tax year or period text.
            get { return string.Empty; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // Only employee rows are fetched; the flag passed as true applies to this single
                // statement.
                return new List<SQLStatement>()
                {
                       new SQLStatement(Common.Enums.DBType.Live, "EmployeeDataSet", EmployeesSQL, true )
                };
            }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            // The order is passed as the enum's name, for the report to match against.
            ReportParameter order = new ReportParameter("Order", Options.Order.ToString());
            report.SetParameters(new ReportParameter[] { order });
        }

        public override string OverridePageName
        {
            // Matches ReportDescription, so the published page is named after the label layout.
            get { return "Avery L7162 Labels"; }
        }
    }
}
