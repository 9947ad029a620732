/*
 * Assembles an employee record card from seven data sets. These are a company header, the main
 * employee row, company extra field labels, bank details, cost centre splits, standard adjustments
 * and standard rates. Four statements are tagged SqlServer and three Earnie, and only the main
 * employee statement is given the extra true argument. The bank, cost split, adjustment and rate
 * queries each return an employee number column (employeeno or EmpNo), which is their only link
 * back to the main employee rows. The company extra fields query has no employee column at all.
 * None of the child queries filters by employee.
 */
namespace ReportEngine.Product.ReportClasses.Others
{
    using ReportEngine.Common.Utilities;
    using ReportEngine.Common.Enums;
    using System.Collections.Generic;

    /// <summary>
    /// Report for Employee Record.
    /// </summary>
    public class EmployeeRecord : AbstractOther
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="preRequisites">The pre Requisites for the report.</param>
        /// <param name="options">The options for the report.</param>
        /// <param name="operatorId">The operator id.</param>
        public EmployeeRecord(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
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
                return "Employee Record Card";
            }
        }

        /// <summary>
        /// Gets the report id.
        /// </summary>
        public override int ReportId
        {
            get
            {
                return 711;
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
                // Each entry pairs a DBType, a data set name and a query. The employee record,
                // company extra fields and bank entries are tagged Earnie, and the others are
                // tagged SqlServer.
                List<SQLStatement> sqls = new List<SQLStatement>
                {
                    new SQLStatement(DBType.SqlServer, "CompanyDataSet", CompanySQL),
                    new SQLStatement(DBType.Earnie, "EmployeeRecordDataSet", EmployeeRecordSQL, true),
                    new SQLStatement(DBType.Earnie, "CompanyExtraFieldsDataSet", CompanyExtraFieldsSQL),
                    new SQLStatement(DBType.Earnie, "EmployeeBanksDataSet", EmployeeBanksSQL),
                    new SQLStatement(DBType.SqlServer, "CostSplitDataSet", CostSplitSQL),
                    new SQLStatement(DBType.SqlServer, "PayDedsDataSet", PayDedsSQL),
                    new SQLStatement(DBType.SqlServer, "RatesDataSet", RatesSQL)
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
                // Narrower than the company query other reports use here: only the name and the
                // enhanced holiday flag are read.
                return "SELECT Name, EnhancedHolidayEnabled FROM Company ";
            }
        }

        /// <summary>
        /// All three joins are left outer, so every employee row is kept even with no department,
        /// no employees2 row or no extra data; the missing columns come back null.
        /// employees2.EmployeeNo is aliased Employee2No so it does not clash with
        /// employees.employeeno. A null Employee2No therefore marks an employee who has no
        /// employees2 row.
        /// </summary>
        private string EmployeeRecordSQL
        {
            get
            {
                return " SELECT employees.employmentstatus,employees.surname,employees.forename1,employees.forename2,employees.employeecode, " +
                       " employees.employeeno,employees.aka,employees.nino,employees.title,employees.dob,employees.startdate, " +
                       " employees.finishdate,employees.male,employees.address1,employees.address2,employees.address3,employees.address4,employees.address5, " +
                       " employees.phoneno,employees.currentdirector,employees.currenttaxcode,employees.week1,employees.currentnirate, " +
                       " employees.currentpayfrequency,employees.currentpaymethod,employees.currentsalary,employees.holidayaccrualbasis, " +
                       " employees.currentsalaryrounded,employees.maritalstatus,employees.weeklycontractedhours,employees.passportno, " +
                       " employees.payannually,companydepartments.departmentid, Employees.EMailAddress, employeeextradata.extra1,employeeextradata.extra2, " +
                       " employeeextradata.extra3,employeeextradata.extra4,employeeextradata.extra5,employeeextradata.extra6, " +
                       " employeeextradata.extra7,employeeextradata.extra8,employeeextradata.extra9,employeeextradata.extra10, " +
                       " employeeextradata.extra11,employeeextradata.extra12,employeeextradata.extra13,employeeextradata.extra14, " +
                       " employeeextradata.extra15,employeeextradata.extra16,employeeextradata.extra18,employeeextradata.extra17, " +
                       " employeeextradata.extra19,employeeextradata.extra20,employeeextradata.extra22,employeeextradata.extra23, " +
                       " employeeextradata.extra21,employeeextradata.extra24,employeeextradata.extra25,employees.holidayrate, " +
                       " employees.holidayallowance,employees.holidayleft,employees.holidayperiod,employees.holidaydiaryvalue, " +
                       " employees2.holidaycontracthoursperweek,employees2.holidaycontractdaysperweek,employees2.holidaycontracttaken, " +
                       " employees2.holidaycontracttype,employees2.holidayoffsetbasic,employees2.holidayavgweeklyearnings,employees2.holidayenhancedrate, " +
                       " employees2.holidayenhancedentitlement,employees2.holidayenhancedtaken,employees2.holidayenhancedremaining, " +
                       " companydepartments.departmentname, Employees.HolidayAccrued,Employees2.EmployeeNo AS Employee2No, Employees2.OffPayrollWorker, " +
                       " Employees2.OffPayrollWorkerPaysERsNI, Employees2.VeteranDate, Employees2.WorkingInFreeport, Employees2.WorkingInInvestmentZone " +
                       " FROM (((employees " +
                       " LEFT OUTER JOIN companydepartments " +
                       " ON employees.departmentno = companydepartments.departmentid) " +
                       " LEFT OUTER JOIN employees2 " +
                       " ON employees.employeeno = employees2.employeeno) " +
                       " LEFT OUTER JOIN employeeextradata " +
                       " ON employees.employeeno = employeeextradata.employeeno) ";
            }
        }

        private string CompanyExtraFieldsSQL
        {
            get
            {
                // Reads every row of compextrafields with no filter. Its extra1 to extra25 columns
                // carry the same names as employeeextradata's extra1 to extra25 selected in the
                // employee query.
                return " SELECT extra1,extra2,extra3,extra4,extra5,extra6,extra7,extra8,extra9,extra10,extra11,extra12,extra13,extra14,extra15, " +
                       " extra16, " +
                       " extra17,extra18,extra19,extra20,extra21,extra22,extra23,extra24,extra25 " +
                       " FROM compextrafields ";
            }
        }

        private string EmployeeBanksSQL
        {
            get
            {
                // Starts from employees and left-joins banks. An employee with no bank gets one
                // row with null bank columns. An employee with several banks gets one row per
                // bank.
                return " SELECT employeebanks.bankno,employeebanks.sortcode,employeebanks.accountname,employeebanks.bacsref, " +
                       " employeebanks.accountno, " +
                       " employees.employeeno " +
                       " FROM (employees " +
                       " LEFT OUTER JOIN employeebanks " +
                       " ON employees.employeeno = employeebanks.employeeno) ";
            }
        }

        private string CostSplitSQL
        {
            get
            {
                // Returns every cost split row. A split whose CostCentreID matches no
                // CostCentres.MyKey keeps a null CostCentreName. Value is bracketed because it is
                // a reserved word in SQL Server.
                return "SELECT CostCentres.CostCentreName, EmployeeStdCostSplits.EmpNo, EmployeeStdCostSplits.[Value] " +
                       " FROM (EmployeeStdCostSplits LEFT OUTER JOIN CostCentres ON EmployeeStdCostSplits.CostCentreID = CostCentres.MyKey) ";
            }
        }

        private string PayDedsSQL
        {
            get
            {
                // Every standard adjustment row is kept, and description is null where its
                // adjustmentno has no matching company adjustment.
                return " SELECT companyadjustments.description,employeestandardadjustments.employeeno,employeestandardadjustments.standard, " +
                       " employeestandardadjustments.valuetodate " +
                       " FROM (employeestandardadjustments " +
                       " LEFT OUTER JOIN companyadjustments " +
                       " ON employeestandardadjustments.adjustmentno = companyadjustments.adjustmentno) ";
            }
        }

        private string RatesSQL
        {
            get
            {
                // The right joins keep every employee standard rate and attach the company rate
                // and its narrative where they exist. The rate <> 0 test drops rows whose rate is
                // zero. It also drops rows whose rate is null, because a comparison with null is
                // never true.
                return " SELECT employeestandardrates.rateno,employeestandardrates.hours,employeestandardrates.rate, " +
                       " companyratefactornarratives.narrative,employeestandardrates.employeeno " +
                       " FROM ((companyratefactornarratives " +
                       " RIGHT OUTER JOIN companyrates " +
                       " ON companyratefactornarratives.id = companyrates.narrativeno) " +
                       " RIGHT OUTER JOIN employeestandardrates " +
                       " ON companyrates.rateno = employeestandardrates.rateno) " +
                       " WHERE employeestandardrates.rate <> 0 ";
            }
        }

        #endregion Sql Statements
    }
}
