namespace ReportEngine.Product.ReportClasses.Others
{
    using ReportEngine.Common.Utilities;
    using ReportEngine.Common.Enums;
    using System.Collections.Generic;

    /// <summary>
    /// Report for RTI Missing Data.
    /// </summary>
    public class RTIMissingData : AbstractOther
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="preRequisites">The pre Requisites for the report.</param>
        /// <param name="options">The options for the report.</param>
        /// <param name="operatorId">The operator id.</param>
        public RTIMissingData(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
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
                return "RTI Missing Data";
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
                return 766;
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
                // The employee dataset is named RTIMissingDataDataSet here, and that name must
                // match the data source in this report's layout.
                List<SQLStatement> sqls = new List<SQLStatement>
                {
                    new SQLStatement(DBType.SqlServer, "CompanyDataSet", CompanySQL),
                    new SQLStatement(DBType.SqlServer, "RTIMissingDataDataSet", EmployeeDetailsSQL, true)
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
                // This replaces the base company query with the tax references, tax account
                // number, employment allowance and ceased-trading columns that this report checks.
                return "SELECT NAME,companyno,taxemployerref,taxdistrictno,currenttaxyear,taxaccountnumber,employmentallowance,ceasedtrading FROM company ";
            }
        }

        #endregion Sql Statements
    }
}
