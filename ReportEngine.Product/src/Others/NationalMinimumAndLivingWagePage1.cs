/*
 * Builds the National Minimum and Living Wage report from three datasets. The first holds employee
 * standard rates on company rates flagged for minimum wage warnings. The second holds the company
 * name, and the third holds the single most recent row of the rate table. SqlWhere narrows the
 * employee rows to active staff with a positive rate and factor, whose date of birth differs from
 * the date literal in the filter. It then adds the shared employee selection and, for two
 * products, the additional selection.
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
    public class NationalMinimumAndLivingWagePage1 : AbstractOther
    {
        /// <summary>
        /// Kept from the constructor argument; the other members read the options through
        /// base.Options.
        /// </summary>
        private ReportOptions options;

        public NationalMinimumAndLivingWagePage1(ReportPrerequisites preRequisites,
            ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            this.options = options;
        }

        /// <summary>
        /// Gets the description of the report.
        /// </summary>
        public override string ReportDescription
        {
            get {return "National Minimum and Living Wage"; }
        }

        /// <summary>
        /// Gets the report ID.
        /// </summary>
        public override int ReportId
        {
            get {  return 724; }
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
                    new SQLStatement(DBType.sqlServer, "MinWageDataSet", MinWageSQL, true ),
                    new SQLStatement(DBType.sqlServer, "CompanyDataSet", CompanySQL),
                    new SQLStatement(DBType.sqlServerODBC, "MinWageRatesDataSet", MinWageRatesSQL)
                };
            }
        }

        /// <summary>
        /// The inner joins drop any company rate without a matching narrative and any employee
        /// without standard rates. The left join to departments keeps employees whose DepartmentNo
        /// matches no department, with a null DepartmentName.
        /// </summary>
        protected virtual string MinWageSQL
        {
            get
            {
                StringBuilder sb = new StringBuilder("");
                sb.Append("SELECT Employees.EmployeeCode, Employees.EmployeeNo, Employees.Surname, CompanyDepartments.DepartmentName, Employees.FinishDate, ");
                sb.Append("Employees.Forename1, Employees.Forename2, Employees.DOB, Employees.CurrentNIRate, CompanyRates.NationalMinimumWageWarning,");
                sb.Append("CompanyRateFactorNarratives.ID, CompanyRateFactorNarratives.Narrative, EmployeeStandardRates.Rate, Employees.ActiveStatus ");
                sb.Append("FROM ((CompanyRates INNER JOIN CompanyRateFactorNarratives ON CompanyRates.NarrativeNo = CompanyRateFactorNarratives.ID) ");
                sb.Append("INNER JOIN (Employees ");
                sb.Append("INNER JOIN EmployeeStandardRates ON Employees.EmployeeNo = EmployeeStandardRates.EmployeeNo) ON CompanyRates.RateNo = EmployeeStandardRates.RateNo) ");
                sb.Append("LEFT JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID ");

                return sb.ToString();
            }
        }

        public override string CompanySQL
        {
            get { return "SELECT Name FROM Company "; }
        }

        /// <summary>
        /// Returns at most one row: ordering by EffectiveDate descending and taking Top 1 picks the
        /// latest rates whose EffectiveDate is before the current time. A row dated in the future
        /// is ignored until that moment passes.
        /// </summary>
        protected virtual string MinWageRatesSQL
        {
            get
            {
                return "SELECT Top 1 " +
                        "ID, EffectiveDate, Under18National, Under18User, EighteenTo20National, EighteenTo20User, " +
                        "TwentyOneTo24National, TwentyOneTo24User, TwentyFiveAndOverNational, TwentyFiveAndOverUser, ApprenticeNational, ApprenticeUser " +
                        "FROM NMWAndNLWRates WHERE (EffectiveDate) < Now() ORDER BY EffectiveDate DESC";
            }
        }

        /// <summary>
        /// Gets the SQL where clause.
        /// </summary>
        /// <value>The SQL where clause.</value>
        public override string SqlWhere
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // Rate and FactorNo must both be positive, so a zero rate or a zero factor
                // excludes the row.
                sb.Append("( (Employees.DOB<>#12/30/1899#) AND CompanyRates.NationalMinimumWageWarning = true ");
                sb.Append(" AND EmployeeStandardRates.Rate > 0 AND EmployeeStandardRates.FactorNo > 0 ) ");
                // The helper receives the builder holding the text built so far, and its result is
                // appended after it.
                sb.Append(GetEmployeeSelectionSQL(sb));
                sb.Append(" AND (Employees.ActiveStatus=1 AND Employees.FinishDate Is Null) ");
                
                // The additional selection applies only to the Openings and Wages products; for
                // any other product the filter ends with the active-employee clause.
                if (base.Options.PayrollProduct == Product.Openings || base.Options.PayrollProduct == Product.Wages)
                {
                    sb.Append(GetAdditionalSelectionSQL(sb));
                }
                                
                return sb.ToString();
            }
        }
    }
}
