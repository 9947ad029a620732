/*
 * Builds the expatriate variant of the plain paper P46 report. It reads company address, tax
 * references and tax year through its own company query, and takes the employee rows from the
 * inherited P46 query. Both are returned as SQL Server data sets. GetSortOrder chooses an ORDER BY
 * clause from the sort option, giving the same text for ascending and descending choices and using
 * employee number for anything unlisted.
 */
namespace ReportEngine.Product.ReportClasses.Others
{
    using ReportEngine.Common.Utilities;
    using ReportEngine.Common.Enums;
    using System.Collections.Generic;

    /// <summary>
    /// Report for Plain Paper P46 Expat.
    /// </summary>
    public class PlainPaperP46Expat : AbstractOther
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="preRequisites">The pre Requisites for the report.</param>
        /// <param name="options">The options for the report.</param>
        /// <param name="operatorId">The operator id.</param>
        public PlainPaperP46Expat(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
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
                return "Plain Paper P46(Expat)";
            }
        }

        /// <summary>
        /// Gets the report id.
        /// </summary>
        public override int ReportId
        {
            get
            {
                return 719;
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
                // Two data sets, company and P46; the extra true argument is passed only with the
                // P46 entry.
                List<SQLStatement> sqls = new List<SQLStatement>
                {
                    new SQLStatement(DBType.SqlServer, "CompanyDataSet", CompanySQL),
                    new SQLStatement(DBType.SqlServer, "P46DataSet", P46SQL, true)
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
                // Overrides the base company query with the address lines, tax employer reference,
                // tax district, company number and current tax year.
                return " SELECT NAME,address1,address2,address3,address4,address5,taxemployerref,taxdistrictno,companyno,currenttaxyear " +
                       " FROM company ";
            }
        }

        /// <summary>
        /// Gets the sort order.
        /// </summary>
        /// <returns>Sql order by clause.</returns>
        public override string GetSortOrder()
        {
            // Every ascending and descending pair falls through to one return, and no clause adds
            // DESC, so both directions produce the same order.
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
                        // Employees with the same surname are ordered by first forename, then by
                        // employee code.
                        return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";
                    }
                case SortOrder.DeptPayNo:
                case SortOrder.DeptPayNoDescending:
                    {
                        // This clause refers to CompanyDepartments, so the query it is added to
                        // must include a join to that table.
                        return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                    }
                case SortOrder.DeptSurnameAz:
                case SortOrder.DeptSurnameZa:
                    {
                        return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                    }
                default:
                    {
                        // Any other option value falls back to the internal employee number.
                        return " Order By Employees.EmployeeNo";
                    }
            }
        }

        #endregion Sql Statements
    }
}
