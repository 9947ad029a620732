/*
 * Builds the P45 leaver table and the P35 year-end table in the repository database from the
 * company database. InsertLeavers and InsertAutomaticActionLeavers copy each selected employee's
 * details, the latest EmployeePayments year-to-date figures and the company name and address into
 * p45. UpdateREPOP45Table then fills missing finish dates, cuts PRSI class lists down and zeroes
 * figures by PaidUpTo, and UpdateCompanyP45Table issues a DELETE on P45 when the caller's filter
 * holds an ActiveStatus = 1 test. UpdateLeavers writes back to the company database, marking
 * employees from Category 2 diary entries as leavers and flagging P45Printed for everyone in the
 * repository p45. PopulateP35Database clears P35, collects totals from both databases through the
 * P35 helpers and inserts them as one row.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;

namespace ReportEngine.Common.Database
{
    public partial class DatabaseAdmin
    {
        /// <summary>
        /// Inserts the leavers into the P45 table in the Repo database.
        /// </summary>
        private void InsertLeavers(string WhereClause, OleDbConnection dbConnection, OleDbTransaction dbTransaction)
        {
            OleDbCommand cmd = null;

            // The LEFT OUTER JOIN keeps employees with no matching department, who get a null
            // DepartmentName. The INNER JOIN to Employees2 drops any employee without an
            // Employees2 row.
            var join = "FROM ((Employees LEFT OUTER JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID) " +
                       "INNER JOIN Employees2 ON Employees.EmployeeNo = Employees2.EmployeeNo) ";

            var query = "INSERT INTO p45 IN '" + RepoDBLocation + "' " +
                "SELECT DISTINCT Employees.EmployeeNo, Employees.NINo, mid(Employees.Surname, 1, 20) As Surname, " +
                "mid(Employees.Forename1, 1, 15) As Forename1, " +
                "mid(Employees.Forename2, 1, 15) As Forename2, Employees.Title, Employees.FinishDate, " +
                "Employees.CurrentTaxCode, Employees.Week1, Employees.StudentLoanEngaged, " +
                "mid(Employees.Address1, 1, 35) AS Address1, mid(Employees.Address2, 1, 35) As Address2, " +
                "mid(Employees.Address3, 1, 35) As Address3, mid(Employees.Address4, 1, 35) As Address4, " +
                "mid(Employees.Address5, 1, 25) As Address5, Employees.EmployeeCode, " +
                "Employees.InitialGrossTaxableYTD, Employees.PaidUpTo, Employees.NewEmployee, " +
                "Employees.InitialTaxPaidYTD, Employees.PreviousEmploymentGross AS NonPaymentsPrevEmpGross, " +
                "Employees.PreviousEmploymentTaxPaid AS NonPaymentsPrevEmpTaxPaid, " +
                "Employees.AccessLevel, Employees.CurrentPayFrequency, CompanyDepartments.DepartmentName, " +
                "Employees2.PGLEngaged AS PGLEngaged, Employees2.PGLStartDate AS PGLStartDate, Employees2.PGLEndDate AS PGLEndDate, " +
                "(SELECT TOP 1 EmployeePayments.GrossTaxableYTD FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo ORDER BY Counter DESC) AS PaymentsGrossTaxableYTD, " +
                "(SELECT TOP 1 EmployeePayments.TaxPaidYTD FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo ORDER BY Counter DESC) AS PaymentsTaxPaidYTD, " +
                "(SELECT TOP 1 EmployeePayments.PreviousEmploymentGrossTaxable FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo ORDER BY Counter DESC) AS PaymentsPreviousGross, " +
                "(SELECT TOP 1 EmployeePayments.PreviousEmploymentTaxPaid FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo ORDER BY Counter DESC) AS PaymentsPreviousTax, " +
                "(SELECT TOP 1 EmployeePayments.EmployeeNIYTD FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo ORDER BY Counter DESC) AS EmployeeNIYTD, " +
                "(SELECT TOP 1 EmployeePayments.EmployerNIYTD FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo ORDER BY Counter DESC) AS EmployerNIYTD, " +
                "(SELECT TOP 1 EmployeePayments.NIRebateEEYTD FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo ORDER BY Counter DESC) AS NIRebateEEYTD, " +
                "(SELECT TOP 1 EmployeePayments.NIRebateYTD FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo ORDER BY Counter DESC) AS NIRebateYTD, " +
                "(SELECT TOP 1 Company.TaxDistrictNo FROM Company) AS CompanyTaxDistrictNo, " +
                "(SELECT TOP 1 Company.TaxEmployerRef FROM Company) AS CompanyTaxEmployerRef, " +
                "(SELECT TOP 1 Company.Name FROM Company) AS CompanyName, " +
                "(SELECT TOP 1 Company.Address1 FROM Company) AS CompanyAddress1, " +
                "(SELECT TOP 1 Company.Address2 FROM Company) AS CompanyAddress2, " +
                "(SELECT TOP 1 Company.Address3 FROM Company) AS CompanyAddress3, " +
                "(SELECT TOP 1 Company.Address4 FROM Company) AS CompanyAddress4, " +
                "(SELECT TOP 1 Company.Address5 FROM Company) AS CompanyAddress5, " +
                "IrishPRSIClasses " + join;

            // With a non-blank WhereClause, employees already in the repository p45 are excluded,
            // so repeating a call with the same filter adds no second copy of them. A blank clause
            // adds no WHERE at all, and every employee produced by the joins is inserted,
            // including ones already present.
            if (!string.IsNullOrWhiteSpace(WhereClause))
            {
                query += " WHERE  Employees.EmployeeNo NOT IN (SELECT EmployeeNo FROM p45 IN '" + RepoDBLocation + "') AND " + WhereClause;
            }

            try
            {
                // An open connection is used with the caller's transaction. Otherwise a connection
                // to RepoDBLocation is opened just for this insert and closed afterwards; if
                // OpenConnection returns false, the insert is skipped without an error.
                if (DataAccess.ConnectionIsOpen(dbConnection))
                {
                    cmd = new OleDbCommand(query, dbConnection);
                    DataAccess.Insert(dbConnection, "", "", "", dbTransaction, cmd);
                }
                else
                {
                    if (DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, DBType.MainData))
                    {
                        cmd = new OleDbCommand(query, dbConnection);
                        DataAccess.Insert(dbConnection, "", "", "", dbTransaction, cmd);
                        DataAccess.CloseConnection(ref dbConnection);
                    }
                }
            }
            catch (Exception ex)
            {
                // The caller's transaction is rolled back before the exception is logged and
                // rethrown, so work done earlier in that transaction is undone as well.
                dbTransaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                join = null;
                query = null;
                cmd = null;
            }
        }

       /// <summary>
       /// Inserts the automatic action leavers.
       /// </summary>
       /// <param name="WhereClause">The where clause.</param>
       /// <param name="dbConnection">The database connection.</param>
       /// <param name="dbTransaction">The database transaction.</param>
        private void InsertAutomaticActionLeavers(string WhereClause, OleDbConnection dbConnection, OleDbTransaction dbTransaction)
        {
            OleDbCommand cmd = null;

            // The INNER JOIN to CompanyDiary limits the selection to employees with at least one
            // diary entry, with no condition on that entry here, so any restriction on diary rows
            // has to come through WhereClause. An employee with three diary entries joins three
            // times, but no diary column is selected, so the rows are identical and DISTINCT
            // reduces them to one.
            var join = "FROM (((Employees INNER JOIN CompanyDiary ON CompanyDiary.EmployeeNo = Employees.EmployeeNo ) " +
                       "LEFT OUTER JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID) " +
                       "INNER JOIN Employees2 ON employees.EmployeeNo = Employees2.EmployeeNo) ";

            // Apart from the join, the select list and the column widths match InsertLeavers, so a
            // change to the p45 columns has to be made in both queries.
            var query = "INSERT INTO p45 IN '" + RepoDBLocation + "' SELECT DISTINCT Employees.EmployeeNo, Employees.NINo, mid(Employees.Surname, 1, 20) As Surname, " +
                        "mid(Employees.Forename1, 1, 15) As Forename1, " +
                        "mid(Employees.Forename2, 1, 15) As Forename2, Employees.Title, Employees.FinishDate, " +
                        "Employees.CurrentTaxCode, Employees.Week1, Employees.StudentLoanEngaged, " +
                        "mid(Employees.Address1, 1, 35) AS Address1, mid(Employees.Address2, 1, 35) As Address2, " +
                        "mid(Employees.Address3, 1, 35) As Address3, mid(Employees.Address4, 1, 35) As Address4, " +
                        "mid(Employees.Address5, 1, 25) As Address5, Employees.EmployeeCode, " +
                        "Employees.InitialGrossTaxableYTD, Employees.PaidUpTo, Employees.NewEmployee, " +
                        "Employees.InitialTaxPaidYTD, Employees.PreviousEmploymentGross AS NonPaymentsPrevEmpGross, " +
                        "Employees.PreviousEmploymentTaxPaid AS NonPaymentsPrevEmpTaxPaid, " +
                        "Employees.AccessLevel, Employees.CurrentPayFrequency, CompanyDepartments.DepartmentName, " +
                        "Employees2.PGLEngaged AS PGLEngaged, Employees2.PGLStartDate AS PGLStartDate, Employees2.PGLEndDate AS PGLEndDate, " +
                        "(SELECT TOP 1 EmployeePayments.GrossTaxableYTD FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo ORDER BY Counter DESC) AS PaymentsGrossTaxableYTD, " +
                        "(SELECT TOP 1 EmployeePayments.TaxPaidYTD FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo ORDER BY Counter DESC) AS PaymentsTaxPaidYTD, " +
                        "(SELECT TOP 1 EmployeePayments.PreviousEmploymentGrossTaxable FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo ORDER BY Counter DESC) AS PaymentsPreviousGross, " +
                        "(SELECT TOP 1 EmployeePayments.PreviousEmploymentTaxPaid FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo ORDER BY Counter DESC) AS PaymentsPreviousTax, " +
                        "(SELECT TOP 1 EmployeePayments.EmployeeNIYTD FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo ORDER BY Counter DESC) AS EmployeeNIYTD, " +
                        "(SELECT TOP 1 EmployeePayments.EmployerNIYTD FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo ORDER BY Counter DESC) AS EmployerNIYTD, " +
                        "(SELECT TOP 1 EmployeePayments.NIRebateEEYTD FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo ORDER BY Counter DESC) AS NIRebateEEYTD, " +
                        "(SELECT TOP 1 EmployeePayments.NIRebateYTD FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo ORDER BY Counter DESC) AS NIRebateYTD, " +
                        "(SELECT TOP 1 Company.TaxDistrictNo FROM Company) AS CompanyTaxDistrictNo, " +
                        "(SELECT TOP 1 Company.TaxEmployerRef FROM Company) AS CompanyTaxEmployerRef, " +
                        "(SELECT TOP 1 Company.Name FROM Company) AS CompanyName, " +
                        "(SELECT TOP 1 Company.Address1 FROM Company) AS CompanyAddress1, " +
                        "(SELECT TOP 1 Company.Address2 FROM Company) AS CompanyAddress2, " +
                        "(SELECT TOP 1 Company.Address3 FROM Company) AS CompanyAddress3, " +
                        "(SELECT TOP 1 Company.Address4 FROM Company) AS CompanyAddress4, " +
                        "(SELECT TOP 1 Company.Address5 FROM Company) AS CompanyAddress5, " +
                        "IrishPRSIClasses " + join;

            if (string.IsNullOrWhiteSpace(WhereClause)==false)
            {
                query += " WHERE  Employees.EmployeeNo NOT IN (SELECT EmployeeNo FROM p45 IN '" + RepoDBLocation + "') AND " + WhereClause;
            }

            try
            {
                if (DataAccess.ConnectionIsOpen(dbConnection))
                {
                    cmd = new OleDbCommand(query, dbConnection);
                    DataAccess.Insert(dbConnection, "", "", "", dbTransaction, cmd);
                }
                else
                {
                    if (DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, DBType.MainData))
                    {
                        cmd = new OleDbCommand(query, dbConnection);
                        DataAccess.Insert(dbConnection, "", "", "", dbTransaction, cmd);
                        DataAccess.CloseConnection(ref dbConnection);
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
                join = null;
                query = null;
                cmd = null;
            }
        }

        /// <summary>
        /// Updates the REPO / _p45 table.
        /// </summary>
        private void UpdateREPOP45Table(OleDbConnection dbConnection)
        {
            // Works on its own connection and transaction to the repository: the whole p45 table
            // is loaded into a DataSet, each row is corrected in memory, and the changes are
            // written back and committed together. dbConnection is only used to look up dates in
            // the company database's CompanyDiary. If the repository connection cannot be opened,
            // nothing is changed.
            OleDbConnection repoConnection = null;
            OleDbTransaction repoTransaction = null;
            OleDbDataAdapter ad = null;
            DataSet ds = null;

            try
            {
                if (DataAccess.OpenConnection(ref repoConnection, RepoDBLocation, DBType.MainData))
                {
                    repoTransaction = repoConnection.BeginTransaction();
                    DataAccess.FillDataSet(repoConnection, ref ad, ref ds, "SELECT * FROM p45", "p45", repoTransaction, true);

                    int empid;
                    string lastpayDate;
                    foreach (DataRow dr in ds.Tables["p45"].Rows)
                    {
                        empid = DataAccess.ReadDBInteger(dr["EmployeeNo"], 0);

                        //For a leaver with no finish date set Finish Date to LastPayDate
                        if (DataAccess.ReadDBObject(dr["FinishDate"],null) == null)
                        {
                            // For a row with no finish date, the EntryDate of a CompanyDiary entry
                            // with Category 2 and a non-zero Period is used, with
                            // DateTime.MinValue passed as SelectDate's default.
                            lastpayDate = "SELECT EntryDate FROM CompanyDiary WHERE EmployeeNo = " + empid + " AND Category = 2 AND Period <> 0 ";
                            dr["finishDate"] = DataAccess.SelectDate(dbConnection, lastpayDate, DateTime.MinValue);
                        }

                        //Irish PRSI classes - get rid of the A's and duplicates
                        if (DataAccess.ReadDBString(dr["IrishPRSIClasses"], "", true) != "")
                        {
                            dr["IrishPRSIClasses"] = StripPRSIClasses(DataAccess.ReadDBString(dr["IrishPRSIClasses"], "", true));
                        }
                        
                        // Rows whose PaidUpTo is an exact multiple of 100 have all twelve initial,
                        // previous-employment and payment figures set to 0. For example, 2300
                        // leaves remainder 0 and is zeroed, while 2314 leaves 14 and is kept. A
                        // null PaidUpTo is read as 0, so it is zeroed too.
                        if (DataAccess.ReadDBInteger(dr["PaidUpTo"],0) % 100 == 0)
                        {
                            dr["InitialGrossTaxableYTD"] = 0;
                            dr["InitialTaxPaidYTD"] = 0;
                            dr["NonPaymentsPrevEmpGross"] = 0;
                            dr["NonPaymentsPrevEmpTaxPaid"] = 0;
                            dr["PaymentsGrossTaxableYTD"] = 0;
                            dr["PaymentsTaxPaidYTD"] = 0;
                            dr["PaymentsPreviousGross"] = 0;
                            dr["PaymentsPreviousTax"] = 0;
                            dr["EmployeeNIYTD"] = 0;
                            dr["EmployerNIYTD"] = 0;
                            dr["NIRebateEEYTD"] = 0;
                            dr["NIRebateYTD"] = 0;
                        }

                    }

                    // Constructing the OleDbCommandBuilder attaches it to the adapter, so Update
                    // can generate insert, update and delete commands from the SELECT * query
                    // without the builder being stored; this requires p45 to have a primary key or
                    // unique column. With AcceptChangesDuringUpdate, each row is marked unchanged
                    // once it has been written.
                    new OleDbCommandBuilder(ad);
                    ad.AcceptChangesDuringUpdate = true;
                    ad.Update(ds, "p45");

                    // Committing only after every modified row has been sent means a failure part
                    // way is undone by the rollback below, leaving the repository p45 as it was.
                    repoTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                repoTransaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                // The repository connection is closed whether or not the update succeeded; the
                // company connection passed in is not closed here.
                DataAccess.CloseConnection(ref repoConnection);
                repoTransaction = null;
            }
        }

        /// <summary>
        /// Strips the PRSI classes.
        /// </summary>
        /// <param name="PSRIClass">The PSRI class.</param>
        /// <returns></returns>
        private string StripPRSIClasses(string PSRIClass)
        {
            // Reads the input as two-character codes spaced three characters apart, skips codes
            // starting with A and codes already in the result, then drops the trailing comma. For
            // "A0,S1,S1,J1" the steps are: A0 skipped, S1 added, S1 already present, J1 added,
            // giving "S1,J1". An input that leaves a single character at the last step, such as
            // "S1,J", throws from Substring. An empty input returns "".
            var Result = "";

            for (var i=0;i<PSRIClass.Length;i+=3)
            {
                var PRSIClass = PSRIClass.Substring(i, 2);
                if (!PRSIClass.StartsWith("A"))
                {
                    if (!Result.Contains(PRSIClass))
                    {
                        Result = Result + PRSIClass + ",";
                    }
                }
            }
            if (Result != "")
            {
                Result = Result.TrimEnd(',');
            }
            return Result;
        }

        /// <summary>
        /// Uses the last three digits of payPeriod: above 100 gives "M", otherwise "W". For 2305
        /// the remainder is 305, giving "M". For 2052 it is 52 and for 2100 it is exactly 100, and
        /// both give "W".
        /// </summary>
        private string DetermineCurrentPayFrequency(int payPeriod)
        {
            if (payPeriod % 1000 > 100)
            {
                return "M";
            }
            return "W";
        }

        /// <summary>
        /// Updates the company P45 table.
        /// </summary>
        /// <param name="dbConnection">The database connection.</param>
        /// <param name="whereClause">The where clause.</param>
        private void UpdateCompanyP45Table(OleDbConnection dbConnection, string whereClause)
        {
            // Acts only when the filter, with its spaces removed, contains ActiveStatus=1. Any
            // other filter, or a blank one, leaves P45 untouched.
            if (!string.IsNullOrWhiteSpace(whereClause))
            {
                var Test = whereClause.Replace(" ", "");
                if (Test.Contains("ActiveStatus=1"))
                {
                    // The parse starts just past the 12-character word ActiveStatus, skips spaces,
                    // requires an equals sign, skips more spaces and requires a 1, so
                    // "ActiveStatus = 1" and "ActiveStatus=1" are both accepted. IndexOf finds the
                    // first ActiveStatus in the original text.
                    var Index = whereClause.IndexOf("ActiveStatus");
                    var AfterEqual = Index + 12;

                    while (whereClause.Substring(AfterEqual,1) == " ")
                    { AfterEqual++; }

                    if (whereClause.Substring(AfterEqual,1) == "=")
                    {
                        AfterEqual++;
                        while (whereClause.Substring(AfterEqual, 1) == " ")
                        { AfterEqual++; }

                        if (whereClause.Substring(AfterEqual,1) == "1")
                        {
                            //The Where clause is employeeno = xx AND ActiveStatus = 1 which we need to split.
                            var FieldText = whereClause.Substring(0, Index - 1);
                            // FieldText is the filter up to the character before ActiveStatus and
                            // ItemText is everything after the 1; both are placed into the DELETE
                            // text unchanged.
                            var ItemText = whereClause.Substring(AfterEqual + 1);
                            var query = "DELETE FROM P45 WHERE " + FieldText + "<>-" + ItemText;
                            // The delete targets P45 in whichever database dbConnection points to.
                            // If that connection is closed, a connection to RepoDBLocation is
                            // opened for this one statement and then closed.
                            if (DataAccess.ConnectionIsOpen(dbConnection))
                            {
                                DataAccess.Update(dbConnection, query, null, null);
                            }
                            else
                            {
                                if (DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, DBType.MainData))
                                {
                                    DataAccess.Update(dbConnection, query, null, null);
                                    DataAccess.CloseConnection(ref dbConnection);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the leavers.
        /// </summary>
        /// <param name="P45Printed">if set to <c>true</c> [P45 printed].</param>
        public void UpdateLeavers(bool P45Printed, string startDate, string endDate, bool updateAutoLeavers)
        {
            // With updateAutoLeavers, Category 2 diary entries in the date range are copied to a
            // temporary table, the matching employees are marked, those entries are cleared and
            // the table is dropped. In every case, employees present in the repository P45 are
            // then flagged P45Printed. Errors are logged and not rethrown, so the caller is not
            // told of a failure.
            OleDbConnection dbConnection = null;
            string query;

            var today = DateTime.Now;

            try
            {
                // The temporary table name ends in the current millisecond, 0 to 999, for example
                // TempLeaversTable437.
                var tempTableName = "TempLeaversTable" + today.Millisecond.ToString(CultureInfo.InvariantCulture);
                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData))
                {
                    if (updateAutoLeavers)
                    {
                        // Dates are compared as yyyymmdd text, so the time of day is ignored and
                        // string order matches date order. Only entries whose Period equals the
                        // employee's PaidUpTo are taken, and CLng(c.ID) stores the diary ID for
                        // the later join back to CompanyDiary.
                        query = "SELECT e.EmployeeNo, c.EntryDate, CLng(c.ID) AS ID INTO " + tempTableName + " FROM CompanyDiary c " +
                                "INNER JOIN Employees e ON c.EmployeeNo = e.EmployeeNo " +
                                " WHERE c.Category = 2 AND c.Period <> 0 AND FORMAT(c.EntryDate, 'yyyymmdd') >= FORMAT(?, 'yyyymmdd')" +
                                " AND FORMAT(c.EntryDate, 'yyyymmdd') <= FORMAT(?, 'yyyymmdd') AND c.Period = e.PaidUpTo ";

                        // With P45Printed set, only entries still marked YetToAction are taken.
                        if (P45Printed)
                        {
                            query = query + "AND c.YetToAction = TRUE";
                        }

                        using (var cmd = new OleDbCommand(query, dbConnection))
                        {
                            // OleDb binds ? placeholders by position and ignores the names, so
                            // startDate must be added before endDate. A null date is sent as an
                            // empty string.
                            cmd.Parameters.AddWithValue("@startDate", startDate ?? "");
                            cmd.Parameters.AddWithValue("@endDate", endDate ?? "");
                            cmd.ExecuteNonQuery();
                        }

                        // Every employee in the temporary table gets ActiveStatus 2 and a
                        // FinishDate equal to the diary EntryDate. Each is flagged Dirty and
                        // P45Printed, and ChangedOn is set to today's date as text in the current
                        // culture's short date format.
                        query = "UPDATE Employees e " +
                                " INNER JOIN " + tempTableName + " t " +
                                " ON e.EmployeeNo = t.EmployeeNo " +
                                " SET e.Dirty = true, e.ChangedOn = '" + today.ToShortDateString() + "', e.ActiveStatus = 2, e.FinishDate = t.EntryDate, e.P45Printed = true";

                        DataAccess.Update(dbConnection, query, null, null);

                        // Clearing YetToAction on the same diary entries, matched by ID, means a
                        // later run with P45Printed set will not pick them up again.
                        query = "UPDATE CompanyDiary c " +
                                " INNER JOIN " + tempTableName + " t " +
                                " ON c.ID = t.ID " +
                                " SET c.YetToAction = false ";

                        DataAccess.Update(dbConnection, query, null, null);

                        query = "DROP TABLE " + tempTableName;

                        DataAccess.Update(dbConnection, query, null, null);

                    }

                    // Runs whether or not updateAutoLeavers is set, and whatever the value of
                    // P45Printed, flagging every employee whose number appears in the repository
                    // P45.
                    query = "UPDATE Employees e " +
                            " SET e.P45Printed = True " +
                            " WHERE e.EmployeeNo IN " +
                            "(SELECT p.EmployeeNo " +
                            " FROM P45 p IN '" + RepoDBLocation + "')";

                    DataAccess.Update(dbConnection, query, null, null);
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
                dbConnection = null;
                query = "";
            }

        }

        /// <summary>
        /// Populates the p35 database.
        /// </summary>
        public void PopulateP35Database()
        {
            // dbConnection is opened on the company database and companyDatabase on the
            // repository. The repository P35 table is cleared through REPOEditor and the figures
            // are gathered from the company database; P35CompanyCosts then reads the repository
            // totals and one row is inserted. If the company connection cannot be opened, nothing
            // is cleared or inserted.
            OleDbConnection dbConnection = null;
            OleDbConnection companyDatabase = null;
            OleDbTransaction repoTransaction = null;

            var strQuery = "";

            var smallEmployer = 0;
            var currentTaxYear = 0;

            var taxYTD = 0d;
            var NINIYTD = 0d;
            var studentLoan = 0d;
            var SSPYTD = 0d;
            var SMPYTD = 0d;
            var SAPYTD = 0d;
            var SPPYTD = 0d;
            var netYTD = 0d;
            var grossTaxableYTD = 0d;

            var taxCreditYTD = 0d;
            var SSPReclaimed = 0d;
            var SMPReclaimed = 0d;
            var SAPReclaimed = 0d;
            var SPPReclaimed = 0d;
            var SMPPaidToRevenue = 0d;
            var SAPPaidToRevenue = 0d;
            var SPPPaidToRevenue = 0d;
            var paidToRevenue = 0d;
            var CIS = 0d;
            var employmentAllowance = 0d;
            var apprenticeshipLevy = 0d;

            var previousGross = 0d;
            var previousTax = 0d;

            var initialTax = 0d;
            var initialGross = 0d;

            var ASPPYTD = 0d;
            var SPBPYTD = 0d;
            var SNCPYTD = 0d;
            var ASPPReclaimed = 0d;
            var SPBPReclaimed = 0d;
            var SNCPReclaimed = 0d;
            var ASPPPaidToRevenue = 0d;
            var SPBPPaidToRevenue = 0d;
            var SNCPPaidToRevenue = 0d;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData))
                {
                    REPOEditor.ClearREPOTable("P35", "");

                    // P35FromCompanyReturns sets currentTaxYear, so it must run before
                    // P35CISDeductions, which selects by that year; until then the year is 0.
                    P35FromCompanyReturns(dbConnection, ref smallEmployer, ref paidToRevenue, ref currentTaxYear, ref employmentAllowance, ref apprenticeshipLevy);
                    P35EmployeeInitials(dbConnection, ref initialTax, ref initialGross);
                    P35YTDFigures(dbConnection, ref SMPReclaimed, ref SPPReclaimed, ref ASPPReclaimed, ref SAPReclaimed, ref SMPPaidToRevenue, ref SPPPaidToRevenue, ref ASPPPaidToRevenue, ref SAPPaidToRevenue, ref SSPReclaimed, ref SPBPReclaimed, ref SPBPPaidToRevenue, ref SNCPReclaimed, ref SNCPPaidToRevenue);
                    P35CISDeductions(dbConnection, currentTaxYear, ref CIS);

                    if (DataAccess.OpenConnection(ref companyDatabase, RepoDBLocation,DBType.MainData))
                    {
                        P35CompanyCosts(companyDatabase, ref taxYTD, ref NINIYTD, ref studentLoan, ref SSPYTD, ref SMPYTD, ref SAPYTD, ref SPPYTD, ref netYTD, ref grossTaxableYTD, ref taxCreditYTD, ref previousGross, ref previousTax, ref ASPPYTD, ref SPBPYTD, ref SNCPYTD);

                        // The 35 values follow the column list position by position, and each SMP,
                        // SAP, SPP, ASPP, SPBP and SNCP Total column takes the matching
                        // PaidToRevenue figure. A new column needs its value at the same position
                        // in the VALUES list. The SQL parser treats the tabs in the text as
                        // whitespace.
                        strQuery = "INSERT INTO P35 (SmallEmployer\t" +
                                    "," + "TaxYTD\t" +
                                    "," + "NINIYTD\t" +
                                    "," + "StudentLoan\t" +
                                    "," + "SSPYTD\t" +
                                    "," + "SMPYTD\t" +
                                    "," + "SAPYTD\t" +
                                    "," + "SPPYTD\t" +
                                    "," + "NetYTD " +
                                    "," + "GrossTaxableYTD\t" +
                                    "," + "TaxCreditYTD\t" +
                                    "," + "SSPReclaimed\t" +
                                    "," + "SMPReclaimed\t" +
                                    "," + "SAPReclaimed\t" +
                                    "," + "SPPReclaimed\t" +
                                    "," + "SMPTotal " +
                                    "," + "SAPTotal\t" +
                                    "," + "SPPTotal\t" +
                                    "," + "PaidToRevenue\t" +
                                    "," + "PreviousTax\t" +
                                    "," + "PreviousGross\t" +
                                    "," + "InitialTax\t" +
                                    "," + "InitialGross\t" +
                                    "," + "ASPPYTD " +
                                    "," + "ASPPReclaimed\t" +
                                    "," + "ASPPTotal\t" +
                                    "," + "EmploymentAllowance\t" +
                                    "," + "CIS, ApprenticeshipLevy" +
                                    ", SPBPYTD, SPBPTotal, SPBPReclaimed " +
                                    ",SNCPYTD, SNCPTotal, SNCPReclaimed) VALUES\t( " +
                                        smallEmployer + "," + taxYTD + "," + NINIYTD + "," + studentLoan + "," + SSPYTD + "," + SMPYTD + "," + SAPYTD + "," + SPPYTD + "," + netYTD + "," + grossTaxableYTD + "," +
                                        taxCreditYTD + "," + SSPReclaimed + "," + SMPReclaimed + "," + SAPReclaimed + "," + SPPReclaimed + "," + SMPPaidToRevenue + "," + SAPPaidToRevenue + "," +
                                        SPPPaidToRevenue + "," + paidToRevenue + "," + previousTax + "," + previousGross + "," + initialTax + "," + initialGross + "," +
                                        ASPPYTD + "," + ASPPReclaimed + "," + ASPPPaidToRevenue + "," + employmentAllowance + "," + CIS + "," + apprenticeshipLevy + "," +
                                        SPBPYTD + "," + SPBPPaidToRevenue + "," + SPBPReclaimed + "," +
                                        SNCPYTD + "," + SNCPPaidToRevenue + "," + SNCPReclaimed + ")";

                        DataAccess.Insert(companyDatabase, strQuery, "", "", repoTransaction, null);
                    } 
                }
                
            }
            catch (Exception ex)
            {
                if (repoTransaction != null)
                {
                    repoTransaction.Rollback();
                }
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex,
                                            MethodBase.GetCurrentMethod().DeclaringType.Name,
                                            MethodBase.GetCurrentMethod().Name));
                throw;
                
            }
            finally
            {
                // Both connections are closed whether the insert ran, was skipped or raised an
                // error that is rethrown.
                DataAccess.CloseConnection(ref dbConnection);
                dbConnection = null;
                repoTransaction = null;
                strQuery = "";
                DataAccess.CloseConnection(ref companyDatabase);
                companyDatabase = null;
            }
        }

        /// <summary>
        /// One aggregate query over the repository CompanyCosts table returns a single row, so the
        /// loop runs once and sets every ref value from it, with 0 passed as the default for null
        /// sums.
        /// </summary>
        private static void P35CompanyCosts(OleDbConnection repoConnection, ref double taxYTD, ref double NINIYTD, ref double studentLoan, ref double SSPYTD,
                                            ref double SMPYTD, ref double SAPYTD, ref double SPPYTD, ref double netYTD, ref double grossTaxableYTD, ref double taxCreditYTD,
                                            ref double previousGross, ref double previousTax, ref double ASPPYTD , ref double SPBPYTD , ref double SNCPYTD)
        {
            OleDbDataReader dr = null;
            var strSQL = "";

            strSQL = " SELECT Sum(TaxPaidYtd) AS TaxYTD,sum(EmployerNIYTD) + sum(EmployeeNIYTD) AS NINIYTD, sum(StudentLoanYTD) AS StudentLoan, " +
                    "sum(SSPYTD) AS SSPYTD,sum(SMPYTD) AS SMPYTD,sum(SAPYTD) AS SAPYTD,sum(SPPYTD) AS SPPYTD,sum(NetPayYTD) AS NetYTD," +
                    "sum(GrossTaxableYTD) AS GrossTaxableYTD,sum(TaxCreditYTD) AS TaxCreditYTD, " +
                    "sum(PreviousEmploymentGrossTaxable) AS PreviousGross,sum(PreviousEmploymentTaxPaid) AS PreviousTax," +
                    "sum(ASPPYTD) AS ASPPYTD, sum(Class1AYTD) AS Class1AYTD, sum(SPBPYTD) AS SPBPYTD, sum(SNCPYTD) AS SNCPYTD " +
                    " FROM CompanyCosts ";

            DataAccess.OpenReader(repoConnection, ref dr, strSQL, false, null, null);

            while (dr.Read())
            {
                taxYTD = DataAccess.ReadDBDouble(dr["TaxYTD"], 0);
                NINIYTD = DataAccess.ReadDBDouble(dr["NINIYTD"], 0);
                // NINIYTD is employer NI plus employee NI plus Class 1A; for example, 1000, 800
                // and 50 give 1850.
                NINIYTD = NINIYTD + DataAccess.ReadDBDouble(dr["Class1AYTD"], 0);

                //TOTALLING FIX NIC REPORTING TO HMRC
                studentLoan = DataAccess.ReadDBDouble(dr["StudentLoan"], 0);
                SSPYTD = DataAccess.ReadDBDouble(dr["SSPYTD"], 0);
                SMPYTD = DataAccess.ReadDBDouble(dr["SMPYTD"], 0);
                SAPYTD = DataAccess.ReadDBDouble(dr["SAPYTD"], 0);
                SPPYTD = DataAccess.ReadDBDouble(dr["SPPYTD"], 0);
                netYTD = DataAccess.ReadDBDouble(dr["NetYTD"], 0);
                grossTaxableYTD = DataAccess.ReadDBDouble(dr["GrossTaxableYTD"], 0);
                taxCreditYTD = DataAccess.ReadDBDouble(dr["TaxCreditYTD"], 0);
                previousGross = DataAccess.ReadDBDouble(dr["PreviousGross"], 0);
                previousTax = DataAccess.ReadDBDouble(dr["PreviousTax"], 0);
                ASPPYTD = DataAccess.ReadDBDouble(dr["ASPPYTD"], 0);
                SPBPYTD = DataAccess.ReadDBDouble(dr["SPBPYTD"], 0);
                SNCPYTD = DataAccess.ReadDBDouble(dr["SNCPYTD"], 0);
            }

            dr.Close();
            
        }

        private static void P35CISDeductions(OleDbConnection dbConnection, int currentTaxYear, ref double CIS)
        {
            var strSQL = "";

            strSQL = "SELECT Top 1 CISDeductions FROM RTIEPS where TaxYear = " + currentTaxYear +
                    " and Period = (Select Max(Period) from RTIEPS where TaxYear = " + currentTaxYear + ")";

            var cmd = new OleDbCommand(strSQL, dbConnection);
            CIS = Convert.ToDouble(cmd.ExecuteScalar());
        }

        /// <summary>
        /// Sums the initial tax and gross over employees whose newemployee flag is true; other
        /// employees are not counted. The aggregate returns one row, which is read with 0 as the
        /// default for nulls.
        /// </summary>
        private static void P35EmployeeInitials(OleDbConnection dbConnection, ref double initialTax, ref double initialGross)
        {
            OleDbDataReader dr = null;
            var strSQL = "";

            strSQL = "select sum(InitialTaxPaidYTD) AS InitialTax, sum(InitialGrossTaxableYTD) AS InitialGross from employees where newemployee";
            DataAccess.OpenReader(dbConnection, ref dr, strSQL, false, null, null);

            while (dr.Read())
            {
                initialTax = DataAccess.ReadDBDouble(dr["InitialTax"], 0);
                initialGross = DataAccess.ReadDBDouble(dr["InitialGross"], 0);
            }
            dr.Close();
        }
    }
}
