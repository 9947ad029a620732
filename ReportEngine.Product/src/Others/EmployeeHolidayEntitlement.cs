/*
 * Builds a holiday entitlement report on top of the shared report base class. SqlStatements pairs
 * a company query and an employee holiday query with the data set names they are returned under,
 * both tagged SqlServer. The employee query ends after its joins with no WHERE of its own.
 * SqlWhere supplies the condition instead: it keeps whatever the base class builds and adds a test
 * that keeps only active employees. The description and id identify the report to the rest of the
 * engine.
 */
namespace ReportEngine.Product.ReportClasses.Others
{
    using ReportEngine.Common.Utilities;
    using ReportEngine.Common.Enums;
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// Report for Employee Holiday Entitlement.
    /// </summary>
    public class EmployeeHolidayEntitlement : AbstractOther
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="preRequisites">The pre Requisites for the report.</param>
        /// <param name="options">The options for the report.</param>
        /// <param name="operatorId">The operator id.</param>
        public EmployeeHolidayEntitlement(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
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
                return "Employee Holiday Entitlement";
            }
        }

        /// <summary>
        /// Gets the report id.
        /// </summary>
        public override int ReportId
        {
            get
            {
                return 782;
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
                // Two data sets: one company row source and one employee holiday source; only the
                // employee entry is given the extra true argument.
                List<SQLStatement> sqls = new List<SQLStatement>
                {
                    new SQLStatement(DBType.SqlServer, "CompanyDataSet", CompanySQL),
                    new SQLStatement(DBType.SqlServer, "EmployeeDataSet", HolidaySQL, true)
                };
                return sqls;
            }
        }

        /// <summary>
        /// Gets the CompanySQL.
        /// </summary>
        public override string CompanySQL
        {
            get
            {
                // Replaces the inherited company query so that EnhancedHolidayEnabled is read
                // alongside the name and company number.
                return "SELECT Name, EnhancedHolidayEnabled, CompanyNo FROM Company ";
            }
        }

        /// <summary>
        /// The inner join to employees2 drops any employee that has no matching employees2 row. The
        /// left join to companydepartments keeps employees with no department. No department column
        /// is selected, so that join only matters to clauses added to this query that name
        /// CompanyDepartments.
        /// </summary>
        private string HolidaySQL
        {
            get
            {
                return " SELECT employees.activestatus,employees.employeecode,employees.surname,employees.forename1,employees.forename2, " +
                       " employees.startdate,employees.holidayallowance,employees.holidayleft,employees.holidayperiod, " +
                       " employees2.holidaycontracttaken,employees2.holidayenhancedremaining,employees2.holidayenhancedtaken, " +
                       " employees2.holidayenhancedentitlement  FROM ((employees " +
                       " INNER JOIN employees2 " +
                       " ON employees.employeeno = employees2.employeeno) " +
                       " LEFT OUTER JOIN companydepartments " +
                       " ON employees.departmentno = companydepartments.departmentid) ";
            }
        }

        /// <summary>
        /// Gets the where clause.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Starts from the inherited condition so that any filter the base class builds is
                // kept and only extended here.
                sb.Append(base.SqlWhere);

                // AND is added only when the base produced real text; an empty or whitespace-only
                // base leaves just the active test. For example, a base of "X = 1" gives "X = 1
                // AND  Employees.ActiveStatus = 1 ".
                if (!string.IsNullOrWhiteSpace(sb.ToString()))
                {
                    sb.Append(" AND ");
                }

                // Only active employees to be linked in.
                sb.Append(" Employees.ActiveStatus = 1 ");

                return sb.ToString();
            }
        }

        #endregion Sql Statements
    }
}
