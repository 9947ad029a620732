/*
 * Builds the short P46 report. It returns the inherited P46 query as its only SQL Server data set,
 * with no company data set, and chooses an ORDER BY clause from the sort option. Unlike the other
 * P46 reports, only the ascending department options group by department here. The descending
 * department options sort as their plain pay number or surname counterparts.
 */
namespace ReportEngine.Product.ReportClasses.Others
{
    using ReportEngine.Common.Utilities;
    using ReportEngine.Common.Enums;
    using System.Collections.Generic;

    /// <summary>
    /// Report for Plain Paper P46 Short.
    /// </summary>
    public class PlainPaperP46Short : AbstractOther
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="preRequisites">The pre Requisites for the report.</param>
        /// <param name="options">The options for the report.</param>
        /// <param name="operatorId">The operator id.</param>
        public PlainPaperP46Short(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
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
                return "P46 (Short) Report";
            }
        }

        /// <summary>
        /// Gets the report id.
        /// </summary>
        public override int ReportId
        {
            get
            {
                return 720;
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
                // A single P46 data set with the extra true argument; there is no company query to
                // run.
                List<SQLStatement> sqls = new List<SQLStatement>
                {
                    new SQLStatement(DBType.SqlServer, "P46DataSet", P46SQL, true)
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
            switch (this.Options.Order)
            {
                case SortOrder.PayNumberAscending:
                case SortOrder.PayNumberDescending:
                // DeptPayNoDescending shares this case, so choosing it gives plain pay number
                // order with no department grouping.
                case SortOrder.DeptPayNoDescending:
                    {
                        return " Order By Employees.EmployeeCode";
                    }
                case SortOrder.SurnameAscending:
                case SortOrder.SurnameDescending:
                // DeptSurnameZa lands here, so it orders by surname, forename and employee code
                // without grouping by department.
                case SortOrder.DeptSurnameZa:
                    {
                        return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";
                    }
                case SortOrder.DeptPayNo:
                    {
                        // Only DeptPayNo groups by department name. The clause names
                        // CompanyDepartments, which the P46 query must join.
                        return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                    }
                case SortOrder.DeptSurnameAz:
                    {
                        // Only DeptSurnameAz orders by department then surname and forename. No
                        // employee code tie-break is added, so equal names within a department
                        // have no fixed order.
                        return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                    }
                default:
                    {
                        // Options not matched above order by the internal employee number.
                        return " Order By Employees.EmployeeNo";
                    }
            }
        }

        #endregion Sql Statements
    }
}
