/*
 * Reads and writes the payroll records behind emailed payslips and published reports, using
 * DataAccess helpers on OLE DB connections that each method opens and closes in its own finally
 * block. GetEmployeeEmailList runs the query built by BuildEmployeeEmailSql against the repository
 * database. For each employee row it also reads the newest log text for that employee and period
 * from the log database, and uses it to decide whether the email should go again. AddAuditRecord
 * writes the header-and-detail log pair that this lookup reads back, CreateEmailPayslipsTable
 * stores a list in the eMailPayslip table, and RecordPublishToDatabase inserts or updates
 * OpenPayslipTransmissions rows. Smaller helpers read a company bank account, append a BACS
 * payment row, and read or store a per-company report save location, with most text values passed
 * through EscapeQuotes before being joined into SQL.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Reflection;

using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;

namespace ReportEngine.Common.Database
{
    public partial class DatabaseAdmin
    {
        #region Fields

        private static string ssAlreadyDone = "";
        private static Random randomGenerator = new Random();

        #endregion Fields

        #region Bank Details

        /// <summary>
        /// Fills the three ref strings from the CompanyBanks row whose CompanyBankNo matches. If
        /// the connection or reader does not open, or no row matches, the caller's values are left
        /// exactly as passed in. If several rows matched, the last one read wins.
        /// </summary>
        private void GetCompanyBankDetails(ref string sortCode, ref string accountNo, ref string accountName, int companyBankNo)
        {
            OleDbConnection dbConnection = null;
            OleDbDataReader dbReader = null;
            string sqlStmt = "SELECT BankSortCode, AccountNo, AccountName FROM CompanyBanks WHERE CompanyBankNo = " + companyBankNo.ToString();

            // The && chain means HasRows and Read are reached only once both the connection and
            // the reader have opened.
            if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData, "") &&
                DataAccess.OpenReader(dbConnection, ref dbReader, sqlStmt, false, null, null) && dbReader.HasRows)
            {
                while (dbReader.Read())
                {
                    // ReadDBString is given 00-00-00 and 00000000 as defaults for the sort code
                    // and account number, and an empty default for the name.
                    sortCode = DataAccess.ReadDBString(dbReader["BankSortCode"], "00-00-00", true);
                    accountNo = DataAccess.ReadDBString(dbReader["AccountNo"], "00000000", true);
                    accountName = DataAccess.ReadDBString(dbReader["AccountName"], "", true);

                    // A sort code holding only its separators, "-  -", is treated as blank and
                    // replaced by the all-zero placeholder.
                    if (sortCode.Trim() == "-  -")
                        sortCode = "00-00-00";

                    // Whitespace-only account numbers are replaced as well, so a row that was read
                    // never yields a blank account number.
                    if (string.IsNullOrWhiteSpace(accountNo))
                        accountNo = "00000000";
                }
            }

            DataAccess.CloseReader(ref dbReader);
            DataAccess.CloseConnection(ref dbConnection);
        }

        /// <summary>
        /// Appends one row to CompanyBACSPayments on a connection the caller has opened and still
        /// owns; this method neither opens nor closes it.
        /// </summary>
        private void AddToCompanyBACSTable(ref OleDbConnection repoConnection, string originatingSortCode, string originatingAccountNo, string originatingAccountName,
                                           string destinationSortCode, string destinationAccountNo, string destinationAccountName, string destinationBankName,
                                           string destinationBranch, string employeeCode, string bacsRef, decimal amount)
        {
            // Text columns are quoted after EscapeQuotes, while the amount is appended unquoted so
            // it is stored as a number.
            string sqlStmt = "INSERT INTO CompanyBACSPayments (OriginatingSortCode, OriginatingAccountNo, OriginatingAccountName, DestinationSortCode, DestinationAccountNo, DestinationAccountName, DestinationBankName, DestinationBranch, EmployeeCode, BACSRef, Amount) VALUES\t( '"
                             + EscapeQuotes(originatingSortCode) + "', '" + EscapeQuotes(originatingAccountNo) + "', '" + EscapeQuotes(originatingAccountName) + "', '"
                             + EscapeQuotes(destinationSortCode) + "', '" + EscapeQuotes(destinationAccountNo) + "', '" + EscapeQuotes(destinationAccountName) + "', '"
                             + EscapeQuotes(destinationBankName) + "', '" + EscapeQuotes(destinationBranch) + "', '" + EscapeQuotes(employeeCode) + "', '"
                             + EscapeQuotes(bacsRef) + "', " + amount + ")";
            DataAccess.Insert(repoConnection, sqlStmt, "", "", null, null);
        }

        #endregion Bank Details

        #region Email

        /// <summary>
        /// Returns one entry per row the query yields, so an employee can appear more than once.
        /// For example, with weekNo 12 and monthNo 3, an employee with payment rows in both periods
        /// gives two entries, each with its own PeriodNo and Status. Each row costs one extra
        /// status query on the log connection.
        /// </summary>
        public List<EmployeeEmailDetails> GetEmployeeEmailList(long weekNo, long monthNo, bool EmployeesWithEmailsOnly = true, string otherFilters = "", bool isP60 = false)
        {
            List<EmployeeEmailDetails> employeeList = new List<EmployeeEmailDetails>();
            OleDbConnection repoConnection = null;
            OleDbConnection logConnection = null;
            OleDbDataReader dbReader = null;

            try
            {
                // Both the repository and the log database must open; if either does not, the
                // empty list is returned without an error.
                if (DataAccess.OpenConnection(ref repoConnection, RepoDBLocation, DBType.REPO, "") &&
                    DataAccess.OpenConnection(ref logConnection, CompanyDBLocation, DBType.Log, ""))
                {
                    string sqlStmt = BuildEmployeeEmailSql(weekNo, monthNo, EmployeesWithEmailsOnly, otherFilters, isP60);

                    if (DataAccess.OpenReader(repoConnection, ref dbReader, sqlStmt, false, null, null))
                    {
                        while (dbReader.Read())
                        {
                            EmployeeEmailDetails details = new EmployeeEmailDetails();
                            // A missing EmployeeNo or PayrunPeriodNo reads as 0, and that 0 goes
                            // into the status query unchanged.
                            int employeeNo = DataAccess.ReadDBInteger(dbReader["EmployeeNo"], 0);
                            int periodNo = DataAccess.ReadDBInteger(dbReader["PayrunPeriodNo"], 0);

                            details.EmployeeCode = DataAccess.ReadDBInteger(dbReader["EmployeeCode"], 0);
                            details.EmployeeNo = employeeNo;
                            details.Forename = DataAccess.ReadDBString(dbReader["Forename1"], "", true);
                            details.Surname = DataAccess.ReadDBString(dbReader["Surname"], "", true);
                            details.EmailAddress = DataAccess.ReadDBString(dbReader["EmailAddress"], "", true);
                            details.EmailPassword = DataAccess.ReadDBString(dbReader["EmailPassword"], "", true);
                            details.PeriodNo = periodNo;
                            details.IsP60 = isP60;

                            // The period is matched through LogDetails.PrevValue, the column where
                            // AddAuditRecord stores periodNo. Ordering by DateStamp descending
                            // makes the most recent audit text for that employee and period the
                            // one read.
                            string statusSql = "SELECT LogDetails.NewText  FROM LogHeaders INNER JOIN LogDetails ON LogHeaders.HeaderID = LogDetails.HeaderID " +
                                               " WHERE LogHeaders.EmployeeNo = " + employeeNo + " AND LogDetails.PrevValue = " + periodNo +
                                               " ORDER BY LogHeaders.DateStamp DESC ";
                            // An empty default is passed, so with no log entry Status is empty,
                            // which differs from both sent texts and leaves Send true.
                            details.Status = DataAccess.SelectString(logConnection, statusSql, "", null);

                            // Already sent for this period, so don't send again by default
                            details.Send = details.Status != (isP60 ? "P60 Email Sent" : "Email Sent");

                            employeeList.Add(details);
                        }
                    }
                }
                return employeeList;
            }
            catch (System.Exception ex)
            {
                // Failures are logged with this class and method name and rethrown, while the
                // finally block still closes the reader and both connections.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseConnection(ref repoConnection);
                DataAccess.CloseConnection(ref logConnection);
            }
        }

        /// <summary>
        /// P60 runs join CompanyCosts and other runs join EmployeePayments, and PayrunPeriodNo
        /// comes from that joined table. CompanyDepartments is left-joined, so employees without a
        /// department are kept and its columns can be used by otherFilters. Conditions are added in
        /// a fixed order (period, then email, then otherFilters), each starting with WHERE if it is
        /// first and AND otherwise.
        /// </summary>
        private static string BuildEmployeeEmailSql(long weekNo, long monthNo, bool EmployeesWithEmailsOnly = true, string otherFilters = "", bool isP60 = false)
        {
            string sqlStmt;
            if (isP60)
            {
                sqlStmt = "SELECT  Employees.EmployeeNo, Employees.EmployeeCode, Employees.Surname, Employees.Forename1,  Employees.EmailAddress, Employees.EmailPassword, CompanyCosts.PayrunPeriodNo " +
                          "FROM ((Employees INNER JOIN CompanyCosts ON Employees.EmployeeNo = CompanyCosts.EmployeeNo)  LEFT OUTER JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID) ";
            }
            else
            {
                sqlStmt = "SELECT  Employees.EmployeeNo, Employees.EmployeeCode, Employees.Surname, Employees.Forename1,  Employees.EmailAddress, Employees.EmailPassword, EmployeePayments.PayrunPeriodNo " +
                          "FROM ((Employees INNER JOIN EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo)  LEFT OUTER JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID) ";
            }

            string whereClause = "";
            // Non-positive period numbers count as absent, and with both absent no period filter
            // is added. For example, weekNo 12 and monthNo 3 give " WHERE (PayrunPeriodNo = 12 OR
            // PayrunPeriodNo = 3)", while weekNo 0 and monthNo 3 give " WHERE PayrunPeriodNo = 3".
            if (weekNo > 0 && monthNo > 0)
                whereClause += " WHERE (PayrunPeriodNo = " + weekNo + " OR PayrunPeriodNo = " + monthNo + ")";
            else if (weekNo > 0 && monthNo <= 0)
                whereClause += " WHERE PayrunPeriodNo = " + weekNo;
            else if (weekNo <= 0 && monthNo > 0)
                whereClause += " WHERE PayrunPeriodNo = " + monthNo;

            // An email condition is added on every call, so the flag chooses between employees
            // with a non-blank address and those with a blank one; no call returns both.
            if (EmployeesWithEmailsOnly)
                whereClause += (string.IsNullOrWhiteSpace(whereClause) ? " WHERE " : " AND ") + " (Trim(EmailAddress) <> '') ";
            else
                whereClause += (string.IsNullOrWhiteSpace(whereClause) ? " WHERE " : " AND ") + " (Trim(EmailAddress) = '') ";

            // otherFilters is raw SQL. It is wrapped in parentheses so that an OR inside it stays
            // grouped apart from the earlier conditions.
            if (!string.IsNullOrEmpty(otherFilters))
            {
                if (!string.IsNullOrWhiteSpace(whereClause))
                    whereClause += " AND ";
                whereClause += "(" + otherFilters + ") ";
            }

            sqlStmt += whereClause;
            // Ordering by EmployeeNo keeps an employee's rows for different periods next to each
            // other in the returned list.
            sqlStmt += " ORDER BY Employees.EmployeeNo ";
            return sqlStmt;
        }

        /// <summary>
        /// Writes one eMailPayslip row per list entry, in list order, on one connection and without
        /// a transaction. An exception partway through therefore leaves the earlier rows inserted
        /// before it is logged and rethrown.
        /// </summary>
        public void CreateEmailPayslipsTable(List<EmployeeEmailDetails> employeeDetails)
        {
            OleDbConnection dbConnection = null;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, DBType.MainData, ""))
                {
                    foreach (EmployeeEmailDetails details in employeeDetails)
                    {
                        // Status and EmailAddress are cut to their first 50 characters; a
                        // 62-character address keeps characters 0 to 49, and shorter values are
                        // kept whole.
                        string status = details.Status.Substring(0, details.Status.Length > 50 ? 50 : details.Status.Length);
                        string emailAddress = details.EmailAddress.Substring(0, details.EmailAddress.Length > 50 ? 50 : details.EmailAddress.Length);

                        // Send is written unquoted as the bool's text, True or False, while Sent
                        // is written as the text of its value inside quotes.
                        string sqlStmt = "INSERT INTO eMailPayslip (EmpCode, Surname, Forename, Status, EmailAddress, Send, Sent)  values ('"
                                         + details.EmployeeCode + "', '" + EscapeQuotes(details.Surname) + "', '" + EscapeQuotes(details.Forename) + "', '"
                                         + EscapeQuotes(status) + "', '" + EscapeQuotes(emailAddress) + "', " + details.Send + ", '" + details.Sent + "') ";
                        DataAccess.Insert(dbConnection, sqlStmt, "", "", null, null);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
            }
        }

        /// <summary>
        /// Writes a LogHeaders row and a matching LogDetails row in one transaction, so a failure
        /// in either insert stores neither. The detail keeps the recipient as PrevText, the audit
        /// text as NewText and periodNo as PrevValue, which is the layout GetEmployeeEmailList
        /// reads back. With isP60 true, an auditText of "Email Sent" is stored as "P60 Email Sent",
        /// the value that marks a P60 as already sent. If the connection does not open, nothing is
        /// written.
        /// </summary>
        public void AddAuditRecord(string logDBPath, int employeeNo, string recipientEmailAddress, string auditText, int periodNo, bool isP60 = false)
        {
            OleDbConnection dbConnection = null;
            OleDbTransaction transaction = null;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, logDBPath, DBType.Log, ""))
                {
                    transaction = dbConnection.BeginTransaction();

                    // DateStamp is set by the database's Now, and the next query orders on that
                    // column.
                    string headerSql = "INSERT INTO LogHeaders (OperatorID, ProcessID, DateStamp, EmployeeNo, LogableAction) " +
                                       " values (1, 2, Now , " + employeeNo + ", true) ";
                    DataAccess.Insert(dbConnection, headerSql, "", "", transaction, null);

                    // The new header's ID is read back as this employee's most recent header. The
                    // query runs inside the same transaction, so the uncommitted insert is visible
                    // to it.
                    int headerId = DataAccess.SelectId(dbConnection, "SELECT TOP 1 HeaderID FROM LogHeaders WHERE EmployeeNo = " + employeeNo + " ORDER BY DateStamp DESC ", transaction);

                    string detailSql = "INSERT INTO LogDetails (HeaderID, FieldNameID, FieldRefNo, PrevText, NewText, PrevValue, NewValue) " +
                                       " values (" + headerId + ", 660, 0, '" + EscapeQuotes(recipientEmailAddress) + "', '"
                                       + EscapeQuotes((isP60 ? "P60 " : "") + auditText) + "', " + periodNo + ", 0)";
                    DataAccess.Insert(dbConnection, detailSql, "", "", transaction, null);

                    transaction.Commit();
                }
            }
            catch (System.Exception ex)
            {
                // Rolling back undoes a header that was inserted before a failing detail insert.
                transaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
                transaction = null;
            }
        }

        #endregion Email

        #region Save Location

        /// <summary>
        /// Starts from the system temp path, so that path is returned when the E32Sys connection
        /// does not open. It is also given to SelectString as the default for when no value comes
        /// back.
        /// </summary>
        internal string GetLastSaveLocation(int companyID)
        {
            OleDbConnection dbConnection = null;
            string saveLocation = Path.GetTempPath();

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, E32SysLocation, DBType.E32Sys, ""))
                {
                    saveLocation = DataAccess.SelectString(dbConnection, "SELECT ReportSaveLocation FROM Companies WHERE ID = " + companyID, saveLocation, null);
                }
            }
            catch (System.Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
            }
            return saveLocation;
        }

        /// <summary>
        /// Overwrites the ReportSaveLocation that GetLastSaveLocation reads. An ID with no
        /// Companies row updates nothing, and an unopened connection makes the call do nothing.
        /// </summary>
        internal void SaveLastSaveLocation(int companyID, string newPath)
        {
            OleDbConnection dbConnection = null;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, E32SysLocation, DBType.E32Sys, ""))
                {
                    DataAccess.Update(dbConnection, "Update Companies SET ReportSaveLocation = '" + EscapeQuotes(newPath) + "' WHERE ID = " + companyID, null, null);
                }
            }
            catch (System.Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
            }
        }

        #endregion Save Location

        #region Publishing

        /// <summary>
        /// Records one publish attempt in OpenPayslipTransmissions inside a single transaction,
        /// along one of three paths. With a non-zero employeeNo, it updates the existing row for
        /// that employee, report type and period, or inserts one if none exists. With employeeNo 0,
        /// it updates pending pre-send rows instead.
        /// </summary>
        public void RecordPublishToDatabase(int operatorID, int employeeNo, string reportType, string reportName, int periodNo, DateTime sent, bool preSend, bool successful, string failReason)
        {
            OleDbConnection dbConnection = null;
            OleDbTransaction transaction = null;
            OleDbDataReader dbReader = null;
            string sqlStmt = "";
            int? transmissionId = null;

            // An empty fail reason is stored as a single space, while a null one reaches
            // EscapeQuotes and is stored as an empty string.
            if (failReason == "")
                failReason = " ";

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData, ""))
                {
                    transaction = dbConnection.BeginTransaction();

                    if (employeeNo != 0)
                    {
                        // Only the first matching row's ID is used. With no match, transmissionId
                        // stays null and the insert path is taken.
                        sqlStmt = "select ID from OpenPayslipTransmissions where EmployeeNo = " + employeeNo.ToString() +
                                  " and  ReportType = '" + EscapeQuotes(reportType) + "' and  PeriodNo = " + periodNo.ToString();
                        DataAccess.OpenReader(dbConnection, ref dbReader, sqlStmt, false, transaction, null);
                        if (dbReader.Read())
                            transmissionId = DataAccess.ReadDBInteger(dbReader["ID"], 0);
                        // The reader is closed before the update or insert, since an OLE DB
                        // connection cannot run another command while a reader is open on it.
                        DataAccess.CloseReader(ref dbReader);
                    }

                    // The send time is written as quoted text in year-month-day order with a
                    // 24-hour clock.
                    string sentText = sent.ToString("yyyy-MM-dd HH:mm:ss");

                    if (transmissionId.HasValue)
                    {
                        // ReportName is overwritten only when a non-empty name is given; otherwise
                        // the stored name is kept, and OperatorID is set to the caller's value.
                        sqlStmt = "update OpenPayslipTransmissions set DateSent = '" + sentText + "', " +
                                  (reportName.Length > 0 ? "ReportName ='" + EscapeQuotes(reportName) + "', " : "") +
                                  "PreSend = " + (preSend ? "true" : "false") +
                                  ", SendSuccessful = " + (successful ? "true" : "false") +
                                  ", FailReason = '" + EscapeQuotes(failReason) + "', OperatorID = " + operatorID.ToString() +
                                  " where ID = " + transmissionId.Value.ToString();
                        DataAccess.Update(dbConnection, sqlStmt, transaction, null);
                    }
                    else if (employeeNo != 0)
                    {
                        sqlStmt = "insert into OpenPayslipTransmissions (EmployeeNo, ReportType, ReportName, PeriodNo, DateSent, PreSend, SendSuccessful, FailReason, OperatorID) values (" +
                                  employeeNo.ToString() + ", '" + EscapeQuotes(reportType) + "', '" + EscapeQuotes(reportName) + "', " + periodNo.ToString() + ", '" + sentText + "', " +
                                  (preSend ? "true" : "false") + ", " + (successful ? "true" : "false") + ", '" + EscapeQuotes(failReason) + "', " + operatorID.ToString() + ")";
                        DataAccess.Insert(dbConnection, sqlStmt, null, null, transaction, null);
                    }
                    else
                    {
                        // With employeeNo 0, no row is looked up. Every row still flagged PreSend
                        // for this operator is updated at once, which also clears its PreSend flag
                        // when preSend is false.
                        sqlStmt = "update OpenPayslipTransmissions set DateSent = '" + sentText + "', " +
                                  (reportName.Length > 0 ? "ReportName ='" + EscapeQuotes(reportName) + "', " : "") +
                                  "PreSend = " + (preSend ? "true" : "false") +
                                  ", SendSuccessful = " + (successful ? "true" : "false") +
                                  ", FailReason = '" + EscapeQuotes(failReason) + "' where PreSend = true and operatorID = " + operatorID.ToString();
                        DataAccess.Update(dbConnection, sqlStmt, transaction, null);
                    }

                    transaction.Commit();
                }
            }
            catch (System.Exception ex)
            {
                transaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
                transaction = null;
            }
        }

        #endregion Publishing

        #region Utilities

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, turning it's
        /// into it''s, and turns null into an empty string.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        #endregion Utilities
    }  // DatabaseAdmin

}  // namespace
