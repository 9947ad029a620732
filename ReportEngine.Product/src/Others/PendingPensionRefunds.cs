/*
 * Lists opt-out refunds that are still unprocessed, with one row per EmployeeOptout record
 * carrying the employee, department and refund fund details. SqlWhere combines the access level
 * filter, the employee selection and, for Openings and Wages only, the additional selection. It
 * then always adds the unprocessed, non-zero refund test and an optional fund filter. GetSortOrder
 * chooses between code ordering and name ordering.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses;
using ReportEngine.Common.Utilities;
using System.Collections.Generic;
using System.Text;

namespace ReportEngine.Product.ReportClasses.Others
{
    using Product = ReportEngine.Common.Enums.Product;
    public class PendingPensionRefunds : AbstractOther
    {
        public PendingPensionRefunds(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// Gets the description of the report.
        /// </summary>
        public override string ReportDescription
        {
            get { return "Pending Pension Refunds"; }
        }

        /// <summary>
        /// Gets the report ID.
        /// </summary>
        public override int ReportId
        {
            get { return 786; }
        }

        /// <summary>
        /// Populates the report parameters.
        /// </summary>
        /// <param name="report">The report.</param>
        public override void PopulateReportParameters(Microsoft.Reporting.WinForms.LocalReport report)
        {
            ReportParameter detailLevel =
               new ReportParameter("DetailLevel", base.PreRequisites.DeptCoTotals.ToString());

            report.SetParameters(new ReportParameter[] { detailLevel });
        }

        /// <summary>
        /// Gets the SQL statements.
        /// </summary>
        /// <value>The SQL statements.</value>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement> { 
                    new SQLStatement(DBType.sqlServer, "CompanyDataSet", CompanySQL), 
                    new SQLStatement(DBType.sqlServer, "PensionRefundsDataSet", PendingPensionRefundsSQL, true)
                };
            }
        }

        public override string CompanySQL
        {
            get { return "SELECT Name FROM Company "; }
        }

        #region SQL
        /// <summary>
        /// An opt-out must belong to an existing employee, because of the inner join. A missing
        /// refund fund or department still returns the row, with null fund or department columns.
        /// </summary>
        private string PendingPensionRefundsSQL
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" SELECT EmployeeOptout.EmployeeNo");
                sb.Append(" ,EmployeeOptout.OptoutDate");
                sb.Append(" ,EmployeeOptout.EesRefund");
                sb.Append(" ,EmployeeOptout.ErsRefund");
                sb.Append(" ,EmployeeOptout.Processed");
                sb.Append(" ,CompanyDepartments.DepartmentID");
                sb.Append(" ,CompanyDepartments.DepartmentName");
                sb.Append(" ,Employees.EmployeeCode");
                sb.Append(" ,Employees.Surname");
                sb.Append(" ,Employees.Forename1");
                sb.Append(" ,Employees.Forename2");
                sb.Append(" ,PensionFunds.FundNo");
                sb.Append(" ,PensionFunds.NAME");
                sb.Append(" FROM ((Employees INNER JOIN EmployeeOptout ON Employees.EmployeeNo = EmployeeOptout.EmployeeNo");
                sb.Append(" ) LEFT OUTER JOIN PensionFunds ON EmployeeOptout.RefundFundNo = PensionFunds.FundNo");
                sb.Append(" ) LEFT OUTER JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID ");
                return sb.ToString();
            }
        }
        #endregion

        public override string SqlWhere
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // Each selection helper receives the builder holding everything appended so far,
                // and the results are appended in turn.
                sb.Append(GetAccessLevelSQL(sb));
                sb.Append(GetEmployeeSelectionSQL(sb));

                if (base.Options.PayrollProduct == Product.Openings || 
                    base.Options.PayrollProduct == Product.Wages)
                {
                    sb.Append(GetAdditionalSelectionSQL(sb));
                }

                // AND is added only when an earlier helper produced non-blank text, so an empty
                // selection does not leave a leading AND.
                if (!string.IsNullOrWhiteSpace(sb.ToString()))
                {
                    sb.Append(" AND ");
                }

                // Either the employee refund or the employer refund must be non-zero. An opt-out
                // with only one of the two refunds is included.
                sb.Append(" not EmployeeOptOut.Processed AND (EmployeeOptout.EesRefund <> 0 OR EmployeeOptout.ErsRefund <> 0) ");

                // A zero or negative FundNo means no fund filter; a positive one is concatenated
                // into the SQL directly. For example, FundNo 3 adds " AND PensionFunds.FundNo =
                // 3". That also drops opt-outs with no refund fund, since the left join leaves
                // their FundNo null.
                if (base.Options.FundNo > 0)
                {
                    sb.Append(" AND PensionFunds.FundNo = " + base.Options.FundNo);
                }

                // The refund clause is always appended, so the result here is the whole filter in
                // parentheses. With no selection and FundNo 0 it is "( not
                // EmployeeOptOut.Processed AND (EmployeeOptout.EesRefund <> 0 OR
                // EmployeeOptout.ErsRefund <> 0) )".
                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    return "(" + sb.ToString() + ")";
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// The four code variants sort by EmployeeCode, and the four name variants sort by surname,
        /// first forename, then code. Any other order falls back to EmployeeCode. The
        /// within-company, within-department and reports-to variants sort the same as their plain
        /// forms here.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (base.Options.Order)
            {
                case SortOrder.Code:
                case SortOrder.CodeWithinCompany:
                case SortOrder.CodeWithinDepartment:
                case SortOrder.CodeWithinPositionReportsTo:
                    return " Order By Employees.EmployeeCode";

                case SortOrder.Name:
                case SortOrder.NameWithinCompany:
                case SortOrder.NameWithinDepartment:
                case SortOrder.NameWithinPositionReportsTo:
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";

                default:
                    return " Order By Employees.EmployeeCode";
            }
        }
    }
}
