/*
 * Manages the report repository database file and its tables, using a company database path and a
 * repository path given to the constructor. DeleteFile and CopyFile catch their errors, log them
 * and return false. DeleteReportDabase retries deletion and falls back to setting a flag on the
 * options. Table methods each open their own OLE DB connection, mostly check TableExists first,
 * and run SQL that is either built inline or taken from EngineResourceManager resource strings.
 * That SQL runs inside transactions that are rolled back and rethrown on failure. Copying from the
 * company database runs on the company connection with RepoDBLocation passed into the statement
 * text, while index and view statements run on the repository connection.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using System.Reflection;
using System.IO;

using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;
using System.Threading;

namespace ReportEngine.Common.Database
{
    /// <summary>
    /// Class containing SQL functions for administering the database
    /// </summary>
    public class ReportDatabaseEditor
    {

        #region Properties

        private string CompanyDBLocation
        { get; set; }

        private string RepoDBLocation
        { get; set; }


        #endregion Properties

        #region  Constructors

        /// <summary>
        /// Only stores the two paths; no connection is opened until a method needs one.
        /// </summary>
        public ReportDatabaseEditor(string companyDBPath, string repoDBPath)
        {
            CompanyDBLocation = companyDBPath;
            RepoDBLocation = repoDBPath;
        }

        #endregion Constructors

        #region  File / Directory



        /// <summary>
        /// Tries to delete the file at options.RepoLocation up to three times and returns true only
        /// when a try succeeds. A file that does not exist returns false with nothing logged. When
        /// every try fails, options.ResetData is set to true and a warning is logged, so the caller
        /// gets a flag on the options rather than an exception.
        /// </summary>
        public bool DeleteReportDabase(ReportOptions options)
        {
            bool success = false;
            try
            {
                if (File.Exists(options.RepoLocation))
                {
                    //The database may be being used by another process.
                    //Wait between attempts so the db is freed off
                    int deleteAttempts = 3;
                    while (deleteAttempts > 0)
                    {
                        // 4 - deleteAttempts numbers the tries 1, 2 and 3 for the log message.
                        if (DeleteFile(options.RepoLocation, 4 - deleteAttempts))
                        {
                            deleteAttempts = 0;
                            success = true;
                        }
                        else
                        {
                            deleteAttempts--;
                            // The sleep also follows the third failure, so a complete failure
                            // waits about 1.5 seconds in total.
                            Thread.Sleep(500);
                        }
                    }

                    if (!success)
                    {
                        options.ResetData = true;
                        System.Exception error = new Exception("ResetData flag applied for [ " + options.RepoLocation + "].");
                        Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, error, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), options);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), options);
                throw;
            }

            return success;

        }


        /// <summary>
        /// Returns true whenever no exception is raised, which includes a file that never existed.
        /// Any exception is logged with the attempt number and turned into false.
        /// </summary>
        public bool DeleteFile(string fileLocation, int attempt)
        {
            try
            {
                if (File.Exists(fileLocation))
                    File.Delete(fileLocation);
                return true;
            }
            catch
            {
                System.Exception error = new Exception("Report Database [" + fileLocation + "] Exists: retrying close: " + attempt);
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, error, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                return false;
            }
        }


        /// <summary>
        /// Overwrites destination if it already exists. Access-denied errors and all other errors
        /// are logged as warnings in the same way, and both return false.
        /// </summary>
        public bool CopyFile(string source, string destination)
        {
            try
            {
                File.Copy(source, destination, true);
                return true;
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
            return false;
        }

        #endregion  File/Directory

        #region Table Data Functions

        /// <summary>
        /// Runs the REPOEdit_ClearRepoTable resource statement on one repository table, with the
        /// table name as {0} and the optional condition as {1}. A missing table or an unopened
        /// connection makes the call a silent no-op. For example, whereClause "PeriodNo = 3" makes
        /// {1} " WHERE PeriodNo = 3", while a blank clause makes {1} empty.
        /// </summary>
        public void ClearREPOTable(string tableName, string whereClause = "")
        {
            OleDbConnection dbConnection = null;
            OleDbTransaction transaction = null;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, DBType.MainData))
                {
                    if (TableExists(tableName, dbConnection))
                    {
                        transaction = dbConnection.BeginTransaction();
                        string sqlStmt = string.Format(EngineResourceManager.Instance.GetString("REPOEdit_ClearRepoTable"),
                                                             tableName, (!string.IsNullOrWhiteSpace(whereClause) ? " WHERE " + whereClause : ""));
                        DataAccess.Update(dbConnection, sqlStmt, transaction);
                        transaction.Commit();
                    }
                }
            }
            catch (System.Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                transaction = null;
                DataAccess.CloseConnection(ref dbConnection);
            }
        }

        /// <summary>
        /// Clears several tables in one transaction, with each key a table name and its value that
        /// table's where clause, so either all the clears commit or a failure rolls all of them
        /// back. Tables that do not exist are skipped. A null or empty dictionary opens no
        /// connection.
        /// </summary>
        public void ClearREPOTables(Dictionary<string, string> tableNames)
        {
            OleDbConnection dbConnection = null;
            OleDbTransaction transaction = null;
            try
            {
                if(tableNames != null && tableNames.Count > 0 && DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, DBType.MainData))
                {
                    transaction = dbConnection.BeginTransaction();
                    foreach (KeyValuePair<string, string> table in tableNames)
                    {
                        string tableName = table.Key;
                        string whereClause = table.Value;
                        if (TableExists(table.Key, dbConnection))
                        {
                            string sqlStmt = string.Format(EngineResourceManager.Instance.GetString("REPOEdit_ClearRepoTable"),
                                                                 tableName, (!string.IsNullOrWhiteSpace(whereClause) ? " WHERE " + whereClause : ""));
                            DataAccess.Update(dbConnection, sqlStmt, transaction);
                        }
                    }
                    transaction.Commit();
                }     
            }
            catch (System.Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                transaction = null;
                // dbConnection stays null when the dictionary was null or empty, and in that case
                // the close is skipped.
                if(dbConnection != null && dbConnection.State != ConnectionState.Closed)
                    DataAccess.CloseConnection(ref dbConnection);
            }
        }


        /// <summary>
        /// Drops the named repository table inside a transaction, but only when TableExists finds
        /// it; otherwise nothing runs.
        /// </summary>
        public void DeleteREPOTable(string tableName)
        {
            OleDbConnection dbConnection = null;
            OleDbTransaction transaction = null;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, DBType.MainData))
                {
                    if (TableExists(tableName, dbConnection))
                    {
                        transaction = dbConnection.BeginTransaction();
                        DataAccess.Update(dbConnection, "Drop Table " + tableName, transaction);
                        transaction.Commit();
                    }
                }
            }
            catch (System.Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                transaction = null;
                DataAccess.CloseConnection(ref dbConnection);
            }
        }

        /// <summary>
        /// Drops a repository view without checking that it exists. Any failure, including a
        /// missing view, is logged as a warning and not rethrown, so the call returns normally
        /// either way.
        /// </summary>
        public void DeleteREPOQuery(string queryName)
        {
            OleDbConnection dbConnection = null;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, DBType.MainData))
                {
                    string sqlStmt = "Drop View " + queryName;
                    DataAccess.Update(dbConnection, sqlStmt);
                }
            }
            catch (System.Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
            }
        }



        /// <summary>
        /// Saves sql as a view named queryName, without a transaction. As in DeleteREPOQuery,
        /// failures such as a name already in use are only logged as warnings, so the caller cannot
        /// tell from the call whether the view was created.
        /// </summary>
        public void CreateREPOQuery(string queryName, string sql)
        {
            OleDbConnection dbConnection = null;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, DBType.MainData))
                {
                    string sqlStmt = "Create View " + queryName + " AS " + sql;
                    DataAccess.Update(dbConnection, sqlStmt);
                }
            }
            catch (System.Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
            }
        }

        /// <summary>
        /// Copies a company table into the repository table of the same name, using a resource
        /// statement run on the company connection with the table name, RepoDBLocation and a source
        /// clause as {0}, {1} and {2}. The repository connection is used only for the TableExists
        /// check, which picks the _Insert statement for an existing table and the _SelectInto
        /// statement otherwise. For example, tableName "Pay" with periodString "PeriodNo = 3" gives
        /// {2} as "Pay  WHERE PeriodNo = 3".
        /// </summary>
        public void CopyTableToRepo(string tableName, string periodString = "")
        {
            OleDbConnection dbConnection = null;
            OleDbConnection REponConnection = null;
            OleDbTransaction transaction = null;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData) && 
                    DataAccess.OpenConnection(ref REponConnection, RepoDBLocation, DBType.MainData))
                {
                    transaction = dbConnection.BeginTransaction();

                    if (TableExists(tableName, REponConnection))
                    {
                        DataAccess.Update(dbConnection, string.Format(EngineResourceManager.Instance.GetString("REPOEdit_CopyTableToREPO_Insert"), tableName,
                        RepoDBLocation, tableName + " " + (String.IsNullOrWhiteSpace(periodString) ? "" : " WHERE " + periodString)), transaction);
                    }
                    else
                    {
                        DataAccess.Update(dbConnection, string.Format(EngineResourceManager.Instance.GetString("REPOEdit_CopyTableToREPO_SelectInto"), tableName,
                        RepoDBLocation, tableName + " " + (string.IsNullOrWhiteSpace(periodString) ? "" : " WHERE " + periodString)), transaction);
                    }
                    transaction.Commit();
                }  //if
            }
            catch (System.Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                transaction = null;
                DataAccess.CloseConnection(ref dbConnection);
                DataAccess.CloseConnection(ref REponConnection);
                periodString = "";
            }
        }

        /// <summary>
        /// Runs the caller's complete sql on the company connection in its own transaction and
        /// commits it. Then, if indexes are given, it creates each one on tableName in the
        /// repository using REPOEdit_CreateIndex, formatted with the key, the table name and the
        /// value. If the company connection does not open, the sql is skipped but the indexes are
        /// still attempted.
        /// </summary>
        public void CopyTableToRepo(string tableName, string sql, Dictionary<string, string> indexes)
        {
            OleDbConnection dbConnection = null;
            OleDbConnection REponConnection = null;
            OleDbTransaction transaction = null;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData))
                {
                    transaction = dbConnection.BeginTransaction();
                    DataAccess.Update(dbConnection, sql, transaction);
                    transaction.Commit();
                    // Clearing the committed transaction stops the catch block from rolling it
                    // back if a later index statement fails, so the copied data stays committed.
                    transaction = null;
                }

                if(indexes != null && indexes.Count > 0 &&  DataAccess.OpenConnection(ref REponConnection, RepoDBLocation, DBType.MainData))
                {
                    foreach (KeyValuePair<string, string> indexSql in indexes)
                    {
                        string insertSql = string.Format(EngineResourceManager.Instance.GetString("REPOEdit_CreateIndex"),
                                            indexSql.Key, tableName, indexSql.Value);
                        // Index statements run without a transaction, so indexes created before a
                        // failing one are kept.
                        DataAccess.Update(REponConnection, insertSql);
                    }
                }

            }
            catch (System.Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                transaction = null;
                DataAccess.CloseConnection(ref dbConnection);
                DataAccess.CloseConnection(ref REponConnection);
            }
        }

        /// <summary>
        /// Copies within the repository. When sql is blank, it is built from
        /// REPOEdit_CopyREPOtoREPOTable_Insert with the destination as {0} and the source as {1};
        /// otherwise the caller's sql runs and the table names matter only for the indexes. The
        /// copy and every index statement share one transaction, so a failing index also undoes the
        /// copy.
        /// </summary>
        public void CopyREPOToREPOTable(string sourceTable, string destinationTable, string sql = "", Dictionary<string, string> indexes = null)
        {
            OleDbConnection dbConnection = null;
            OleDbTransaction transaction = null;

            try
            {

                if (sql == null || string.IsNullOrWhiteSpace(sql))
                {
                    sql = string.Format(EngineResourceManager.Instance.GetString("REPOEdit_CopyREPOtoREPOTable_Insert"), destinationTable, sourceTable);
                }

                if (DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, DBType.MainData))
                {
                    transaction = dbConnection.BeginTransaction();
                    DataAccess.Update(dbConnection, sql, transaction);

                    if (indexes != null && indexes.Count > 0)
                    {
                        foreach (KeyValuePair<string, string> indexSql in indexes)
                        {
                            sql = string.Format(EngineResourceManager.Instance.GetString("REPOEdit_CreateIndex"),
                                               indexSql.Key, destinationTable, indexSql.Value);
                            DataAccess.Update(dbConnection, sql, transaction);
                        }
                    }
                    transaction.Commit();
                }
            }
            catch (System.Exception ex)
            {
                if (transaction != null)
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


        #endregion Table Data Functions

        #region Utilities
        /// <summary>
        /// Queries the connection's Tables schema with only the third restriction set to tblName,
        /// leaving catalog and schema open, and returns true when at least one row comes back. A
        /// connection that is not open returns false at once. A schema call that throws is logged
        /// as a warning and also gives false. The schema table is disposed before returning.
        /// </summary>
        public bool TableExists(string tblName, OleDbConnection dbConnection)
        {
            DataTable dt = null;
            if (dbConnection.State != ConnectionState.Open)
                return false;
            try
            {
                dt = dbConnection.GetSchema("Tables", new[] { null, null, tblName });
                if (dt.Rows.Count > 0)
                    return true;
            }
            catch (System.Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
            }
            return false;
        }

        #endregion//Utilities
    }  // ReportDatabaseEditor

}  // namespace
