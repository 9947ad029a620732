/*
 * Supplies the query text, row filter and publish-name prefix shared by cheque reports, while
 * subclasses choose the description, report ID and datasets. ChequeScheduleSQL joins employees,
 * departments and payments, and SqlWhere's fixed filter names columns from those same Employees
 * and EmployeePayments tables. PublishFilePrefix turns the tax year, week and month options into a
 * readable period label. MakeAdditionalPage hands any extra page to the report factory.
 */
namespace ReportEngine.Product.ReportClasses.Cheque
{
    #region using

    using System.Text;
    using ReportEngine.Common.Enums;
    using ReportEngine.Common.ReportClasses.Base;
    using ReportEngine.Common.Utilities;
    using ReportEngine.Product.Factories;

    #endregion

    /// <summary>
    /// The cheques report class.
    /// </summary>
    public abstract class AbstractCheque : AbstractReport
    {
        #region Public Properties

        /// <summary>
        /// Gets Type.
        /// </summary>
        public override ReportType Type
        {
            get
            {
                // Fixed for every cheque report, so subclasses do not need to declare their type.
                return ReportType.Cheque;
            }
        }

        /// <summary>
        /// Gets ReportDescription.
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                // Returns the override text held by the base report. Subclasses that want a fixed
                // title override this, as PegasusCheque does with its own string.
                return this.ReportDescriptionOverride;
            }
        }

        /// <summary>
        /// Gets CompanySql.
        /// </summary>
        public virtual string CompanySql
        {
            get
            {
                // Has no WHERE clause, so every row of the Company table is returned. It is
                // virtual, so a subclass can supply a different column list.
                return "SELECT Name, Address1, Address2, Address3, Address4, Address5, CurrentTaxYear, TaxDistrictNo, TaxDistrictName, TaxAccountNumber, NoEmployees, NoEmployeesCurrent,EnhancedHolidayEnabled, EmploymentAllowance, PreferencesString, ReportOptionsString, TaxEmployerRef FROM Company";
            }
        }

        /// <summary>
        /// Gets ChequeScheduleSQL.
        /// </summary>
        public string ChequeScheduleSQL
        {
            get
            {
                // The inner LEFT OUTER JOIN keeps employees with no matching department and leaves
                // DepartmentName null for them. The outer RIGHT OUTER JOIN keeps every
                // EmployeePayments row even when no employee matches, with the employee columns
                // null. The string carries no WHERE clause of its own.
                string s = " SELECT Employees.ActiveStatus, Employees.EmployeeCode, Employees.Surname, Employees.Forename1, " +
                          " Employees.Forename2, EmployeePayments.ActualPayTP, EmployeePayments.PayrollDate, " +
                          " CompanyDepartments.DepartmentName FROM " +
                          " ((Employees LEFT OUTER JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID) " +
                          " RIGHT OUTER JOIN " +
                          " EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) ";

                return s;
            }
        }
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AbstractCheque"/> class.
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
        public AbstractCheque(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Make Additional Page.
        /// </summary>
        /// <param name="type">
        /// Report Type.
        /// </param>
        /// <param name="preReq">
        /// Report Pre Requisites.
        /// </param>
        /// <param name="options">
        /// Options.
        /// </param>
        /// <param name="reportName">
        /// Report Name.
        /// </param>
        /// <returns>
        /// Returns.
        /// </returns>
        public override IReport MakeAdditionalPage(ReportType type, ReportPrerequisites preReq, ReportOptions options, string reportName)
        {
            // The factory builds additional pages from the given type and name, so a cheque report
            // can append a page of any report type the factory supports.
            return ReportFactory.Make(type, preReq, options, reportName);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets PublishFilePrefix.
        /// </summary>
        public override string PublishFilePrefix
        {
            get
            {
                // Example, with TaxYear rendering as X: WeekNo 5 and MonthNo 0 give "X Week 5".
                // WeekNo 0 and MonthNo 3 give "X Month 3". Both set give "X Week 5 & Month 3".
                var builder = new StringBuilder();
                builder.Append(this.Options.TaxYear);
                // A zero or negative week number leaves the week part out entirely.
                if (this.Options.WeekNo > 0)
                {
                    // The modulo keeps only the last two digits, so a WeekNo of 105 is shown as
                    // Week 5 and 53 stays Week 53.
                    builder.Append(" Week " + (this.Options.WeekNo % 100));
                }

                // The separator is added only when both parts will appear, so a single period
                // never ends with a stray ampersand.
                if ((this.Options.MonthNo > 0) && (this.Options.WeekNo > 0))
                {
                    builder.Append(" &");
                }

                if (this.Options.MonthNo > 0)
                {
                    // Uses the same two-digit reduction as the week, so MonthNo 112 is shown as
                    // Month 12.
                    builder.Append(" Month " + (this.Options.MonthNo % 100));
                }

                return builder.ToString();
            }

        }

        /// <summary>
        /// Gets SqlWhere.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                // Starts from whatever restriction the base class builds, so that restriction is
                // kept and only narrowed further here.
                var builder = new StringBuilder();
                builder.Append(base.SqlWhere);
                // The AND is inserted only when the base filter has real content. An empty or
                // whitespace-only base yields just the fixed condition, so the filter never begins
                // with AND.
                if (!string.IsNullOrWhiteSpace(builder.ToString()))
                {
                    builder.Append(" AND ");
                }

                // Keeps only rows where the employee's ActiveStatus is 1, LastPayrun differs from
                // LastPaid, ActualPayTP is above zero and PayMethod equals the quoted text '3'.
                // Because the value is quoted, it is compared as a string.
                builder.Append(" Employees.ActiveStatus = 1 AND Employees.LastPayrun <> Employees.LastPaid AND EmployeePayments.ActualPayTP > 0 AND EmployeePayments.PayMethod = '3' ");
                return builder.ToString();
            }
        }
        #endregion
    }
}
