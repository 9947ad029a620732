/*
 * Builds a phone number report that takes both its queries, company and employee details, from the
 * base class, and returns them as two SQL Server data sets. The only logic of its own is
 * GetSortOrder, which turns the selected sort option into an ORDER BY clause. Each ascending and
 * descending pair of options maps to the same clause, because no DESC keyword is ever written.
 * Options that are not listed fall back to employee number order.
 */
namespace ReportEngine.Product.ReportClasses.Others
{
    using ReportEngine.Common.Utilities;
    using ReportEngine.Common.Enums;
    using System.Collections.Generic;

    /// <summary>
    /// Report for Employee Phone Numbers.
    /// </summary>
    public class EmployeePhoneNumbers : AbstractOther
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="preRequisites">The pre Requisites for the report.</param>
        /// <param name="options">The options for the report.</param>
        /// <param name="operatorId">The operator id.</param>
        public EmployeePhoneNumbers(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the report description.
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                return "Employee Phone Numbers";
            }
        }

        /// <summary>
        /// Gets the report id.
        /// </summary>
        public override int ReportId
        {
            get
            {
                return 709;
            }
        }

        #endregion Properties

        #region Sql Statements

        /// <summary>
        /// Gets the SQL Statements.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // Both query texts are inherited; this report only chooses the data set names and
                // passes the extra true argument to the employee entry.
                List<SQLStatement> sqls = new List<SQLStatement>
                {
                    new SQLStatement(DBType.SqlServer, "CompanyDataSet", CompanySQL),
                    new SQLStatement(DBType.SqlServer, "EmployeeDataSet", EmployeeDetailsSQL, true)
                };
                return sqls;
            }
        }

        /// <summary>
        /// Gets the sort order.
        /// </summary>
        /// <returns>Sql order by clause.</returns>
        public override string GetSortOrder()
        {
            // Ascending and descending options share a case, and none of the returned clauses
            // contains DESC, so the direction chosen is not expressed in this SQL.
            switch (this.Options.Order)
            {
                case SortOrder.PayNumberAscending:
                case SortOrder.PayNumberDescending:
                    {
                        return " Order By Employees.EmployeeCode";
                    }
                case SortOrder.SurnameAscending:
                case SortOrder.SurnameDescending:
                    {
                        // Equal surnames are ordered by first forename and then by employee code,
                        // which makes the order fixed even for identical names.
                        return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";
                    }
                case SortOrder.DeptPayNo:
                case SortOrder.DeptPayNoDescending:
                    {
                        // This clause names CompanyDepartments, so the query it is appended to
                        // must join that table or the statement fails.
                        return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                    }
                case SortOrder.DeptSurnameAz:
                case SortOrder.DeptSurnameZa:
                    {
                        return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                    }
                // Any option not matched above, for example one outside these eight values, orders
                // by the internal employee number.
                default:
                    {
                        return " Order By Employees.EmployeeNo";
                    }
            }
        }

        #endregion Sql Statements
    }
}
