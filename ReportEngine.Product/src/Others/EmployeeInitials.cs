/*
 * Lists employees who carry any nonzero initial year-to-date NI, gross or tax figure, with company
 * details for the header. SqlWhere extends the inherited filter with that condition. Preprocessing
 * is replaced by an immediate success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ReportEngine.Common;
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
namespace ReportEngine.Product.ReportClasses.Others
{
    public class EmployeeInitials : AbstractOther
    {
        public EmployeeInitials(ReportPrerequisites preRequisites, ReportOptions options, Int32 operatorId)
            : base(preRequisites, options, operatorId) { }

        public override string ReportDescription
        {
            get { return "Employee Previous Payroll Figures"; }
        }

        public override Int32 ReportId
        {
            get { return 717; }
        }


        public override void PopulateReportParameters(LocalReport report)
        {
            // Only the sort order is passed to the report; the report uses it to arrange its own
            // grouping.
            ReportParameter order = new ReportParameter("Order", Options.Order.ToString());
            report.SetParameters(new ReportParameter[] { order });
        }


        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>()
                {
                       new SQLStatement(Common.Enums.DBType.Live,    "CompanyDataSet",  CompanySQL),
                       new SQLStatement(Common.Enums.DBType.Live,    "EmployeeDataSet", EmployeeDetailsSQL,true)
                };
            }
        }

        public override string SqlWhere
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(base.SqlWhere);
                // " AND " is added only when the inherited filter has text, so an empty base
                // filter leaves the initial-figures test standing alone.
                if (!string.IsNullOrWhiteSpace(sb.ToString())) sb.Append(" AND ");
                sb.Append(initialFiguresSQL);
                return sb.ToString();
            }
        }

        public string initialFiguresSQL
        {
           get
            { 
                // An employee passes when any one of the four initial YTD columns is nonzero; an
                // employee with all four at zero is excluded.
                return " ((Employees.InitialEmployeeNIYTD <> 0) OR (Employees.InitialEmployerNIYTD <> 0) OR (Employees.InitialGrossTaxableYTD <> 0) OR (Employees.InitialTaxPaidYTD <> 0)) ";
            }
        }
        /// <summary>
        /// Returns true without calling the base version, so no preprocessing runs for this report.
        /// </summary>
        public override bool PerformPreProcessing()
        {

            return true;
        }
    }
}
