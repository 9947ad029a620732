/*
 * Defines an address-label report for the L7163 label layout. It fetches only employee rows,
 * passes just the sort order, and sets an empty publish-file prefix with a fixed page name.
 */
using System;
using System.Collections.Generic;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Forms;
using Microsoft.Reporting.WinForms;

namespace ReportEngine.Product.ReportClasses.Others
{
    public class Labels : AbstractOther
    {
        public Labels(ReportPrerequisites preRequisites, ReportOptions options, Int32 operatorId)
            : base(preRequisites, options, operatorId) { }

        public override string ReportDescription
        {
            get { return "Avery L7163 Labels"; }
        }

        public override Int32 ReportId
        {
            get { return 702; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // A single dataset feeds the labels, and no company header query is run.
                return new List<SQLStatement>()
				{
					new SQLStatement(Common.Enums.DBType.Live, "EmployeeDataSet", EmployeesSQL, true)					
				};
            }
        }

        public override string PublishFilePrefix
        {
            // Empty, so nothing about the tax year or period is added to the published file name.
            get { return string.Empty; }
        }

        /// <summary>
        /// Fixed page name for published output, the same as the report description.
        /// </summary>
        public override string OverridePageName
        {
            get { return "Avery L7163 Labels"; }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            // Only the sort order is sent; the report arranges the labels by it.
            ReportParameter order = new ReportParameter("Order", Options.Order.ToString());
            report.SetParameters(new ReportParameter[] { order });
        }
    }
}
