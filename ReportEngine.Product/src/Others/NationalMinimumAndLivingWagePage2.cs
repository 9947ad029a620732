/*
 * Supplies the data for a national minimum and living wage check. It lists employees' standard
 * hourly rates that are flagged for minimum wage warnings, together with the company name. It also
 * reads two rows from the wage-band rate table, one for the coming 30 days and one for the current
 * date. MinWageSQL holds no filter; SqlWhere holds the employee conditions and the optional
 * selection filters. The three query properties are virtual, so derived reports can replace them.
 */
using System.Collections.Generic;
using System.Text;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Others
{
    using Product = ReportEngine.Common.Enums.Product;
    /// <summary>
    /// NationalMinimumAndLiving
    /// </summary>
    public class NationalMinimumAndLivingWagePage2 : AbstractOther
    {
        public NationalMinimumAndLivingWagePage2(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get { return "National Minimum and Living Wage"; }
        }

        public override int ReportId { get { return 724; } }


        public override List<SQLStatement> SqlStatements
        {
            get
            {
               // The employee and company data come from the HQ database; both rate lookups come
               // from the payroll database.
               List<SQLStatement> output = new List<SQLStatement> {
                   new SQLStatement(DBType.HQ, "MinWageDataSet", MinWageSQL, true),
                   new SQLStatement(DBType.HQ, "CompanyDataSet", CompanySQL),
                   new SQLStatement(DBType.Payroll, "MinWageRatesDataSet", MinWageRatesSQL),
                   new SQLStatement(DBType.Payroll, "MinWageRatesDataSetReport1", MinWageRatesReport1SQL)   
              };

                return output;    
            }
        }

        protected virtual string MinWageSQL
        {
            get
            {
                // Inner joins keep only rates that have a narrative and a matching employee
                // standard rate. The department is a left join, so employees without one still
                // appear with a null DepartmentName.
                StringBuilder _sql = new StringBuilder("");
                _sql.Append("SELECT Employees.EmployeeCode, Employees.EmployeeNo, Employees.Surname, CompanyDepartments.DepartmentName,Employees.FinishDate, ");
                _sql.Append("Employees.Forename1, Employees.Forename2, Employees.DOB, Employees.CurrentNIRate, CompanyRates.NationalMinimumWageWarning,");
                _sql.Append("CompanyRateFactorNarratives.ID, CompanyRateFactorNarratives.Narrative, EmployeeStandardRates.Rate,  Employees.ActiveStatus ");
                _sql.Append("FROM ((CompanyRates INNER JOIN CompanyRateFactorNarratives ON CompanyRates.NarrativeNo = CompanyRateFactorNarratives.ID) ");
                _sql.Append("INNER JOIN (Employees ");
                _sql.Append("INNER JOIN EmployeeStandardRates ON Employees.EmployeeNo = EmployeeStandardRates.EmployeeNo) ON CompanyRates.RateNo = EmployeeStandardRates.RateNo) ");
                _sql.Append("LEFT JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID ");

               return _sql.ToString();
            }
        }

        public override string CompanySQL
        {
            get { return "SELECT Name FROM Company "; }
        }

        protected virtual string MinWageRatesSQL
        {
            get {
                // Picks the newest rate row whose EffectiveDate is earlier than 30 days from now,
                // so a band taking effect in 10 days is already chosen here.
                return "SELECT Top 1 ID, EffectiveDate, Under18National, Under18User, EighteenTo20National, EighteenTo20User, TwentyOneTo24National, TwentyOneTo24User, TwentyFiveAndOverNational, TwentyFiveAndOverUser, ApprenticeNational, ApprenticeUser FROM NMWAndNLWRates WHERE (EffectiveDate) < DateAdd('d', 30, Now()) ORDER BY EffectiveDate DESC";
            }
        }

        protected virtual string MinWageRatesReport1SQL
        {
            get
            {
                // Same columns, but only rates already effective before now; the band 10 days
                // ahead is not chosen here, and the newest past row is.
                return "SELECT Top 1 ID, EffectiveDate, Under18National, Under18User, EighteenTo20National, EighteenTo20User, TwentyOneTo24National, TwentyOneTo24User, TwentyFiveAndOverNational, TwentyFiveAndOverUser, ApprenticeNational, ApprenticeUser FROM NMWAndNLWRates WHERE (EffectiveDate) < Now() ORDER BY EffectiveDate DESC";
            }
        }
        public override string SqlWhere
        {
            get {
                StringBuilder customWhere = new StringBuilder();
                // Rows whose DOB equals the 12/30/1899 literal are excluded; the rate must carry
                // the warning flag and have a positive rate and factor number.
                customWhere.Append("( (Employees.DOB<>#12/30/1899#) AND CompanyRates.NationalMinimumWageWarning=true ");
                customWhere.Append(" AND EmployeeStandardRates.Rate > 0 AND EmployeeStandardRates.FactorNo > 0) ");
            
                customWhere.Append(GetEmployeeSelectionSQL(customWhere));
                // Keeps only employees with ActiveStatus 1 and no finish date.
                customWhere.Append(" AND (Employees.ActiveStatus=1 AND Employees.FinishDate Is Null) ");
                
                // As in the costing report, the additional selection is added only for HQPlus and
                // HQPlusLite.
                if (Options.PayrollProduct == Product.HQPlus || Options.PayrollProduct == Product.HQPlusLite)
                {
                  customWhere.Append(GetAdditionalSelectionSQL(customWhere));
                }

                return customWhere.ToString();
            }
        }
    }
}
