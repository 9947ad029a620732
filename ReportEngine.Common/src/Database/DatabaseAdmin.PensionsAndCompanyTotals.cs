/*
 * Builds reporting tables in a separate report database from payroll company data, mostly with
 * Access-style "INSERT INTO ... IN '<path>' SELECT" statements run on a company-database
 * connection, so rows pass straight from one file to the other. Pension reports get per-period
 * adjustment summaries, fund membership rows with date flags, employees at key ages and retirement
 * dates, while CompanyTotals collects narrated pay totals. Most public methods open their own
 * connection from CompanyDBLocation or RepoDBLocation, log any exception through Logger and
 * rethrow it. Retirement dates for birth dates in a middle band come from a WomensStatePension
 * table in a separate database, opened afresh for each lookup.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.Windows.Forms;
using ReportEngine.Common.Logging;
using System.Reflection;
using System.Data;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Common.Database
{
    /// <summary>
    /// Performs Database operations for the Reporting engine.
    /// </summary>
    public partial class DatabaseAdmin
    {
        #region PensionSummary

        /// <summary>
        /// Copies one row per pension adjustment of each employee payment in the periods chosen by
        /// periodString into PensionSummary in the report database. periodString is pasted verbatim
        /// inside parentheses in the WHERE clause, so it must be a complete SQL condition such as
        /// "EmployeePayments.PayrunPeriodNo = 5". A fundNumber above 0 limits rows to that fund,
        /// while 0 or below keeps every fund except -1.
        /// </summary>
        public void CreatePensionSummaryDatabase(string periodString, int fundNumber = 0)
        {
            OleDbConnection dbConnection = null;
            OleDbTransaction dbTransaction = null;
            try
            {

                // When the connection does not open, nothing is inserted and no exception is
                // raised.
                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData))
                {
                    // Adjustments whose CompanyAdjustments.Type is 0 have both values negated,
                    // e.g. a CalculatedValue of 25 is stored as -25. EesPen and ErsPen split the
                    // rows on whether Category is 4 or 28. The LEFT JOIN to PensionFunds keeps
                    // adjustments with no matching fund, which then carry a null Name and
                    // SchemeRef.
                    string sql = " SELECT Employees.EmployeeNo, EmployeePayments.PayrunPeriodNo, IIf(CompanyAdjustments.Type = 0, 0 - EmployeeAdjustments.CalculatedValue, EmployeeAdjustments.CalculatedValue) AS CalculatedValue, IIf(CompanyAdjustments.Type = 0, 0 - EmployeeAdjustments.ValueTodate, EmployeeAdjustments.ValueTodate) AS ValueTodate, ((CompanyAdjustments.Category <> 4) AND (CompanyAdjustments.Category <> 28) AND (CompanyAdjustments.Pension = TRUE)) AS EesPen, (((CompanyAdjustments.Category = 4) OR (CompanyAdjustments.Category = 28)) AND (CompanyAdjustments.Pension = TRUE)) AS ErsPen, PensionFunds.Name, PensionFunds.SchemeRef FROM (EmployeePayments  INNER JOIN (EmployeeAdjustments  INNER JOIN (CompanyAdjustments LEFT JOIN PensionFunds ON CompanyAdjustments.FundNo = PensionFunds.FundNo)  ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo)  ON EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo AND EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo)  INNER JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo  WHERE CompanyAdjustments.Pension=True AND (" + periodString + ")";
                    // Return only relevant fund or all funds?
                    if (fundNumber > 0)
                    {
                        sql += " AND CompanyAdjustments.FundNo  = " + fundNumber;
                    }
                    else
                    {
                        sql += " AND CompanyAdjustments.FundNo <> -1 "; //not None
                    }

                    // The eight selected columns fill the eight listed PensionSummary columns by
                    // position, so both lists must keep the same order. The IN clause makes the
                    // target the table in RepoDBLocation, while the SELECT itself runs against the
                    // company database.
                    string insertRepoSql = "INSERT INTO PensionSummary (EmployeeNo, PayrollPeriodNo, AdjTP, AdjYTD, AdjEesPension, AdjErsPension, FundName, FundSchemeRef)" +
                            "IN '" + RepoDBLocation + "' " + sql;

                    // Commit is only reached once Insert returns; an exception skips it and goes
                    // to the Rollback in the catch block.
                    dbTransaction = dbConnection.BeginTransaction();
                    DataAccess.Insert(dbConnection, insertRepoSql, "", "",dbTransaction);
                    dbTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                dbTransaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
                dbTransaction = null;
                dbConnection = null;
            }
        }
        #endregion

        #region EmployeeBanks

        /// <summary>
        /// Rebuilds EmployeeBanks in the report database from three INSERT statements kept as
        /// resource strings, each formatted with RepoDBLocation as its first format argument.
        /// </summary>
        public void CreateREPOEmployeeBanks()
        {
            OleDbConnection dbConnection = null;
            OleDbConnection repoConnection = null;
            OleDbTransaction dbTransaction = null;
            string sql = "";
            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData) && DataAccess.OpenConnection(ref repoConnection, RepoDBLocation, DBType.MainData))
                {                    
                    //Clears EmployeeBanks Table and re-populated
                    REPOEditor.ClearREPOTable("EmployeeBanks");

                    // The clearing above goes through REPOEditor and not through dbTransaction, so
                    // a rollback in the catch block only covers the inserts below.
                    dbTransaction = dbConnection.BeginTransaction();

                    sql = string.Format(EngineResourceManager.Instance.GetString("DBAdmin_CreateREPOEmployeeBanks_InsertEmployeeBanks"), RepoDBLocation);
                    DataAccess.Insert(dbConnection, sql, "", "", dbTransaction);

                    // Agency bank rows are added only for the Payroll product. The other two
                    // inserts run for every product, and all three share one transaction.
                    if (PayrollProduct == Product.Payroll)
                    {
                        //Agency Banks
                        sql = string.Format(EngineResourceManager.Instance.GetString("DBAdmin_CreateREPOEmployeeBanks_InsertAgencyBanks"), RepoDBLocation);
                        DataAccess.Insert(dbConnection, sql, "", "", dbTransaction);
                    }
                    sql = string.Format(EngineResourceManager.Instance.GetString("DBAdmin_CreateREPOEmployeeBanks_InsertEmployeeAccountBanks"), RepoDBLocation);
                    DataAccess.Insert(dbConnection, sql, "", "", dbTransaction);

                    dbTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                // The null check is needed because the exception may come from opening a
                // connection, clearing the table or reading a resource string, all of which happen
                // before BeginTransaction.
                if (dbTransaction != null)
                {
                    dbTransaction.Rollback();
                }
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
                DataAccess.CloseConnection(ref repoConnection);
                sql = null;
            }
        }
        #endregion

        #region PensionFundEmployees
        /// <summary>
        /// Selects employees for whom a pension adjustment has Standard = 0, or for whom the left
        /// joins find no CompanyAdjustments row, so that Pension is null. GROUP BY collapses
        /// several matching adjustments into one row per employee. FundNo is fixed at 0, and the
        /// leading 1 in FundName sets this group apart from the other two.
        /// </summary>
        private string NoContributionsSQL
        {
            get
            {
                return
                    " SELECT Employees.EmployeeNo, '1No Pension Contributions Configured' AS FundName, 0 AS FundNo " +
                    " FROM (Employees LEFT JOIN EmployeeStandardAdjustments ON Employees.EmployeeNo = EmployeeStandardAdjustments.EmployeeNo) LEFT JOIN CompanyAdjustments ON EmployeeStandardAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo " +
                    " WHERE (((EmployeeStandardAdjustments.Standard)=0) AND ((CompanyAdjustments.Pension)=True)) OR (((CompanyAdjustments.Pension) Is Null)) " +
                    " GROUP BY Employees.EmployeeNo, '1No Pension Contributions Configured'";
            }
        }

        /// <summary>
        /// Selects employees whose PAEFundNo is 0, so FundNo in this view is always 0.
        /// </summary>
        private string NoFundSQL
        {
            get
            {
                return
                    " SELECT Employees.EmployeeNo, '2No Fund Configured' AS FundName, Employees.PAEFundNo AS FundNo " +
                    " FROM Employees " +
                    " WHERE (((Employees.PAEFundNo)=0))";
            }
        }

        /// <summary>
        /// Pairs each employee with every fund reached through a pension CompanyAdjustment they
        /// hold as a standard adjustment, so an employee linked to two funds gives two rows.
        /// Because PensionFunds is on the left side, a fund with pension adjustments that no
        /// employee holds yields a row with a null EmployeeNo.
        /// </summary>
        private string DedFundSQL
        {
            get
            {
                return
                 " SELECT EmployeeStandardAdjustments.EmployeeNo, PensionFunds.FundNo " +
                 "FROM (PensionFunds LEFT JOIN CompanyAdjustments ON PensionFunds.FundNo = CompanyAdjustments.FundNo) " +
                 "LEFT JOIN EmployeeStandardAdjustments ON CompanyAdjustments.AdjustmentNo = EmployeeStandardAdjustments.AdjustmentNo " +
                 "WHERE (CompanyAdjustments.Pension = True) " +
                 " GROUP BY EmployeeStandardAdjustments.EmployeeNo, PensionFunds.FundNo";
            }
        }

        /// <summary>
        /// Pairs each employee with the PensionFunds row that matches their PAEFundNo. Employees
        /// whose PAEFundNo has no fund row are left out.
        /// </summary>
        private string DefaultFundSQL
        {
            get
            {
                return
                 " SELECT PensionFunds.FundNo, Employees.EmployeeNo " +
                 "FROM PensionFunds INNER JOIN Employees ON PensionFunds.FundNo = Employees.PAEFundNo";
            }
        }

        /// <summary>
        /// Takes the fund from qDedFund when the employee has one and falls back to PAEFundNo
        /// otherwise, keeping only results above 0. For example, an employee with PAEFundNo 3 and
        /// no qDedFund row gets 3, while one with qDedFund rows for funds 5 and 7 gets two rows, 5
        /// and 7.
        /// </summary>
        private string PensionFundSQL
        {
            get
            {
                return
                 " SELECT Employees.EmployeeNo, IIf(IsNull(qDedFund.FundNo),PAEFundNo,qDedFund.FundNo) AS FundNo " +
                 "FROM (Employees  " +
                    "LEFT JOIN qDefaultFund ON Employees.EmployeeNo = qDefaultFund.EmployeeNo)  " +
                    "LEFT JOIN qDedFund ON Employees.EmployeeNo = qDedFund.EmployeeNo " +
                 " WHERE (((IIf(IsNull(qDedFund.FundNo),PAEFundNo,qDedFund.FundNo))>0)) " +
                 "GROUP BY Employees.EmployeeNo, IIf(IsNull(qDedFund.FundNo),PAEFundNo,qDedFund.FundNo)";
            }
        }

        /// <summary>
        /// Labels each qPensionFund row with '3' followed by the fund name.
        /// </summary>
        private string ContributionsSQL
        {
            get
            {
                return
                 " SELECT qPensionFund.EmployeeNo, '3'+PensionFunds.Name AS FundName, qPensionFund.FundNo " +
                 "FROM qPensionFund LEFT JOIN PensionFunds ON qPensionFund.FundNo = PensionFunds.FundNo " +
                 " GROUP BY qPensionFund.EmployeeNo, '3' + PensionFunds.Name, qPensionFund.FundNo";
            }
        }

        /// <summary>
        /// Stacks the three group views with UNION ALL, so duplicate rows are kept and not merged.
        /// </summary>
        private string PFEUnionSQL
        {
            get
            {
                return
                 " (SELECT EmployeeNo, FundName, FundNo FROM qNoContributions) " +
                 " UNION ALL " +
                 " (SELECT EmployeeNo, FundName, FundNo FROM qNoFund) " +
                 " UNION ALL " +
                 " (SELECT EmployeeNo, FundName, FundNo FROM qContributions)";
            }
        }

        /// <summary>
        /// Fills PensionFundEmployees in the report database with rows for active employees from
        /// three groups, marking which pension dates fall between startDate and endDate. The same
        /// fundNo is passed to every group; the -2, 0 and positive cases are handled in
        /// InsertIntoPensionFundEmployees.
        /// </summary>
        public void CreatePensionFundEmployeesDatabase(int fundNo, DateTime startDate, DateTime endDate)
        {
            OleDbConnection dbConnection = null;
            OleDbTransaction dbTransaction = null;
            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData))
                {
                    dbTransaction = dbConnection.BeginTransaction();
                    // The views are created through CompanyDBLocation, not through dbConnection.
                    // They are created in dependency order: qPensionFund reads qDedFund and
                    // qDefaultFund, and qContributions reads qPensionFund, so each view comes
                    // after the ones it reads.
                    DataAccess.CreateView("qNoContributions", NoContributionsSQL, CompanyDBLocation);
                    DataAccess.CreateView("qNoFund", NoFundSQL, CompanyDBLocation);
                    DataAccess.CreateView("qDedFund", DedFundSQL, CompanyDBLocation);
                    DataAccess.CreateView("qDefaultFund", DefaultFundSQL, CompanyDBLocation);
                    DataAccess.CreateView("qPensionFund", PensionFundSQL, CompanyDBLocation);
                    DataAccess.CreateView("qContributions", ContributionsSQL, CompanyDBLocation);

                    // The groups are inserted one by one, so an employee who qualifies for more
                    // than one gets a row from each. For example, PAEFundNo 0 with no
                    // CompanyAdjustments match puts an employee in both qNoContributions and
                    // qNoFund.
                    InsertIntoPensionFundEmployees(dbConnection, dbTransaction, "qNoContributions", fundNo, startDate, endDate);
                    InsertIntoPensionFundEmployees(dbConnection, dbTransaction, "qNoFund", fundNo, startDate, endDate);
                    InsertIntoPensionFundEmployees(dbConnection, dbTransaction, "qContributions", fundNo, startDate, endDate);

                    dbTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                dbTransaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
                dbTransaction = null;
                dbConnection = null;
            }
        }

        /// <summary>
        /// Appends the rows of one view to PensionFundEmployees. The view is joined to Employees
        /// and Employees2, so employees without an Employees2 row are skipped, and only
        /// ActiveStatus 1 is kept. It uses the caller's connection and transaction and leaves
        /// commit or rollback to the caller, only logging and rethrowing.
        /// </summary>
        private void InsertIntoPensionFundEmployees(OleDbConnection dbConnection, OleDbTransaction dbTransaction, string viewName, int fundNo, DateTime startDate, DateTime endDate)
        {
            try
            {

                // AEDate, OIDate and JoinDate are 1 only when PAEFundNo equals the view's FundNo
                // and the date compares at or after the start and at or before the end; otherwise
                // they are 0. OODate skips the fund check. Both DateTime values are concatenated
                // with their default string conversion and passed through Access Format with
                // dd/mm/yyyy before comparing.
                string sql =
                              "SELECT " + viewName + ".FundName,  Employees.DepartmentNo, Employees.EmployeeNo,   IIf(Employees.PAEFundNo=" + viewName + ".FundNo,IIf(Format(\"" + startDate + "\", \"dd/mm/yyyy\") <=Employees.PAEDate,IIf(Format(\"" + endDate + "\", \"dd/mm/yyyy\") >=Employees.PAEDate,1,0),0),0) AS AEDate,   IIf(Employees.PAEFundNo=" + viewName + ".FundNo,IIf(Format(\"" + startDate + "\", \"dd/mm/yyyy\") <=Employees.PAEOptInDate,IIf(Format(\"" + endDate + "\", \"dd/mm/yyyy\") >=Employees.PAEOptInDate,1,0),0),0) AS OIDate,   IIf(Employees.PAEFundNo=" + viewName + ".FundNo,IIf(Format(\"" + startDate + "\", \"dd/mm/yyyy\") <=Employees2.PAEJoinDate,IIf(Format(\"" + endDate + "\", \"dd/mm/yyyy\") >=Employees2.PAEJoinDate,1,0),0),0) AS JoinDate,   IIf(Format(\"" + startDate + "\", \"dd/mm/yyyy\") <=Employees.PAEOptOutDate,IIf(Format(\"" + endDate + "\", \"dd/mm/yyyy\") >=Employees.PAEOptOutDate,1,0),0) AS OODate  FROM (((Employees  INNER JOIN " + viewName + " ON Employees.EmployeeNo = " + viewName + ".EmployeeNo)  LEFT JOIN PensionFunds ON " + viewName + ".FundNo = PensionFunds.FundNo)   LEFT JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID)  INNER JOIN Employees2 ON Employees.EmployeeNo = Employees2.EmployeeNo  WHERE Employees.ActiveStatus = 1 ";
                // fundNo -2 keeps only the no-contributions group, so the qNoFund and
                // qContributions calls add nothing. A positive fundNo keeps matching FundNo
                // values, which only qContributions rows can have because the other two views
                // carry 0. A fundNo of 0 or any other negative value adds no filter.
                if (fundNo == -2)
                {
                    sql += " AND " + viewName + ".FundName = '1No Pension Contributions Configured' ";
                }
                else if (fundNo > 0)
                {
                    sql += " AND " + viewName + ".FundNo = " + fundNo + " ";
                }


                string insertIntoSQL = "INSERT INTO PensionFundEmployees(FundName, Department, EmployeeNo, AEDate, OIDate, JoinDate, OODate) IN '" + RepoDBLocation + "' " + sql;
                DataAccess.Insert(dbConnection, insertIntoSQL, "", "", dbTransaction);
            }

            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
        }
        #endregion

        #region PensionKeyAges
        /// <summary>
        /// Creates the Pension Key Age Database
        /// </summary>
        /// <param name="options"></param>
        public void CreatePensionKeyAgeDatabase(ReportOptions options)
        {
            OleDbConnection dbConnection = null;
            OleDbDataReader dbReader = null;
            OleDbTransaction dbTransaction = null;
            string sql = null;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData))
                {
                    sql = "SELECT EmployeeNo, Male, CurrentPayFrequency, DOB, ActiveStatus, PAEFundNo FROM Employees";
                    // Every employee is read and filtered in code. Each qualifying employee gets
                    // its own INSERT into PensionKeyAges, issued on the same connection while the
                    // reader is still open and without a transaction argument.
                    DataAccess.OpenReader(dbConnection, ref dbReader, sql, false);

                    while (dbReader.Read())
                    {
                        // Only active employees
                        if (DataAccess.ReadDBInteger(dbReader["ActiveStatus"], 0) == (int)ActiveStatus.Active)
                        {
                            //DOB should not be null or blank
                            DateTime DOB = DataAccess.ReadDBDate(dbReader["DOB"]);
                            // A missing DOB is read as DateTime.MinValue and replaced by today's
                            // date, so the age check below works from today rather than from year
                            // 1.
                            if (DOB == DateTime.MinValue)
                            {
                                DOB = System.DateTime.Today;
                            }
                            int age;
                            string payFrequency = DataAccess.ReadDBString(dbReader["CurrentPayFrequency"]);
                            bool male = DataAccess.ReadDBBool(dbReader["male"], false);
                            // IsPensionKeyAge also sets age through its out parameter, and that
                            // value is the one stored.
                            if (IsPensionKeyAge(dbConnection, options, DOB, payFrequency, male, out age))
                            {
                                int employeeNo = DataAccess.ReadDBInteger(dbReader["EmployeeNo"], 0);
                                int fundNo = DataAccess.ReadDBInteger(dbReader["PAEFundNo"], 0);
                                // The employee's PAEFundNo is stored as FundNo next to the
                                // computed age.
                                string insertRepoSql = "INSERT INTO PensionKeyAges(EmployeeNo, Age, FundNo) IN '" + RepoDBLocation + "' values(" + employeeNo + ", " + age + ", " + fundNo + ")";
                                DataAccess.Insert(dbConnection, insertRepoSql, "", "");
                            }
                        }
                    }

                    dbTransaction = dbConnection.BeginTransaction();
                    dbTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                if (dbTransaction != null)
                {
                    dbTransaction.Rollback();
                }
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
                sql = null;
                dbReader = null;
                dbTransaction = null;
                dbConnection = null;
            }

        }

        /// <summary>
        /// Performs the business logic to determine if an employee is in a PensionKeyAge
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="options"></param>
        /// <param name="DOB"></param>
        /// <param name="payFrequency"></param>
        /// <param name="male"></param>
        /// <param name="age"></param>
        /// <returns></returns>
        private bool IsPensionKeyAge(OleDbConnection dbConnection, ReportOptions options, DateTime DOB, string payFrequency, bool male, out int age)
        {
            bool isKeyAge = false;
            age = 0;

            DateTime ssStartDate, ssEndDate;
            int selectedDate = options.MonthNo;
            // MonthNo is divided by 10 until it has at most four digits, e.g. 202304 becomes 20230
            // and then 2023. That value goes to GetPayrollDates as its fourth argument, while
            // MonthNo % 100 or WeekNo % 100 supplies the two period arguments, e.g. 4 from 202304.
            while (selectedDate > 9999)
            {
                selectedDate = selectedDate / 10;
            }
            // Pay frequencies "2", "4" and "W" take their period from WeekNo. Every other value,
            // including an empty string, takes it from MonthNo.
            if (payFrequency == "2" || payFrequency == "4" || payFrequency == "W") // Weekly
            {
                GetPayrollDates(payFrequency, options.WeekNo % 100, options.WeekNo % 100, selectedDate, out ssStartDate, out ssEndDate); // get the dates for the week running
            }
            else
            {
                GetPayrollDates(payFrequency, options.MonthNo % 100, options.MonthNo % 100, selectedDate, out ssStartDate, out ssEndDate); // get the dates for the Month running
            }
            // This first age ignores month and day. For example, DOB 1 Jan 2007 with a period
            // starting 28 Dec 2022 gives 15.
            age = ssStartDate.Year - DOB.Year; // calculate age based on DOB and seleceted date

            // Birthday after 28th feb adjustment
            DateTime checkStartDate;
            // A year not divisible by 4 has no 29 February, and building one would throw, so such
            // birthdays move to the 28th. For example, DOB 29 Feb 2000 with a period in 2023
            // checks 28 Feb 2023.
            if ((DOB.Month == 2 && DOB.Day == 29) && (ssStartDate.Year % 4) != 0)
            {
                checkStartDate = new DateTime(ssStartDate.Year, DOB.Month, 28);
            }
            else
            {
                checkStartDate = new DateTime(ssStartDate.Year, DOB.Month, DOB.Day);
            }
            // Birthday after 28th feb adjustment
            DateTime checkEndDate;
            if ((DOB.Month == 2 && DOB.Day == 29) && (ssEndDate.Year % 4) != 0)
            {
                checkEndDate = new DateTime(ssEndDate.Year, DOB.Month, 28);
            }
            else
            {
                checkEndDate = new DateTime(ssEndDate.Year, DOB.Month, DOB.Day);
            }
            // hard coded dates for worst case report running: female born between 6 April 1950 and 5 April 1955
            DateTime startDate = new DateTime(1950, 4, 6);
            DateTime endDate = new DateTime(1955, 4, 5);
            // The age test only runs when the birthday, taken in either year of the period, lands
            // inside the period. It also runs for a non-male employee born in the fixed 1950 to
            // 1955 band even when no birthday falls in the period.
            if ((checkStartDate >= ssStartDate && checkStartDate <= ssEndDate) ||
                (checkEndDate >= ssStartDate && checkEndDate <= ssEndDate) ||
                ((DOB >= startDate && DOB <= endDate) && male == false))
            {
                // The birthday may fall in the later year of a period that spans the new year.
                if (checkStartDate < ssStartDate && checkEndDate <= ssEndDate)
                {
                    // For example, with a period from 28 Dec 2022 to 3 Jan 2023 and DOB 1 Jan
                    // 2007, checkStartDate 1 Jan 2022 is before the start and checkEndDate 1 Jan
                    // 2023 is inside, so age becomes 2023 - 2007 = 16.
                    age = ssEndDate.Year - DOB.Year;
                }
                // Ages 16, 22 and 75 qualify for everyone, and 65 qualifies for males. Any other
                // age for a non-male employee, including 65, is decided by whether the retirement
                // date from LookupRetirementDate falls inside the period.
                if (age == 16)
                {
                    isKeyAge = true;
                }
                else if (age == 22)
                {
                    isKeyAge = true;
                }
                else if (age == 75)
                {
                    isKeyAge = true;
                }
                else if (male == true)
                {
                    if (age == 65)
                    {
                        isKeyAge = true;
                    }
                }
                else
                {
                    // Each call opens its own connection to the database at ObvezoSysDBLocation.
                    DateTime retirementDate = LookupRetirementDate(DOB);
                    if (retirementDate >= ssStartDate && retirementDate <= ssEndDate)
                    {
                        isKeyAge = true;
                    }
                }

            }

            return isKeyAge;
        }
        #endregion

        #region PensionExtraDetails

        /// <summary>
        /// Creates the EmployeeExtraDetails table with the retirement date of each employee.
        /// </summary>
        public void CreateEmployeeExtraDetailsFields()
        {
            OleDbConnection dbConnection = null;
            OleDbDataReader dbReader = null;
            OleDbTransaction dbTransaction = null;
            try
            {
                // Both the read of Employees and the insert go to the report database at
                // RepoDBLocation, so its Employees table must be populated before this runs.
                if (DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, DBType.MainData))
                {
                    dbTransaction = dbConnection.BeginTransaction();
                    string sql = "SELECT EmployeeNo, ActiveStatus, Male, DOB FROM Employees ";
                    if (DataAccess.OpenReader(dbConnection, ref dbReader, sql, false, dbTransaction))
                    {
                        while (dbReader.Read())
                        {
                            ActiveStatus activeStatus = ActiveStatus.Active;
                            // An ActiveStatus of 0 is treated as Active; any other number is cast
                            // straight to the ActiveStatus enum.
                            if (DataAccess.ReadDBInteger(dbReader["ActiveStatus"], 0) == 0)
                            {
                                activeStatus = ActiveStatus.Active;
                            }
                            else
                            {
                                activeStatus = (ActiveStatus)DataAccess.ReadDBInteger(dbReader["ActiveStatus"], 0);
                            }
                            // exclude employees P45 in previous year
                            if (activeStatus != ActiveStatus.P45PreviousYear)
                            {
                                int eeNo = DataAccess.ReadDBInteger(dbReader["EmployeeNo"], 0);
                                bool male = DataAccess.ReadDBBool(dbReader["Male"], false);
                                DateTime DOB = DataAccess.ReadDBDate(dbReader["DOB"]);
                                // GetRetirementDate may call LookupRetirementDate, which opens
                                // another connection for that employee while this reader and
                                // transaction stay open.
                                DateTime retirementDate = GetRetirementDate(male, DOB);

                                // The date is written month first inside # marks, which Access
                                // reads as a US-order literal. For example, 6 April 2015 becomes
                                // #04/06/2015#.
                                string insertIntoSQL = "INSERT INTO EmployeeExtraDetails (EmployeeNumber, RetirementDate) Values (" + eeNo + ", #" + retirementDate.ToString("MM/dd/yyyy") + "#)";
                                DataAccess.Insert(dbConnection, insertIntoSQL, "", "", dbTransaction);
                            }
                        }
                        dbTransaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                dbTransaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {

                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseConnection(ref dbConnection);
                dbTransaction = null;
            }
        }
        // Pension retirement age decision/construction
        private DateTime GetRetirementDate(bool male, DateTime DOB)
        {
            // Males born before 6 Dec 1953 retire at 65, e.g. DOB 1 Jan 1950 gives 1 Jan 2015.
            // Males born up to 5 Oct 1954 take their date from the WomensStatePension lookup, and
            // later births get 66.
            if (male == true)
            {
                if (DOB < new DateTime(1953, 12, 6))
                {
                    return DOB.AddYears(65);
                }
                else if (DOB < new DateTime(1954, 10, 6))
                {
                    return this.LookupRetirementDate(DOB);
                }
                else
                {
                    return DOB.AddYears(66);
                }
            }
            else
            {
                // For everyone else the cut-offs are 6 Apr 1950 for age 60 and 6 Oct 1954 for age
                // 66, with the lookup in between. AddYears turns a 29 February birth into 28
                // February when the target year is not a leap year.
                if (DOB < new DateTime(1950, 4, 6))
                {
                    return DOB.AddYears(60);
                }
                else if (DOB < new DateTime(1954, 10, 6))
                {
                    return this.LookupRetirementDate(DOB);
                }
                else
                {
                    return DOB.AddYears(66);
                }
            }
        }
        #endregion

        #region LookupRetirementDate
        /// <summary>
        /// This function finds the retirement date using the template OBVEZO DB
        /// </summary>
        /// <param name="DOB"></param>
        /// <returns></returns>
        private DateTime LookupRetirementDate(DateTime DOB)
        {
            OleDbConnection dbConnection = null;

            try
            {
                // Returns the DatePensionPayable of a row whose DOBFrom to DOBTo range, both ends
                // included, contains DOB.
                if (DataAccess.OpenConnection(ref dbConnection, ObvezoSysDBLocation, DBType.ObvezoSys))
                {
                    // The dd MMM yyyy format writes the month as its abbreviated name rather than
                    // a number, e.g. #06 Apr 1952# under an English culture.
                    string sql = "SELECT DatePensionPayable FROM WomensStatePension WHERE #" + DOB.ToString("dd MMM yyyy") + "# " +
                                "BETWEEN DOBFrom AND DOBTo ";

                    // DateTime.MinValue is passed as the fallback value for when no row matches the
                    // date.
                    return DataAccess.SelectDate(dbConnection, sql, DateTime.MinValue);
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
            }
            // Reached only when the connection fails to open; the current date and time are then
            // returned in place of a looked-up value.
            return DateTime.Now;
        }
        #endregion


        #region Subreport

        /// <summary>
        /// Adds datasource for some sub-reports
        /// </summary>
        /// <param name="dataSetName">The dataset name to be used in the report</param>
        /// <param name="sql">The SQL which queries the database for results</param>
        public DataTable AddSubreportDataSource(string dataSetName, string sql, string dbLocation)
        {
            // The table is named after dataSetName and is returned in every case. On error the
            // user sees a message box, nothing is logged or rethrown, and the caller gets whatever
            // rows were filled before the failure, possibly none.
            DataTable dataTable = new DataTable(dataSetName);

            OleDbConnection dbConnection = null;
            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, dbLocation, DBType.MainData))
                {
                    OleDbDataAdapter dataAdapter = null;

                    // sql runs unchanged against dbLocation, and Fill builds the table's columns
                    // from the result set.
                    dataAdapter = new OleDbDataAdapter(sql, dbConnection);
                    dataAdapter.Fill(dataTable);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Unable to print report, An Error Occurred during Subreport Processing. " + ex.Message, "Print Report Error",
                                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
            }
            return dataTable;
        }
        #endregion

        #region PayDedNarrative

        // New database to hold narratives for pay and deduction items
        public void CreatePayDedNarratives()
        {
            OleDbConnection dbConnection = null;
            OleDbCommand command = null;
            string sql = null;
            try
            {
                // Open the connection to the company database
                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData))
                {
                    // Clear the target table before populating
                    sql = "DELETE * FROM PayDedNarratives IN '" + RepoDBLocation + "'";
                    DataAccess.Update(dbConnection, sql);

                    // Insert the values from the company database
                    command = new OleDbCommand("Insert Into PayDedNarratives IN '" + RepoDBLocation + "' Select AdjustmentNo as Id, Description as Narrative, Type FROM CompanyAdjustments", dbConnection);
                    // The delete and the insert each run without a transaction, so a failure in
                    // the insert leaves PayDedNarratives empty. The statement is carried by
                    // command, and the string arguments are left empty.
                    DataAccess.Insert(dbConnection, "", "", "", null, command);
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
                sql = null;
                command = null;
            }
        }
        #endregion

        #region CompanyTotals

        /// <summary>
        /// Creates an entry in the CompanyTotals table for each of the items values
        /// Retrieve the narratives and values for a particular period that relate to the items to be printed
        /// These will be printed out at teh end of the report
        /// </summary>
        /// <param name="options"></param>
        public void CreateCompanyTotals(ReportOptions options)
        {
            // Should the table be cleared
            if (options.ResetData)
            {
                // With ResetData false, rows from earlier runs stay in CompanyTotals and the
                // builders below add to them.
                this.REPOEditor.ClearREPOTable("CompanyTotals");
            }
            // Add all the different items for companytotals
            this.CreatePaymentsForCompany(options);
            this.CreateCompanyAdditionsForCompany(options);
            // CreateAdditionalPaymentsForCompany computes Gross Pay from the category "A" rows
            // present when it runs. It must therefore stay after the builders whose rows it should
            // include and before those it should not.
            this.CreateAdditionalPaymentsForCompany(options);
            this.CreateStatutoryPaymentsForCompany(options);
            this.CreateDeductionsForCompany(options);
            this.CreateCompanyDeductionsForCompany(options);
            this.CreatePensionDeductionsForCompany(options);
        }

        /// <summary>
        /// Creates the payments for company table
        /// </summary>
        /// <param name="options">Object holding the defined report options from the user</param>
        private void CreatePaymentsForCompany(ReportOptions options)
        {
            OleDbConnection compDBConnection = null;
            OleDbConnection compSpecConnection = null;
            OleDbTransaction dbTransaction = null;
            OleDbDataAdapter dbAdapter = null;
            OleDbDataReader dbReader = null;
            DataSet dataSet = null;
            int displayOrder = 0;
            try
            {
                // For each payment, this will bring in the narrative and the amount held in EmployeeHoursPaid
                string sql = "SELECT CompanyRateFactorNarratives.Narrative, SUM((EmployeeHoursPaid.HoursWorked * (EmployeeHoursPaid.RatePaid*EmployeeHoursPaid.FactorValue))+ 0.0001)  AS PaymentValue FROM ((EmployeePayments INNER JOIN EmployeeHoursPaid ON (EmployeePayments.EmployeeNo = EmployeeHoursPaid.EmployeeNo) AND (EmployeePayments.PayrunPeriodNo = EmployeeHoursPaid.PeriodNo)) INNER JOIN CompanyRates ON EmployeeHoursPaid.RateNo = CompanyRates.RateNo) INNER JOIN CompanyRateFactorNarratives ON CompanyRates.NarrativeNo = CompanyRateFactorNarratives.ID";
                // A payment row counts when its PayrunPeriodNo equals either WeekNo or MonthNo,
                // and both kinds are summed together.
                sql += " WHERE EmployeePayments.PayrunPeriodNo = " + options.WeekNo + " OR EmployeePayments.PayrunPeriodNo = " + options.MonthNo;
                // Grouping by Id as well as Narrative keeps two narrative records with the same
                // text as separate rows. Each summed row is HoursWorked * RatePaid * FactorValue
                // plus 0.0001, so the extra grows with the row count. For example, 3 rows of 10
                // hours at 8.50 with factor 1 give 255.0003.
                sql += " GROUP BY CompanyRateFactorNarratives.Id, CompanyRateFactorNarratives.Narrative ";

                if (DataAccess.OpenConnection(ref compDBConnection, CompanyDBLocation, DBType.MainData))
                {
                    if (DataAccess.OpenReader(compDBConnection, ref dbReader, sql, false))
                    {
                        // since this is the first time into CompanyTotals we can start at 1
                        displayOrder = 1;

                        // Loop through the values of the reader and add an entry to CompanyTotals
                        while (dbReader.Read())
                        {
                            // Each narrative becomes a category "A" row with its own displayOrder,
                            // counting up from 1 in reader order.
                            InsertRecordIntoCompanyTotals("A", DataAccess.ReadDBString(dbReader["Narrative"]), DataAccess.ReadDBDouble(dbReader["PaymentValue"]), displayOrder);
                            displayOrder++;
                        }
                        DataAccess.CloseReader(ref dbReader);
                    }
                }
            }
            catch (Exception ex)
            {
                if (dbTransaction != null)
                {
                    dbTransaction.Rollback();
                }
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseDataSet(ref dataSet);
                DataAccess.CloseAdapter(ref dbAdapter);
                DataAccess.CloseConnection(ref compSpecConnection);
                DataAccess.CloseConnection(ref compDBConnection);
                dbTransaction = null;
            }
        }

        /// <summary>
        /// Creates the additional payments for the CompanyTotals table
        /// </summary>
        /// <param name="options">Object holding the defined report options from the user</param>
        private void CreateAdditionalPaymentsForCompany(ReportOptions options)
        {
            OleDbConnection dbConnection = null;
            OleDbConnection compSpecConnection = null;
            OleDbTransaction dbTransaction = null;
            OleDbDataAdapter dbAdapter = null;
            OleDbDataReader dbReader = null;
            DataSet dataSet = null;
            string sql;
            int displayOrder = 0;
            double grossPay = 0;
            try
            {

                // Additional pay holds the amounts for a variety of values
                sql = "SELECT SUM(GrossTaxableTP) AS GrossTaxable, SUM (SalaryPaidTP) AS SalaryPaid, SUM(SSPPaidTP) AS SSPPaid, SUM(SMPPaidTP) AS SMPPaid, SUM(SAPPaidTP) AS SAPPaid, SUM(SPPPaidTP) As SPPPaid, SUM(SPBPPaidTP) As SPBPPaid, SUM(ASPPPaidTP) AS ASPPPaid, SUM(NetPayTP) AS NetPay, SUM(HolidayValueTP) AS HolidayPay, SUM(TotalHoursPayTP) AS TotalHoursPay FROM EmployeePayments WHERE EmployeePayments.PayrunPeriodNo = " + options.WeekNo + " OR EmployeePayments.PayrunPeriodNo = " + options.MonthNo;
                // The query has only SUM columns and no GROUP BY, so it returns a single row and
                // the loop body runs once, giving every entry displayOrder 1.
                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData))
                {
                    if (DataAccess.OpenReader(dbConnection, ref dbReader, sql, false))
                    {
                        displayOrder = 1;

                        while (dbReader.Read())
                        {

                            // Eight category "A" rows are written first, then net pay under "N".
                            // The labels are fixed strings, and ASPPPaid is stored under "ShPP".
                            InsertRecordIntoCompanyTotals("A", "Salary", DataAccess.ReadDBDouble(dbReader["SalaryPaid"]), displayOrder);
                            InsertRecordIntoCompanyTotals("A", "SSP", DataAccess.ReadDBDouble(dbReader["SSPPaid"]), displayOrder);
                            InsertRecordIntoCompanyTotals("A", "SMP", DataAccess.ReadDBDouble(dbReader["SMPPaid"]), displayOrder);
                            InsertRecordIntoCompanyTotals("A", "SPP", DataAccess.ReadDBDouble(dbReader["SPPPaid"]), displayOrder);
                            InsertRecordIntoCompanyTotals("A", "ShPP", DataAccess.ReadDBDouble(dbReader["ASPPPaid"]), displayOrder);
                            InsertRecordIntoCompanyTotals("A", "SAP", DataAccess.ReadDBDouble(dbReader["SAPPaid"]), displayOrder);
                            InsertRecordIntoCompanyTotals("A", "SPBP", DataAccess.ReadDBDouble(dbReader["SPBPPaid"]), displayOrder);
                            InsertRecordIntoCompanyTotals("A", "Holiday Pay", DataAccess.ReadDBDouble(dbReader["HolidayPay"]), displayOrder);
                            InsertRecordIntoCompanyTotals("N", "Pay less Deductions", DataAccess.ReadDBDouble(dbReader["NetPay"]), displayOrder);

                            // GetSumCompanyTotals("A") runs after the eight inserts above, so
                            // whatever it totals for category "A" can include them along with "A"
                            // rows written by earlier builders. The result is stored as Gross Pay
                            // under "O".
                            grossPay = GetSumCompanyTotals("A");
                            InsertRecordIntoCompanyTotals("O", "Gross Pay", grossPay, displayOrder);
                            displayOrder++;
                        }
                        DataAccess.CloseReader(ref dbReader);
                    }
                }
            }
            catch (Exception ex)
            {
                if (dbTransaction != null)
                {
                    dbTransaction.Rollback();
                }
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseDataSet(ref dataSet);
                DataAccess.CloseAdapter(ref dbAdapter);
                DataAccess.CloseConnection(ref compSpecConnection);
                DataAccess.CloseConnection(ref dbConnection);
                dbTransaction = null;
            }
        }
        #endregion

    }
}
