/*
 * Builds the reporting database's P60 NI-contribution, employee-payment and auto-enrolment pension
 * summary tables, and reads year-to-date company totals for the year-end return. Data is read from
 * the company database and written into the reporting database, either through an Access "IN
 * 'path'" clause on a company-side statement or through a second connection opened on
 * RepoDBLocation. Each public method opens its own connections, does all its writes inside one
 * transaction, and on failure rolls back, logs and rethrows. The private helpers take an already
 * open connection (and transaction, where given) from their caller, so they must be called between
 * open and close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Reflection;
using System.Text;

using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.ConvertedItems;

namespace ReportEngine.Common.Database
{
    public partial class DatabaseAdmin
    {
        /// <summary>
        /// Fills the ref totals with twelve-month sums of each statutory-payment column from
        /// CompanySSPSMP. If the query returns no rows, the ref arguments keep whatever values the
        /// caller passed in. If it returns several rows, the last row read wins.
        /// </summary>
        private static void P35YTDFigures(OleDbConnection dbConnection, ref double SMPReclaimed, ref double SPPReclaimed, ref double ASPPReclaimed, ref double SAPReclaimed, ref double SMPTotal, ref double SPPTotal, ref double ASPPTotal, ref double SAPTotal, ref double SSPReclaimed, ref double SPBPReclaimed, ref double SPBPTotal, ref double SNCPReclaimed, ref double SNCPTotal)
        {
            OleDbDataReader dataReader = null;
            string strSql = "";

            // Each expression adds the twelve monthly columns, so a NULL in any one month makes
            // that whole sum NULL in SQL, and the caller then gets whatever ReadDBDouble yields
            // for a database null.
            strSql =
                " SELECT " +
                "(CompanySSPSMP.SMPReclaimed1 + CompanySSPSMP.SMPReclaimed2 + CompanySSPSMP.SMPReclaimed3 + CompanySSPSMP.SMPReclaimed4 + CompanySSPSMP.SMPReclaimed5 + CompanySSPSMP.SMPReclaimed6 + CompanySSPSMP.SMPReclaimed7 + CompanySSPSMP.SMPReclaimed8 + CompanySSPSMP.SMPReclaimed9 + CompanySSPSMP.SMPReclaimed10 + CompanySSPSMP.SMPReclaimed11 + CompanySSPSMP.SMPReclaimed12) AS SMPReclaimed " +
                " ,(CompanySSPSMP.SPPReclaimed1 + CompanySSPSMP.SPPReclaimed2 + CompanySSPSMP.SPPReclaimed3 + CompanySSPSMP.SPPReclaimed4 + CompanySSPSMP.SPPReclaimed5 + CompanySSPSMP.SPPReclaimed6 + CompanySSPSMP.SPPReclaimed7 + CompanySSPSMP.SPPReclaimed8 + CompanySSPSMP.SPPReclaimed9 + CompanySSPSMP.SPPReclaimed10 + CompanySSPSMP.SPPReclaimed11 + CompanySSPSMP.SPPReclaimed12) AS SPPReclaimed " +
                " ,(CompanySSPSMP.SPBPReclaimed1 + CompanySSPSMP.SPBPReclaimed2 + CompanySSPSMP.SPBPReclaimed3 + CompanySSPSMP.SPBPReclaimed4 + CompanySSPSMP.SPBPReclaimed5 + CompanySSPSMP.SPBPReclaimed6 + CompanySSPSMP.SPBPReclaimed7 + CompanySSPSMP.SPBPReclaimed8 + CompanySSPSMP.SPBPReclaimed9 + CompanySSPSMP.SPBPReclaimed10 + CompanySSPSMP.SPBPReclaimed11 + CompanySSPSMP.SPBPReclaimed12) AS SPBPReclaimed " +
                " ,(CompanySSPSMP.ASPPReclaimed1 + CompanySSPSMP.ASPPReclaimed2 + CompanySSPSMP.ASPPReclaimed3 + CompanySSPSMP.ASPPReclaimed4 + CompanySSPSMP.ASPPReclaimed5 + CompanySSPSMP.ASPPReclaimed6 + CompanySSPSMP.ASPPReclaimed7 + CompanySSPSMP.ASPPReclaimed8 + CompanySSPSMP.ASPPReclaimed9 + CompanySSPSMP.ASPPReclaimed10 + CompanySSPSMP.ASPPReclaimed11 + CompanySSPSMP.ASPPReclaimed12) AS ASPPReclaimed " +
                " ,(CompanySSPSMP.SAPReclaimed1 + CompanySSPSMP.SAPReclaimed2 + CompanySSPSMP.SAPReclaimed3 + CompanySSPSMP.SAPReclaimed4 + CompanySSPSMP.SAPReclaimed5 + CompanySSPSMP.SAPReclaimed6 + CompanySSPSMP.SAPReclaimed7 + CompanySSPSMP.SAPReclaimed8 + CompanySSPSMP.SAPReclaimed9 + CompanySSPSMP.SAPReclaimed10 + CompanySSPSMP.SAPReclaimed11 + CompanySSPSMP.SAPReclaimed12) AS SAPReclaimed " +
                " ,(CompanySSPSMP.SMPTotal1 + CompanySSPSMP.SMPTotal2 + CompanySSPSMP.SMPTotal3 + CompanySSPSMP.SMPTotal4 + CompanySSPSMP.SMPTotal5 + CompanySSPSMP.SMPTotal6 + CompanySSPSMP.SMPTotal7 + CompanySSPSMP.SMPTotal8 + CompanySSPSMP.SMPTotal9 + CompanySSPSMP.SMPTotal10 + CompanySSPSMP.SMPTotal11 + CompanySSPSMP.SMPTotal12) AS SMPTotal " +
                " ,(CompanySSPSMP.SPPTotal1 + CompanySSPSMP.SPPTotal2 + CompanySSPSMP.SPPTotal3 + CompanySSPSMP.SPPTotal4 + CompanySSPSMP.SPPTotal5 + CompanySSPSMP.SPPTotal6 + CompanySSPSMP.SPPTotal7 + CompanySSPSMP.SPPTotal8 + CompanySSPSMP.SPPTotal9 + CompanySSPSMP.SPPTotal10 + CompanySSPSMP.SPPTotal11 + CompanySSPSMP.SPPTotal12) AS SPPTotal " +
                " ,(CompanySSPSMP.SPBPTotal1 + CompanySSPSMP.SPBPTotal2 + CompanySSPSMP.SPBPTotal3 + CompanySSPSMP.SPBPTotal4 + CompanySSPSMP.SPBPTotal5 + CompanySSPSMP.SPBPTotal6 + CompanySSPSMP.SPBPTotal7 + CompanySSPSMP.SPBPTotal8 + CompanySSPSMP.SPBPTotal9 + CompanySSPSMP.SPBPTotal10 + CompanySSPSMP.SPBPTotal11 + CompanySSPSMP.SPBPTotal12) AS SPBPTotal " +
                " ,(CompanySSPSMP.ASPPTotal1 + CompanySSPSMP.ASPPTotal2 + CompanySSPSMP.ASPPTotal3 + CompanySSPSMP.ASPPTotal4 + CompanySSPSMP.ASPPTotal5 + CompanySSPSMP.ASPPTotal6 + CompanySSPSMP.ASPPTotal7 + CompanySSPSMP.ASPPTotal8 + CompanySSPSMP.ASPPTotal9 + CompanySSPSMP.ASPPTotal10 + CompanySSPSMP.ASPPTotal11 + CompanySSPSMP.ASPPTotal12) AS ASPPTotal " +
                " ,(CompanySSPSMP.SAPTotal1 + CompanySSPSMP.SAPTotal2 + CompanySSPSMP.SAPTotal3 + CompanySSPSMP.SAPTotal4 + CompanySSPSMP.SAPTotal5 + CompanySSPSMP.SAPTotal6 + CompanySSPSMP.SAPTotal7 + CompanySSPSMP.SAPTotal8 + CompanySSPSMP.SAPTotal9 + CompanySSPSMP.SAPTotal10 + CompanySSPSMP.SAPTotal11 + CompanySSPSMP.SAPTotal12) AS SAPTotal " +
                " ,(CompanySSPSMP.SSPReclaimed1 + CompanySSPSMP.SSPReclaimed2 + CompanySSPSMP.SSPReclaimed3 + CompanySSPSMP.SSPReclaimed4 + CompanySSPSMP.SSPReclaimed5 + CompanySSPSMP.SSPReclaimed6 + CompanySSPSMP.SSPReclaimed7 + CompanySSPSMP.SSPReclaimed8 + CompanySSPSMP.SSPReclaimed9 + CompanySSPSMP.SSPReclaimed10 + CompanySSPSMP.SSPReclaimed11 + CompanySSPSMP.SSPReclaimed12) AS SSPReclaimed " +
                " ,(CompanySSPSMP.SNCPReclaimed1 + CompanySSPSMP.SNCPReclaimed2 + CompanySSPSMP.SNCPReclaimed3 + CompanySSPSMP.SNCPReclaimed4 + CompanySSPSMP.SNCPReclaimed5 + CompanySSPSMP.SNCPReclaimed6 + CompanySSPSMP.SNCPReclaimed7 + CompanySSPSMP.SNCPReclaimed8 + CompanySSPSMP.SNCPReclaimed9 + CompanySSPSMP.SNCPReclaimed10 + CompanySSPSMP.SNCPReclaimed11 + CompanySSPSMP.SNCPReclaimed12) AS SNCPReclaimed " +
                " ,(CompanySSPSMP.SNCPTotal1 + CompanySSPSMP.SNCPTotal2 + CompanySSPSMP.SNCPTotal3 + CompanySSPSMP.SNCPTotal4 + CompanySSPSMP.SNCPTotal5 + CompanySSPSMP.SNCPTotal6 + CompanySSPSMP.SNCPTotal7 + CompanySSPSMP.SNCPTotal8 + CompanySSPSMP.SNCPTotal9 + CompanySSPSMP.SNCPTotal10 + CompanySSPSMP.SNCPTotal11 + CompanySSPSMP.SNCPTotal12) AS SNCPTotal " +
                " FROM CompanySSPSMP ";

            DataAccess.OpenReader(dbConnection, ref dataReader, strSql);

            // The SQL aliases are read back by name, so renaming an alias in the query also means
            // changing the matching indexer string here.
            while (dataReader.Read())
            {
                SMPReclaimed = DataAccess.ReadDBDouble(dataReader["SMPReclaimed"]);
                SPPReclaimed = DataAccess.ReadDBDouble(dataReader["SPPReclaimed"]);
                ASPPReclaimed = DataAccess.ReadDBDouble(dataReader["ASPPReclaimed"]);
                SAPReclaimed = DataAccess.ReadDBDouble(dataReader["SAPReclaimed"]);
                SPBPReclaimed = DataAccess.ReadDBDouble(dataReader["SPBPReclaimed"]);
                SMPTotal = DataAccess.ReadDBDouble(dataReader["SMPTotal"]);
                SPPTotal = DataAccess.ReadDBDouble(dataReader["SPPTotal"]);
                ASPPTotal = DataAccess.ReadDBDouble(dataReader["ASPPTotal"]);
                SAPTotal = DataAccess.ReadDBDouble(dataReader["SAPTotal"]);
                SPBPTotal = DataAccess.ReadDBDouble(dataReader["SPBPTotal"]);
                SSPReclaimed = DataAccess.ReadDBDouble(dataReader["SSPReclaimed"]);
                SNCPReclaimed = DataAccess.ReadDBDouble(dataReader["SNCPReclaimed"]);
                SNCPTotal = DataAccess.ReadDBDouble(dataReader["SNCPTotal"]);
            }
            // The reader is closed only on the success path; an exception thrown while reading
            // leaves it to the caller's connection cleanup.
            dataReader.Close();
        }

        /// <summary>
        /// Reads the company's current tax year, the year's totals from CompanyReturns, and a
        /// small-employer flag. The flag is the first character of Company.PreferencesString, read
        /// as an integer.
        /// </summary>
        private static void P35FromCompanyReturns(OleDbConnection dbConnection, ref int smallEmployer, ref double paidToRevenue, ref int currentTaxYear, ref double employmentAllowance, ref double apprenticeshipLevyPaid)
        {
            OleDbDataReader dataReader = null;
            string strSql = "";

            // The LEFT JOIN keeps the Company row even when no CompanyReturns row matches its
            // current tax year, and the sums then come back NULL. Grouping by PreferencesString
            // lets the non-aggregated Left(...) column appear in the SELECT.
            strSql =
                " SELECT Company.CurrentTaxYear As CurrentTaxYear" +
                ", Sum(CompanyReturns.Revenue) AS PaidToRevenue" +
                ", Sum(CompanyReturns.EmploymentAllowance) As EmploymentAllowance" +
                ",  Left(Company.PreferencesString,1) as SmallEmployer" +
                ", Sum(CompanyReturns.ApprenticeshipLevyPaid) As ApprenticeshipLevyPaid " +
                " FROM Company LEFT JOIN CompanyReturns ON Company.CurrentTaxYear = CompanyReturns.TaxYear " +
                " GROUP BY Company.PreferencesString, Company.CurrentTaxYear";

            DataAccess.OpenReader(dbConnection, ref dataReader, strSql);

            // With one Company row this loop runs once; with several, the values from the last
            // group read overwrite the earlier ones.
            while (dataReader.Read())
            {
                currentTaxYear = DataAccess.ReadDBInteger(dataReader["CurrentTaxYear"]);
                paidToRevenue = DataAccess.ReadDBDouble(dataReader["PaidToRevenue"]);
                employmentAllowance = DataAccess.ReadDBDouble(dataReader["EmploymentAllowance"]);
                smallEmployer = DataAccess.ReadDBInteger(dataReader["SmallEmployer"]);
                apprenticeshipLevyPaid = DataAccess.ReadDBDouble(dataReader["ApprenticeshipLevyPaid"]);
            }

            dataReader.Close();
        }

        /// <summary>
        /// Rebuilds the reporting P14NICont table from the in-memory P60 details, with one inserted
        /// row per employee, all inside one company-database transaction. If the connection cannot
        /// be opened, the method returns without clearing or writing anything.
        /// </summary>
        public void BuildREPOP14NIContFromObject(ReportOptions options, P60Details p60Details)
        {
            OleDbConnection dbConnection = null;
            OleDbTransaction dbTransaction = null;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData))
                {
                    // The transaction is begun before the inserts so that all employees are
                    // committed together or, on any failure, rolled back together.
                    dbTransaction = dbConnection.BeginTransaction();

                    REPOEditor.ClearREPOTable("P14NICont");

                    foreach (EmployeeYTDNIDetails employeeDetails in p60Details.P60DetailsList)
                    {
                        int employeeNo = employeeDetails.employee;
                        // The bool overload, not the string one, is called here, so the value is
                        // true only for the W, 2 and 4 pay-frequency codes. It becomes the row's
                        // WeeklyPaid column.
                        bool capturePayFrequency = P60CurrentPayFrequency(dbConnection, dbTransaction, employeeNo, options.TaxYear);
                        PopulateP14NICont(options, dbConnection, dbTransaction, employeeDetails, employeeNo, capturePayFrequency);
                    }

                    dbTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                // dbTransaction stays null if the failure happened before BeginTransaction, for
                // example while opening the connection, so there is nothing to roll back in that
                // case.
                if (dbTransaction != null)
                    dbTransaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                dbTransaction = null;
                DataAccess.CloseConnection(ref dbConnection);
            }
        }

        /// <summary>
        /// Builds and runs one INSERT into the reporting database's P14NICont table. The columns
        /// are the employee number, four NI-letter slots of eight values each, then the
        /// P60Required, WeeklyPaid and Week53Ind columns.
        /// </summary>
        private void PopulateP14NICont(ReportOptions options, OleDbConnection dbConnection, OleDbTransaction dbTransaction, EmployeeYTDNIDetails employeeDetails, int employeeNo, bool weeklyPaid)
        {
            // Ordering by dictionary key fixes which NI letter lands in slot 1, 2, 3 or 4. Without
            // it, the slot order would follow dictionary enumeration order.
            List<YTDNILetterDetails> employeeNIDetailsInOrder = employeeDetails.EmployeeNIDetails.OrderBy(niDetail => niDetail.Key).Select(niDetail => niDetail.Value).ToList();

            StringBuilder sqlString = new StringBuilder();

            // The IN 'path' clause makes Access write into the reporting database file while the
            // statement runs on the company connection and transaction. Single quotes in the path
            // are doubled so the string literal stays intact.
            sqlString.Append("INSERT INTO P14NICont (EmployeeNo, NILet1, Earnings1a1, Earnings1b1, Earnings1c1, Earnings1d1, EesContsPayable1, EesAndErsContsPayable1, Scon1, NILet2, Earnings1a2, Earnings1b2, Earnings1c2, Earnings1d2, EesContsPayable2, EesAndErsContsPayable2, Scon2, NILet3, Earnings1a3, Earnings1b3, Earnings1c3, Earnings1d3, EesContsPayable3, EesAndErsContsPayable3, Scon3, NILet4, Earnings1a4, Earnings1b4, Earnings1c4, Earnings1d4, EesContsPayable4, EesAndErsContsPayable4, Scon4, P60Required, WeeklyPaid, Week53Ind ) IN '" + (RepoDBLocation ?? "").Replace("'", "''") + "' VALUES ( " + employeeNo);

            foreach (YTDNILetterDetails niDetail in employeeNIDetailsInOrder)
            {
                // Each letter appends exactly eight values, in the same order as one slot's column
                // names. EesAndErsContsPayable is the employee and employer NI added together; for
                // example, 100 + 120 gives 220. The column list has only four slots, so the
                // statement's value count matches it only when there are four or fewer letters.
                string niLetter = ", '" + (niDetail.NILetter ?? "").Replace("'", "''") + "', " + niDetail.NIEarnings1A + ", " + niDetail.NIEarnings1B + ", " + niDetail.NIEarnings1C + ", " + niDetail.NIEarnings1D + ", " + niDetail.EmployeeNI + ", " + (niDetail.EmployeeNI + niDetail.EmployersNI) + ", '" + (niDetail.Scon ?? "").Replace("'", "''") + "'";
                sqlString.Append(niLetter);
            }

            // Unused slots are padded with eight NULLs each; for example, two letters leave slots
            // 3 and 4, which adds 16 NULLs, so the value count still matches the column list.
            for (int slot = employeeNIDetailsInOrder.Count; slot < 4; slot++)
            {
                sqlString.Append(", NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL");
            }

            // A bool concatenates as True or False, which Access SQL accepts as boolean literals.
            sqlString.Append(", " + P60Required(dbConnection, dbTransaction, employeeNo, options.TaxYear));
            sqlString.Append(", " + weeklyPaid);
            // Week53Ind returns a one-character code and is written as a quoted text value.
            sqlString.Append(", '" + Week53Ind(dbConnection, dbTransaction, employeeNo) + "' ");

            sqlString.Append(") ");

            DataAccess.Insert(dbConnection, sqlString.ToString(), trans: dbTransaction);
        }

        /// <summary>
        /// Decides whether the employee still needs a P60 for the tax year. It returns false only
        /// when ActiveStatus is above 1 and the finish date falls on or before 4 April following
        /// the tax year.
        /// </summary>
        private bool P60Required(OleDbConnection dbConnection, OleDbTransaction dbTransaction, int employeeNo, int taxYear)
        {
            int activeStatus = DataAccess.SelectId(dbConnection, "SELECT ActiveStatus From Employees WHERE EmployeeNo = " + employeeNo, trans: dbTransaction);
            // A missing finish date reads as DateTime.MaxValue, which never passes the date test,
            // so employees with no finish date are always reported as needing a P60.
            DateTime finishDate = DataAccess.SelectDate(dbConnection, "SELECT FinishDate From Employees WHERE EmployeeNo = " + employeeNo, DateTime.MaxValue, trans: dbTransaction);

            // For example, taxYear 2023 gives a cut-off of 4 April 2024, so an employee with
            // ActiveStatus 2 who finished on 31 March 2024 gets false.
            DateTime dataExtractDate = new DateTime(taxYear + 1, 4, 4);
            if (activeStatus > 1 && finishDate <= dataExtractDate)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a single space unless the employee's Week53Run flag is set. When it is set, the
        /// code maps the current pay-frequency code to an indicator digit; any code not listed in
        /// the switch also leaves the single space.
        /// </summary>
        private string Week53Ind(OleDbConnection dbConnection, OleDbTransaction dbTransaction, int employeeNo)
        {
            string week53Ind = " ";
            // The default false means an employee with no Employees row, or a null flag, is
            // treated as having no week-53 run.
            bool week53Run = DataAccess.SelectBool(dbConnection, "SELECT Week53Run FROM Employees WHERE EmployeeNo = " + employeeNo, false, trans: dbTransaction);
            if (week53Run)
            {
                string payPeriod = P60CurrentPayFrequency(dbConnection, dbTransaction, employeeNo);
                switch (payPeriod)
                {
                    case "W":
                    case "H":
                        // W and H share one indicator, while the bool pay-frequency overload
                        // counts only W, 2 and 4 as weekly paid, so H affects this value but not
                        // WeeklyPaid.
                        week53Ind = "3";    
                        break;
                    case "2":
                        week53Ind = "4";
                        break;
                    case "4":
                        week53Ind = "6";
                        break;
                    default:
                        break;
                }
            }
            return week53Ind;
        }

        /// <summary>
        /// Returns the raw CurrentPayFrequency code, or an empty string when the lookup yields
        /// nothing.
        /// </summary>
        private string P60CurrentPayFrequency(OleDbConnection dbConnection, OleDbTransaction dbTransaction, int employeeNo)
        {
            return DataAccess.SelectString(dbConnection, "SELECT CurrentPayFrequency FROM Employees WHERE EmployeeNo = " + employeeNo, "", trans: dbTransaction);
        }

        /// <summary>
        /// The taxYear argument does not enter the result; the answer depends only on the current
        /// code.
        /// </summary>
        private bool P60CurrentPayFrequency(OleDbConnection dbConnection, OleDbTransaction dbTransaction, int employeeNo, int taxYear)
        {
            string payFrequency = P60CurrentPayFrequency(dbConnection, dbTransaction, employeeNo);

            // The comparison is case-sensitive, so a lowercase "w" would give false.
            return payFrequency == "W" || payFrequency == "2" || payFrequency == "4";
        }

        /// <summary>
        /// Deletes reporting EmployeePayments rows for each included employee whose WPR exclusion
        /// runs past the report's end date. The exclusion dates are read on the company database,
        /// and the delete runs in its own transaction on the reporting database.
        /// </summary>
        public void DeleteExcludedEmployeesFromEmployeePayments(ReportOptions options)
        {
            OleDbConnection companyDBconnection = null;
            OleDbConnection repoDBconnection = null;
            OleDbTransaction repoDBTransaction = null;
            string includedEmployees = "";

            try
            {
                if (DataAccess.OpenConnection(ref companyDBconnection, CompanyDBLocation, DBType.MainData))
                {
                    foreach (int employeeNo in options.IncludedEmployees)
                    {
                        string strSql = "SELECT ExcludeUntil FROM EmployeeWPRExclusion WHERE EmployeeNo = " + employeeNo;
                        // This call passes no default value, so the date used when an employee has
                        // no EmployeeWPRExclusion row is whatever SelectDate's default is.
                        DateTime excludeUntil = DataAccess.SelectDate(companyDBconnection, strSql);

                        // A strict comparison: an exclusion ending exactly on ToDate does not
                        // delete that employee's payments.
                        if (excludeUntil > options.ToDate)
                        {
                            includedEmployees += (employeeNo + ",");
                        }
                    }
                    // Employees are collected as "3,7," and trimmed to "3,7" for the IN list. If
                    // the company connection did not open, the list stays empty and the delete
                    // step is skipped.
                    includedEmployees = includedEmployees.TrimEnd(new char[] { ',' });
                }

                // An empty list would produce "IN ()", which is not valid SQL, so the delete only
                // runs when at least one employee qualifies.
                if (!string.IsNullOrWhiteSpace(includedEmployees))
                {
                    if (DataAccess.OpenConnection(ref repoDBconnection, RepoDBLocation, DBType.MainData))
                    {
                        repoDBTransaction = repoDBconnection.BeginTransaction();

                        string whereClause = "WHERE EmployeePayments.EmployeeNo IN (" + includedEmployees + ") ";

                        // The statement runs on the reporting connection but still names the
                        // reporting file through IN 'path'.
                        string sqlCommand = "DELETE FROM EmployeePayments IN '" + (RepoDBLocation ?? "").Replace("'", "''") + "' " + whereClause;
                        DataAccess.Update(repoDBconnection, sqlCommand, repoDBTransaction);

                        repoDBTransaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                if (repoDBTransaction != null)
                    repoDBTransaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref companyDBconnection);
                DataAccess.CloseConnection(ref repoDBconnection);
                repoDBTransaction = null;
            }
        }

        /// <summary>
        /// Copies earlier payment rows into the reporting EmployeePayments table for employees who
        /// were auto-enrolled before the report period and whose exclusion ends inside it. These
        /// are the back payments from the start of the enrolment pay period up to the day before
        /// the report starts.
        /// </summary>
        public void IncludeBackpaymentsInEmployeePayments(ReportOptions options)
        {
            OleDbConnection companyDBconnection = null;
            OleDbConnection repoDBconnection = null;
            OleDbTransaction companyDBTransaction = null; //use company connection and transaction for all datetime queries to avoid bug in Access OLEDB provider

            try
            {
                // Both connections must open before any work is done. All reads and inserts go
                // through the company connection and its transaction, and the reporting file is
                // reached through the IN clause.
                if (DataAccess.OpenConnection(ref companyDBconnection, CompanyDBLocation, DBType.MainData) && DataAccess.OpenConnection(ref repoDBconnection, RepoDBLocation, DBType.MainData))
                {
                    companyDBTransaction = companyDBconnection.BeginTransaction();

                    foreach (int employeeNo in options.IncludedEmployees)
                    {
                        string strSql = "SELECT ExcludeUntil FROM EmployeeWPRExclusion WHERE EmployeeNo = " + employeeNo;
                        DateTime excludeUntil = DataAccess.SelectDate(companyDBconnection, strSql, DateTime.MinValue, companyDBTransaction);

                        strSql = "SELECT AutoEnrolmentDate FROM EmployeeAEDetails WHERE EmployeeNo = " + employeeNo;
                        DateTime autoEnrolmentDate = DataAccess.SelectDate(companyDBconnection, strSql, DateTime.MinValue, companyDBTransaction);

                        strSql = "SELECT IPBPayFrequency FROM Employees WHERE EmployeeNo = " + employeeNo;
                        string payFrequency = DataAccess.SelectString(companyDBconnection, strSql, "", companyDBTransaction);

                        // Example: with a period of 1 May to 31 May, an enrolment date of 10 March
                        // and an exclusion ending on 15 May, the employee qualifies. An exclusion
                        // ending on 30 April or 1 June does not qualify.
                        if ((autoEnrolmentDate < options.FromDate) && (excludeUntil >= options.FromDate && excludeUntil <= options.ToDate))
                        {
                            // Finds the payroll-calendar period whose StartDate to EndDate range
                            // contains the enrolment date, for the employee's IPB pay frequency in
                            // upper case. Its periodStart is where the copied range begins.
                            strSql = "SELECT periodStart FROM PayrollCalendar WHERE (#" + autoEnrolmentDate.ToString("MM/dd/yyyy") + "# BETWEEN StartDate AND EndDate) AND PayFrequency = '" + payFrequency.ToUpper().Replace("'", "''") + "'";
                            DateTime payrollDateFrom = DataAccess.SelectDate(companyDBconnection, strSql, DateTime.MinValue, companyDBTransaction);

                            // The range ends the day before the report period, so rows already
                            // inside the period are not copied again. For a FromDate of 1 May, the
                            // range ends on 30 April.
                            DateTime payrollDateTo = options.FromDate.AddDays(-1);

                            string whereClause = "EmployeePayments.PayrollDate >= #" + payrollDateFrom.ToString("MM/dd/yyyy")
                                + "# AND EmployeePayments.PayrollDate <= #" + payrollDateTo.ToString("MM/dd/yyyy")
                                + "# AND EmployeePayments.EmployeeNo = " + employeeNo;

                            // Only EmployeePayments columns are selected, so the extra joins do
                            // not change the inserted column set. The INNER JOIN keeps only
                            // payment rows whose employee exists, and taxperiods > 0 drops rows
                            // with no tax periods.
                            strSql = "INSERT INTO EmployeePayments IN '" + (RepoDBLocation ?? "").Replace("'", "''") + "' "
                                + " SELECT EmployeePayments.* "
                                + "FROM ((EmployeePayments "
                                + "INNER JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) "
                                + "left JOIN EmployeeExtraData ON Employees.EmployeeNo = EmployeeExtraData.EmployeeNo) "
                                + "left JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID "
                                + " WHERE (EmployeePayments.taxperiods > 0) "
                                + " AND " + whereClause;

                            DataAccess.Update(companyDBconnection, strSql, companyDBTransaction);
                        }
                    }

                    companyDBTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                if (companyDBTransaction != null)
                    companyDBTransaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref companyDBconnection);
                DataAccess.CloseConnection(ref repoDBconnection);
                companyDBTransaction = null;
            }
        }

        /// <summary>
        /// Rebuilds the reporting AEPensionSummary table. It copies each employee whose enrolment,
        /// postponement, opt-in, join or opt-out date falls in the report period, and adds the pay
        /// period in which enrolment or postponement was last assessed.
        /// </summary>
        public void CreateREPOAEPensionSummary(ReportOptions options)
        {
            OleDbConnection repoDBconnection = null;
            OleDbDataAdapter dataAdapter = null;
            OleDbTransaction repoDBTransaction = null;
            DataSet ds = null;
            string strSql = null;
            OleDbConnection companyDBconnection = null;
            OleDbDataReader dataReader = null;

            try
            {
                // The table is cleared first, so the fill below loads an empty table that serves
                // only as the schema and adapter for the rows added later.
                REPOEditor.ClearREPOTable("AEPensionSummary");

                if (DataAccess.OpenConnection(ref repoDBconnection, RepoDBLocation, DBType.MainData))
                {
                    strSql = "SELECT EmployeeNo, AutoEnrolmentDate, DeferralDate, JoinDate, OptInDate, OptOutDate, PensionFund, PeriodAEDateAssigned, PeriodDefDateAssigned FROM AEPensionSummary ";
                    repoDBTransaction = repoDBconnection.BeginTransaction();
                    // The adapter keeps the SELECT used here, and the command builder later
                    // derives its INSERT from that SELECT, so the column list must cover every
                    // column set on the new rows.
                    DataAccess.FillDataSet(repoDBconnection, ref dataAdapter, ref ds, strSql, "AEPensionSummary", repoDBTransaction);

                    if (DataAccess.OpenConnection(ref companyDBconnection, CompanyDBLocation, DBType.MainData))
                    {
                        DateTime taxYearStart = new DateTime(options.TaxYear, 4, 6);
                        DateTime taxYearEnd = new DateTime(options.TaxYear + 1, 4, 5);
                        DataRow newRow;

                        // Dates go into Access # literals in month/day/year order, and the same
                        // period range is reused in each of the five BETWEEN tests.
                        string dbPeriod = " #" + options.FromDate.ToString("MM/dd/yyyy") + "# AND #" + options.ToDate.ToString("MM/dd/yyyy") + "# ";
                        strSql = "SELECT EmployeeAEDetails.EmployeeNo, EmployeeAEDetails.AutoEnrolmentDate, EmployeeAEDetails.PostponementDate, EmployeeAEDetails.JoinDate, EmployeeAEDetails.OptInDate, EmployeeAEDetails.OptOutDate, EmployeeAEDetails.PensionFund, Employees.FinishDate "
                                + "FROM EmployeeAEDetails "
                                + "INNER JOIN Employees On EmployeeAEDetails.EmployeeNo = Employees.EmployeeNo "
                                + "WHERE ((EmployeeAEDetails.AutoEnrolmentDate BETWEEN " + dbPeriod
                                + ") OR (EmployeeAEDetails.PostponementDate BETWEEN " + dbPeriod
                                + ") OR (EmployeeAEDetails.OptInDate BETWEEN " + dbPeriod
                                + ") OR (EmployeeAEDetails.JoinDate BETWEEN " + dbPeriod
                                + ") OR (EmployeeAEDetails.OptOutDate BETWEEN " + dbPeriod + "))";

                        if (options.IncludeLeavers)
                        {
                            // With leavers included, the finish date is limited to the tax year;
                            // for example, TaxYear 2023 spans 6 April 2023 to 5 April 2024.
                            strSql += " AND (Employees.FinishDate IS NULL OR Employees.FinishDate BETWEEN #" + taxYearStart.ToString("MM/dd/yyyy") + "# AND #" + taxYearEnd.ToString("MM/dd/yyyy") + "# ) ";
                        }
                        else
                        {
                            strSql += " AND Employees.FinishDate IS NULL ";
                        }
                        
                        if (DataAccess.OpenReader(companyDBconnection, ref dataReader, strSql))
                        {
                            while (dataReader.Read())
                            {
                                newRow = ds.Tables["AEPensionSummary"].NewRow();
                                int employeeNo = DataAccess.ReadDBInteger(dataReader["EmployeeNo"]);
                                newRow["EmployeeNo"] = employeeNo;
                                newRow["AutoEnrolmentDate"] = DataAccess.ReadDBDate(dataReader["AutoEnrolmentDate"]);
                                // The company's PostponementDate is stored in the summary's
                                // DeferralDate column.
                                newRow["DeferralDate"] = DataAccess.ReadDBDate(dataReader["PostponementDate"]);
                                newRow["JoinDate"] = DataAccess.ReadDBDate(dataReader["JoinDate"]);
                                newRow["OptInDate"] = DataAccess.ReadDBDate(dataReader["OptInDate"]);
                                newRow["OptOutDate"] = DataAccess.ReadDBDate(dataReader["OptOutDate"]);
                                newRow["PensionFund"] = DataAccess.ReadDBInteger(dataReader["PensionFund"]);

                                // DateTime.MinValue is treated as "no date", so an assessment
                                // period is looked up only for a date that is set. Otherwise the
                                // period column is left unassigned on the new row.
                                if (DataAccess.ReadDBDate(dataReader["AutoEnrolmentDate"]) != DateTime.MinValue)
                                {
                                    newRow["PeriodAEDateAssigned"] = GetEmployeeAEAssessmentPeriod(companyDBconnection, employeeNo, AssessAction.Status_Enrolled);
                                }

                                if (DataAccess.ReadDBDate(dataReader["PostponementDate"]) != DateTime.MinValue)
                                {
                                    newRow["PeriodDefDateAssigned"] = GetEmployeeAEAssessmentPeriod(companyDBconnection, employeeNo, AssessAction.Status_Postponed);
                                }

                                ds.Tables["AEPensionSummary"].Rows.Add(newRow);
                            }
                        }

                        // The builder is kept only for its side effect: attaching it to the
                        // adapter lets Update generate the INSERT commands for the added rows.
                        OleDbCommandBuilder cb = new OleDbCommandBuilder(dataAdapter);
                        dataAdapter.AcceptChangesDuringUpdate = true;
                        // Update inserts every row added above inside the reporting transaction.
                        // AcceptChangesDuringUpdate marks each row unchanged once it is written.
                        dataAdapter.Update(ds, "AEPensionSummary");

                        repoDBTransaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                if (repoDBTransaction != null)
                    repoDBTransaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                // The reader is closed before the company connection it runs on is closed.
                DataAccess.CloseReader(ref dataReader);
                DataAccess.CloseConnection(ref companyDBconnection);
                DataAccess.CloseConnection(ref repoDBconnection);
                repoDBTransaction = null;
                ds = null;
                strSql = null;
            }
        }

        /// <summary>
        /// Returns a period label built from the latest EmployeeAEAssessment PeriodNo for the given
        /// action, or a single space when the lookup returns 0.
        /// </summary>
        private string GetEmployeeAEAssessmentPeriod(OleDbConnection dbConnection, int employeeNo, AssessAction action)
        {
            // TOP 1 with ORDER BY PeriodNo descending picks the highest period number recorded for
            // this employee and action.
            string strSql = "SELECT TOP 1 EmployeeAEAssessment.PeriodNo FROM EmployeeAEAssessment WHERE employeeNo = " + employeeNo + " AND Action = " + (int)action + " ORDER BY PeriodNo Desc ";
            int lastPeriodNo = DataAccess.SelectNumber(dbConnection, strSql);

            // The label is DetermineCurrentPayFrequency's result followed by the last two digits
            // of the period number, with no zero padding; for example, 412 ends in "12" and 405
            // ends in "5".
            return lastPeriodNo == 0 ? " " : DetermineCurrentPayFrequency(lastPeriodNo) + (lastPeriodNo % 100).ToString();
        }
    }
}
