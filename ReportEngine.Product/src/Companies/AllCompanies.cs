namespace ReportEngine.Product.ReportClasses.Companies
{
    #region Using

    using System.Collections.Generic;
    using ReportEngine.Common.Enums;
    using ReportEngine.Common.Utilities;

    #endregion

    /// <summary>
    /// The all companies report class.
    /// </summary>
    public class AllCompanies : AbstractCompany
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AllCompanies"/> class.
        /// </summary>
        /// <param name="preRequisites">
        /// The pre requisites.
        /// </param>
        /// <param name="options">
        /// The options.
        /// </param>
        /// <param name="operatorId">
        /// The operator Id.
        /// </param>
        public AllCompanies(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// Gets ReportDescription.
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                return "All Companies";
            }
        }

        /// <summary>
        /// Gets ReportId.
        /// </summary>
        public override int ReportId
        {
            get
            {
                // The report id identifies this report to the rest of the engine and must stay
                // unique among report classes.
                return 763;
            }
        }

        /// <summary>
        /// Gets SqlStatements.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // This data set reads from the SQL database type, not DBASE like the other company
                // reports, because the Companies list is held there.
                return new List<SQLStatement> { new SQLStatement(DBType.SQL, "AllCompaniesDataSet", this.AllCompaniesSQL), };
            }
        }
        #endregion
        #region Database SQL

        /// <summary>
        /// Gets AllCompaniesSQL.
        /// </summary>
        public virtual string AllCompaniesSQL
        {
            get
            {
                // Rows are ordered by ID, so companies print in id order because GetSortOrder
                // returns nothing.
                const string AllCompaniesSql =
                    "SELECT ID, FullName, DataFileLocation, BackupFileLocation FROM Companies ORDER BY ID ";
                return AllCompaniesSql;
            }
        }
        #endregion
    }
}
