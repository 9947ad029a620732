namespace ReportEngine.Product.ReportClasses.Others
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Forms;
    using ReportEngine.Common.Forms;
    using ReportEngine.Common.Utilities;
    using ReportEngine.Common.Enums;

    /// <summary>
    /// Report for Plain Paper P46 Page 2.
    /// </summary>
    public class PlainPaperP46Page2 : AbstractOther
    {
        #region Fields

        /// <summary>
        /// Start Date.
        /// </summary>
        private DateTime dteStartDate;

        /// <summary>
        /// End Date.
        /// </summary>
        private DateTime dteEndDate;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="preRequisites">The pre Requisites for the report.</param>
        /// <param name="options">The options for the report.</param>
        /// <param name="operatorId">The operator id.</param>
        public PlainPaperP46Page2(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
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
                return "Plain Paper P46 Page 2";
            }
        }

        /// <summary>
        /// Gets the report id.
        /// </summary>
        public override int ReportId
        {
            get
            {
                return 721;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Prepares the report's SQL.
        /// </summary>
        /// <param name="reportName">Name to use for the report.</param>
        /// <returns>Whether load of report succeeded.</returns>
        public override bool PrepareReport(string reportName)
        {
            // This short-circuits, so cancelling the prompt skips base preparation and returns
            // false.
            return this.GetPromptedParametersFromForm() && base.PrepareReport(reportName);
        }

        /// <summary>
        /// Gets the promoted parameters from the parameter form.
        /// </summary>
        /// <returns>Only returns false user cancelled.</returns>
        private bool GetPromptedParametersFromForm()
        {
            // A report pack print uses the bureau work period dates without prompting.
            if (!this.Options.IsReportPackPrint)
            {
                DynamicParameters arrParameters = new DynamicParameters();

                DynamicParameter vrblP = null;
                // Both prompts default to today's date in dd/MM/yyyy form.
                string strCurrentDate = DateTime.Now.ToString("dd/MM/yyyy");
                ArrayList arrExtra = new ArrayList();
                string strPrompt = "Copy for NICO - Enter here the first Start Date you require:";
                // The final two flags differ from page 1's prompts. From must stay at index 0 and
                // To at index 1 for the read-back below.
                vrblP = new DynamicParameter("From", strPrompt, "DateTime", string.Empty, strCurrentDate, string.Empty, string.Empty, false, false, arrExtra, false, false);
                ((ArrayList)arrParameters).Add(vrblP);

                arrExtra = new ArrayList();
                strPrompt = "Enter the final End Date:";
                vrblP = new DynamicParameter("To", strPrompt, "DateTime", string.Empty, strCurrentDate, string.Empty, string.Empty, false, false, arrExtra, false, false);
                ((ArrayList)arrParameters).Add(vrblP);

                using (ParameterPromptForm pf = new ParameterPromptForm(arrParameters))
                {
                    DialogResult dRes = pf.ShowDialog();
                    // Results other than OK or Cancel leave the dates unchanged and return true.
                    if (dRes == DialogResult.OK)
                    {
                        vrblP = (DynamicParameter)((ArrayList)arrParameters)[0];
                        // Convert.ToDateTime parses with the current culture and throws on
                        // unparseable text.
                        this.dteStartDate = Convert.ToDateTime(vrblP.Value.ToString());

                        vrblP = (DynamicParameter)((ArrayList)arrParameters)[1];
                        this.dteEndDate = Convert.ToDateTime(vrblP.Value.ToString());
                        this.EarnieReportParameters = arrParameters;
                    }
                    else if (dRes == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }
            else
            {
                this.dteStartDate = this.Options.WorkPeriodStartDateForBureau;
                this.dteEndDate = this.Options.WorkPeriodEndDateForBureau;
                return true;
            }

            return true;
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
                List<SQLStatement> sqls = new List<SQLStatement>
                {
                    new SQLStatement(DBType.SqlServer, "CompanyDataSet", CompanySQL),
                    new SQLStatement(DBType.SqlServer, "P46DataSet", P46SQL, true)
                };
                return sqls;
            }
        }

        /// <summary>
        /// Gets the P46 SQL.
        /// </summary>
        public override string P46SQL
        {
            get
            {
                return "SELECT Employees.Surname, Employees.Title, Employees.Forename1, Employees.Forename2, Employees.Address5, Employees.Address1, Employees.Address2, Employees.Address3, Employees.Address4, Employees.DOB, Employees.Male, Employees.EmployeeCode, CompanyDepartments.DepartmentName, Employees.StartDate, Employees.CurrentTaxCode, Employees.Week1, Employees.NINo, Employees.ActiveStatus, Employees.P45JobTitle FROM (Employees LEFT OUTER JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID) ";
            }
        }

        /// <summary>
        /// Gets the where clause.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                string whereClause = base.SqlWhere;

                // AND is added only after a non-empty base clause.
                if (whereClause.Length > 0)
                {
                    whereClause += " AND ";
                }

                // Both bounds are inclusive. With From 01/04 and To 30/04, start dates from
                // 01/04 to 30/04 are included. The dates are written month first
                // between # marks, whatever the local culture.
                return whereClause + "((Employees.StartDate) >= #" + this.dteStartDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# And (Employees.StartDate) <= #" + this.dteEndDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#)";
            }
        }

        /// <summary>
        /// Gets the CompanySQL.
        /// </summary>
        public override string CompanySQL
        {
            get
            {
                return "SELECT Name, Address1, Address2, Address3, Address4, Address5, TaxEmployerRef, TaxDistrictNo, CompanyNo, CurrentTaxYear FROM Company";
            }
        }

        #endregion Sql Statements
    }
}
