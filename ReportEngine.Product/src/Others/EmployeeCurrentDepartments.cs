namespace ReportEngine.Product.ReportClasses.Others
{
    using Microsoft.Reporting.WinForms;
    using ReportEngine.Common.Enums;
    using ReportEngine.Common.Utilities;
    using System.Collections.Generic;

    /// <summary>
    /// Report for Employee Current Departments.
    /// </summary>
    public class EmployeeCurrentDepartments : AbstractOther
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="preRequisites">The pre Requisites for the report.</param>
        /// <param name="options">The options for the report.</param>
        /// <param name="operatorId">The operator id.</param>
        public EmployeeCurrentDepartments(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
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
                return "Employee Current Departments";
            }
        }

        /// <summary>
        /// Gets the type of report.
        /// </summary>
        public override ReportType Type
        {
            get
            {
                return ReportType.Earnie;
            }
        }

        /// <summary>
        /// Gets the report id.
        /// </summary>
        public override int ReportId
        {
            get
            {
                return 707;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Populates the report parameters.
        /// </summary>
        /// <param name="report">The report.</param>
        public override void PopulateReportParameters(LocalReport report)
        {
            // Order is passed as the enum member's name, so the report layout compares against
            // those names; renaming a SortOrder member changes what the layout receives.
            ReportParameter order = new ReportParameter("Order", this.Options.Order.ToString());
            // DetailLevel carries the department/company totals setting from the prerequisites as
            // text, for the layout to decide how much to total.
            ReportParameter detailLevel = new ReportParameter("DetailLevel", this.PreRequisites.DeptCoTotals.ToString());
            // Both parameters are set in one call, and each name must match a parameter declared
            // in the report definition, or Report Viewer rejects the call.
            report.SetParameters(new[] { order, detailLevel });
        }

        #endregion Methods

        #region Sql Statements

        /// <summary>
        /// Gets the SQL Statements.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The dataset names must match the data sources named in the report layout. Only
                // the employee statement is flagged true.
                List<SQLStatement> sqls = new List<SQLStatement>
                {
                    new SQLStatement(DBType.SqlServer, "CompanyDataSet", CompanySQL),
                    new SQLStatement(DBType.SqlServer, "EmployeeDataSet", EmployeeDetailsSQL, true)
                };
                return sqls;
            }
        }

        #endregion Sql Statements
    }
}
