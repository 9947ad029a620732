/*
 * Wraps OLE DB access to Jet database files: opening and closing connections, running readers,
 * filling and updating DataSets, executing inserts and updates, and reading single scalar values.
 * Callers own the connection, reader, adapter and DataSet they pass by ref, and the matching Close
 * methods dispose them where they can and set the caller's variable to null. Nearly every method
 * first checks that the connection is open and otherwise returns false, 0, null or a default;
 * exceptions are logged as warnings through Logger instead of being thrown. The Select methods all
 * run through SelectObject and then the ReadDB converters, which turn DBNull into a caller-chosen
 * default. CreateView uses DAO instead of OLE DB to create or replace a saved query inside a
 * database file, logging on with the same user and password as the connection strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Common.Database
{
    /// <summary>
    /// Holds no state besides the constants below, so every method depends only on its arguments
    /// and the database.
    /// </summary>
    public static class DataAccess
    {
        /// <summary>
        /// Logon name placed in every Jet connection string and in the DAO workspace in CreateView.
        /// </summary>
        private const string DB_USER = "REPORTUSER";
        /// <summary>
        /// Password used with DB_USER in both the connection strings and the DAO workspace.
        /// </summary>
        private const string DB_PASS = "<DB_PASSWORD>";
        /// <summary>
        /// Workgroup file name; OpenConnection appends it directly to installDirectory, so that
        /// path needs its own trailing separator, e.g. "C:\App\" gives "C:\App\SYSTEM.MDW".
        /// </summary>
        private const string DB_SYSTEM_FILE = "SYSTEM.MDW";

        /// <summary>
        /// Leaves an already open connection as it is, builds a new one when connection is null,
        /// and reopens a closed instance with its existing connection string; returns whether the
        /// connection is open afterwards.
        /// </summary>
        public static bool OpenConnection(ref OleDbConnection connection, string databasePath, DBType DBase = DBType.MainData, string installDirectory = "")
        {
            try
            {
                if (!ConnectionIsOpen(connection))
                {
                    if (connection == null)
                    {
                        string strLocation = null;
                        // Only MainData rejects a blank path; the other database types carry on
                        // and build a location from it.
                        if (DBase == DBType.MainData && (string.IsNullOrWhiteSpace(databasePath.Trim()) == true))
                        {
                            return false;
                        }
                        // REPO and the final else use databasePath as the full file path, while
                        // the typed cases below treat it as a folder and append a file name.
                        if (DBase == DBType.REPO)
                        {
                            strLocation = databasePath.Trim();
                        }
                        else if (DBase == DBType.E32Sys)
                        {
                            strLocation = databasePath.Trim() + "\\E32-sys.mdb";
                        }
                        else if (DBase == DBType.Library)
                        {
                            strLocation = databasePath.Trim() + "\\Library.mdb";
                        }
                        else if (DBase == DBType.ObvezoSys)
                        {
                            // ObvezoSys prefers intexsys.mdb and switches to paysys.mdb only when
                            // the first file is absent; the fallback's existence is not checked.
                            strLocation = databasePath.Trim() + "\\intexsys.mdb";
                            if (System.IO.File.Exists(strLocation) == false)
                            {
                                strLocation = databasePath.Trim() + "\\paysys.mdb";
                            }
                        }
                        else if (DBase == DBType.IROS)
                        {
                            strLocation = databasePath.Trim() + "\\IROS.mdb";
                        }
                        else if (DBase == DBType.PaySys)
                        {
                            strLocation = databasePath.Trim() + "\\paysys.mdb";
                        }
                        else if (DBase == DBType.Log)
                        {
                            // The whole path is upper-cased before the swap, e.g. "c:\co\data.mdb"
                            // becomes "C:\CO\LOG.MDB"; a path without DATA.MDB is kept, only
                            // upper-cased.
                            strLocation = databasePath.Trim().ToUpper().Replace("DATA.MDB", "LOG.MDB");
                        }
                        else
                        {
                            strLocation = databasePath.Trim();
                        }

                        // Jet 4.0 connection with a workgroup file; a blank installDirectory
                        // leaves just the bare file name, resolved relative to the process.
                        connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=" + strLocation +
                                                         ";Jet OLEDB:System Database=" + ((string.IsNullOrWhiteSpace(installDirectory) == true) ? (DB_SYSTEM_FILE) : (installDirectory + DB_SYSTEM_FILE)) +
                                                         "; User Id=" + DB_USER + "; Password=" + DB_PASS);
                    }

                    // Also reached for a non-null closed connection, which is reopened with the
                    // string it was built with.
                    connection.Open();
                }
            }
            catch (Exception exc)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, exc,
                    MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }

            // The result comes from the real state, so a logged failure returns false and leaves
            // any created connection in the caller's variable, where the next call reuses it.
            return ConnectionIsOpen(connection);
        }

        /// <summary>
        /// Null-safe open check used as the guard by the other methods in this class.
        /// </summary>
        public static bool ConnectionIsOpen(OleDbConnection connection)
        {
            if (connection == null)
            {
                return false;
            }
            return (connection.State == ConnectionState.Open);
        }

        /// <summary>
        /// Closes the connection if it is not already closed, disposes it, and always clears the
        /// caller's reference in finally, even when Close or Dispose throws.
        /// </summary>
        public static bool CloseConnection(ref OleDbConnection connection)
        {
            try
            {
                if (connection != null)
                {
                    if (connection.State != ConnectionState.Closed)
                    {
                        connection.Close();
                    }

                    connection.Dispose();
                }
            }
            catch (Exception exc)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, exc,
                    MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
            finally
            {
                connection = null;
            }

            // Always true, because finally has already set the reference to null.
            return (connection == null);
        }

        /// <summary>
        /// When a command is supplied its own CommandText is executed and selectSql is ignored; the
        /// command, supplied or not, is disposed once the reader has been opened. Returns whether
        /// the result has rows.
        /// </summary>
        public static bool OpenReader(OleDbConnection connection, ref OleDbDataReader dataReader, string selectSql, bool readFirst = false, OleDbTransaction trans = null,
                                      OleDbCommand command = null)
        {
            if (ConnectionIsOpen(connection))
            {
                OleDbCommand oleDbCommand = null;

                try
                {
                    if (command == null)
                    {
                        if (trans == null)
                        {
                            oleDbCommand = new OleDbCommand(selectSql, connection);
                        }
                        else
                        {
                            oleDbCommand = new OleDbCommand(selectSql, connection, trans);
                        }
                    }
                    else
                    {
                        oleDbCommand = command;
                        oleDbCommand.Connection = connection;
                        if (trans != null)
                        {
                            oleDbCommand.Transaction = trans;
                        }
                    }

                    dataReader = oleDbCommand.ExecuteReader();
                    oleDbCommand.Dispose();
                }
                catch (Exception exc)
                {
                    Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, exc,
                        MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                }
                finally
                {
                    oleDbCommand = null;
                }

                // dataReader is only assigned when execution succeeds, so after a logged failure
                // it keeps the value the caller passed in; a null passed in yields false here.
                if (dataReader == null)
                {
                    return false;
                }

                // read first row if there is data..
                if ((readFirst) && (dataReader.HasRows))
                {
                    // With readFirst the reader already sits on the first row, so the caller reads
                    // values without calling Read first.
                    dataReader.Read();
                }

                // HasRows stays true after the first Read, so the result does not change when
                // readFirst advanced the reader.
                return dataReader.HasRows;
            }

            return false;
        }

        /// <summary>
        /// Closes the reader if it is still open and always clears the caller's reference; the
        /// result is always true for the same reason as CloseConnection.
        /// </summary>
        public static bool CloseReader(ref OleDbDataReader dataReader)
        {
            try
            {
                if ((dataReader != null) && dataReader.IsClosed == false)
                {
                    dataReader.Close();
                }
            }
            catch (Exception exc)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, exc,
                    MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
            finally
            {
                dataReader = null;
            }

            return (dataReader == null);
        }

        /// <summary>
        /// Fills tableName in ds, creating the DataSet if it is null, and disposes its own adapter
        /// afterwards. Returns true only when the table then holds at least one row; a closed
        /// connection, an error or an empty table give false.
        /// </summary>
        public static bool FillDataSet(OleDbConnection connection, ref DataSet ds, string selectSql, string tableName)
        {
            if (ConnectionIsOpen(connection))
            {
                OleDbDataAdapter adapter = new OleDbDataAdapter();

                try
                {
                    adapter.SelectCommand = new OleDbCommand(selectSql, connection);
                    if (ds == null)
                    {
                        ds = new DataSet();
                    }

                    adapter.Fill(ds, tableName);
                    adapter.Dispose();
                }
                catch (Exception exc)
                {
                    Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, exc,
                        MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                    return false;
                }
                finally
                {
                    adapter = null;
                }

                // Counts every row in the table, so rows left in an existing ds from earlier fills
                // also make this true.
                if ((ds.Tables[tableName].Rows.Count > 0))
                {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Keeps the adapter alive, with a command builder attached, so UpdateAdapter can later
        /// write changes to the table back; the caller releases it with CloseAdapter. requireRows
        /// false lets an empty result count as success.
        /// </summary>
        public static bool FillDataSet(OleDbConnection connection, ref OleDbDataAdapter adapter, ref DataSet ds, string selectSql, string tableName, OleDbTransaction transaction = null, bool requireRows = true)
        {
            if (ConnectionIsOpen(connection))
            {
                if (adapter == null)
                {
                    adapter = new OleDbDataAdapter();
                }

                try
                {
                    if (transaction != null)
                    {
                        adapter.SelectCommand = new OleDbCommand(selectSql, connection, transaction);
                    }
                    else
                    {
                        adapter.SelectCommand = new OleDbCommand(selectSql, connection);
                    }

                    // The builder is not used again here; OleDbCommandBuilder attaches itself to
                    // the adapter and generates its insert, update and delete commands from the
                    // select when Update runs.
                    OleDbCommandBuilder builder = new OleDbCommandBuilder(adapter);

                    if (ds == null)
                    {
                        ds = new DataSet();
                    }

                    adapter.Fill(ds, tableName);
                }
                catch (Exception exc)
                {
                    Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, exc,
                        MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                    return false;
                }

                if ((ds.Tables[tableName].Rows.Count > 0) || (requireRows == false))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Writes the added, changed and deleted rows of tableName back through the adapter,
        /// normally the one kept by the FillDataSet overload, and returns true if Update completes;
        /// errors are logged and give false.
        /// </summary>
        public static bool UpdateAdapter(ref OleDbDataAdapter adapter, ref DataSet ds, string tableName, string updateCommand = "")
        {
            try
            {
                if (adapter == null)
                {
                    adapter = new OleDbDataAdapter();
                }

                if (string.IsNullOrEmpty(updateCommand) == false)
                {
                    // The supplied update command uses the connection and transaction of the earlier
                    // select; otherwise the commands generated from that select are used.
                    adapter.UpdateCommand = (adapter.SelectCommand == null) ? new OleDbCommand(updateCommand)
                        : new OleDbCommand(updateCommand, adapter.SelectCommand.Connection, adapter.SelectCommand.Transaction);
                }

                // Runs the adapter's commands for each changed row; any command the builder
                // generates keeps the connection and transaction of the select.
                adapter.Update(ds, tableName);
                return true;
            }
            catch (Exception exc)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, exc,
                    MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }

            return false;
        }

        /// <summary>
        /// Disposes and clears the caller's adapter; a null adapter is left as it is.
        /// </summary>
        public static void CloseAdapter(ref OleDbDataAdapter adapter)
        {
            if (adapter != null)
            {
                adapter.Dispose();
                adapter = null;
            }
        }

        /// <summary>
        /// Clears the rows of every table before dropping the reference, and always returns true
        /// because the reference is nulled in finally.
        /// </summary>
        public static bool CloseDataSet(ref DataSet ds)
        {
            try
            {
                if (ds != null)
                {
                    ds.Clear();
                }
            }
            catch (Exception exc)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, exc,
                    MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
            finally
            {
                ds = null;
            }

            return (ds == null);
        }

        public static void PopulateDataSetTable(OleDbConnection dbConnection, OleDbTransaction dbTransaction, ref OleDbDataAdapter dbAdapter, ref DataSet dataSet, string tableName, List<string> primaryKeyColumns)
        {
            // The select text is a resource string with the table name filled into its {0}
            // placeholder.
            string strSql = string.Format(EngineResourceManager.Instance.GetString("DataAccess_PopulateDataSet_Select"), tableName);

            // Its result is ignored, so an empty table still gets its primary key set below.
            FillDataSet(dbConnection, ref dbAdapter, ref dataSet, strSql, tableName, dbTransaction, true);

            // The key columns are set in list order, and GetDataTableRow must pass key values in
            // that same order for Rows.Find to match.
            DataColumn[] dcColArray = new DataColumn[primaryKeyColumns.Count];
            for (int i = 0; i < primaryKeyColumns.Count; i++)
            {
                dcColArray[i] = dataSet.Tables[tableName].Columns[primaryKeyColumns[i]];
            }
            dataSet.Tables[tableName].PrimaryKey = dcColArray;
        }

        /// <summary>
        /// Reads each primary key column from the reader's current row, converts it with
        /// ReadDBInteger (DBNull or a non-number becomes 0), and looks the row up by those values,
        /// e.g. keys CompanyId and ReportId with values 3 and 17 call Find on {3, 17}. Returns null
        /// when no row matches.
        /// </summary>
        public static DataRow GetDataTableRow(DataSet dataset, OleDbDataReader dbReader, string table, List<string> primaryKeys)
        {
            object[] valArray = new object[primaryKeys.Count];
            for (int i = 0; i < primaryKeys.Count; i++)
            {
                valArray[i] = ReadDBInteger(dbReader[primaryKeys[i]]);
            }
            return dataset.Tables[table].Rows.Find(valArray);
        }

        /// <summary>
        /// Runs the statement once and returns the affected row count; a closed connection or a
        /// logged error returns 0.
        /// </summary>
        public static int InsertWithAffectedRecords(OleDbConnection connection, string insertSql)
        {
            OleDbCommand command = null;

            int affectedRecords = 0;

            try
            {
                if (ConnectionIsOpen(connection))
                {
                    command = new OleDbCommand(insertSql, connection);

                    return command.ExecuteNonQuery();
                }
            }
            catch (Exception exc)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, exc,
                    MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
            finally
            {
                command = null;
            }

            return affectedRecords;
        }

        /// <summary>
        /// Runs an insert, retrying on errors, then returns the new autonumber id, or 0 when no row
        /// was inserted or an error was logged. A supplied command runs its own CommandText instead
        /// of insertSql.
        /// </summary>
        public static int Insert(OleDbConnection connection, string insertSql, string idTable = "", string idColumn = "", OleDbTransaction trans = null, OleDbCommand command = null)
        {
            OleDbCommand oleDbCommand = null;

            const int MAX_WAIT_TIME = 10000;
            const int WAIT_INTERVAL = 50;
            // 10000 / 50 gives 200 attempts, so a statement that keeps failing is retried for
            // about ten seconds.
            int executeAttempts = MAX_WAIT_TIME / WAIT_INTERVAL;

            int insertedId = 0;

            try
            {
                if (ConnectionIsOpen(connection))
                {
                    if (command == null)
                    {
                        if (trans == null)
                        {
                            oleDbCommand = new OleDbCommand(insertSql, connection);
                        }
                        else
                        {
                            oleDbCommand = new OleDbCommand(insertSql, connection, trans);
                        }
                    }
                    else
                    {
                        oleDbCommand = command;
                        oleDbCommand.Connection = connection;
                        if (trans != null)
                        {
                            oleDbCommand.Transaction = trans;
                        }
                    }

                    int rowsAffected = 0;

                    for (int i = 0; i < executeAttempts; i++)
                    {
                        try
                        {
                            rowsAffected = oleDbCommand.ExecuteNonQuery();
                            break;
                        }
                        catch (Exception) { }
                        Thread.Sleep(WAIT_INTERVAL);
                    }

                    if (rowsAffected > 0)
                    {
                        if (trans == null)
                        {
                            // @@IDENTITY is read on the same connection and within the same
                            // transaction as the insert, and gives the last autonumber that
                            // connection generated.
                            oleDbCommand = new OleDbCommand("SELECT @@IDENTITY", connection);
                        }
                        else
                        {
                            oleDbCommand = new OleDbCommand("SELECT @@IDENTITY", connection, trans);
                        }

                        insertedId = Convert.ToInt32(oleDbCommand.ExecuteScalar());
                        oleDbCommand.Dispose();

                        // check if valid id retrieved..
                        if (insertedId < 1 && (string.IsNullOrEmpty(idTable) == false && (string.IsNullOrEmpty(idColumn) == false)))
                        {
                            Thread.Sleep(1000);

                            if (trans == null)
                            {
                                oleDbCommand = new OleDbCommand("SELECT TOP 1 " + idColumn + " FROM " + idTable + " ORDER BY " + idColumn + " DESC", connection);
                            }
                            else
                            {
                                oleDbCommand = new OleDbCommand("SELECT TOP 1 " + idColumn + " FROM " + idTable + " ORDER BY " + idColumn + " DESC", connection, trans);
                            }
                            
                            insertedId = Convert.ToInt32(oleDbCommand.ExecuteScalar());
                            oleDbCommand.Dispose();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, exc,
                    MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
            finally
            {
                oleDbCommand = null;
            }

            return insertedId;
        }

        /// <summary>
        /// Returns the number of rows affected, or 0 when the connection is closed or an error was
        /// logged; a supplied command runs its own CommandText instead of updateSql.
        /// </summary>
        public static int Update(OleDbConnection connection, string updateSql, OleDbTransaction trans = null, OleDbCommand command = null)
        {
            OleDbCommand oleDbCommand = null;

            int recordsUpdated = 0;

            try
            {
                if (ConnectionIsOpen(connection))
                {
                    if (command == null)
                    {
                        if (trans == null)
                        {
                            oleDbCommand = new OleDbCommand(updateSql, connection);
                        }
                        else
                        {
                            oleDbCommand = new OleDbCommand(updateSql, connection, trans);
                        }
                    }
                    else
                    {
                        oleDbCommand = command;
                        oleDbCommand.Connection = connection;
                        if (trans != null)
                        {
                            oleDbCommand.Transaction = trans;
                        }
                    }

                    recordsUpdated = oleDbCommand.ExecuteNonQuery();
                    oleDbCommand.Dispose();
                }
            }
            catch (Exception exc)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, exc,
                    MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
            finally
            {
                oleDbCommand = null;
                // Processes pending Windows Forms messages after every update, success or failure,
                // so UI events may run before this method returns.
                Application.DoEvents();
            }

            return recordsUpdated;
        }
        
        /// <summary>
        /// Repeats Update until it affects at least one row or the attempts run out, sleeping 500
        /// ms after each zero result, so the default 60 attempts wait about 30 seconds. Because
        /// Update returns 0 both on error and on no matching rows, both cases are retried; an
        /// attempt count of 0 or less returns 0 without running anything.
        /// </summary>
        public static int UpdateWithRetry(OleDbConnection connection, string updateSql, int attemptsBeforeFailure = 60)
        {
            int updated = 0;
            int currentAttempt = 0;

            try
            {
                while (updated < 1 && currentAttempt < attemptsBeforeFailure)
                {
                    updated = Update(connection, updateSql);
                    if (updated < 1)
                    {
                        currentAttempt++;
                        System.Threading.Thread.Sleep(500);
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, exc,
                    MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }

            return updated;
        }

        /// <summary>
        /// Returns the first column of the first row as an int, or -1 when there is no value or the
        /// connection is closed.
        /// </summary>
        public static int SelectId(OleDbConnection connection, string selectSql, OleDbTransaction trans = null)
        {
            return SelectNumber(connection, selectSql, -1, trans);
        }

        /// <summary>
        /// Same call as SelectId, so a count query that returns nothing yields -1 and not 0.
        /// </summary>
        public static int SelectCount(OleDbConnection connection, string selectSql, OleDbTransaction trans = null)
        {
            return SelectNumber(connection, selectSql, -1, trans);
        }

        /// <summary>
        /// No row, a closed connection, an error or DBNull give defaultValue; otherwise the value
        /// goes through ReadDBInteger with that same default, so "abc" also yields -1, and a double
        /// 2.5 becomes 2 through Convert's rounding.
        /// </summary>
        public static int SelectNumber(OleDbConnection connection, string selectSql, int defaultValue = -1, OleDbTransaction trans = null)
        {
            object record = null;

            record = SelectObject(connection, selectSql, trans);
            if (record == null || record == DBNull.Value)
            {
                return defaultValue;
            }
            else
            {
                return ReadDBInteger(record, defaultValue);
            }
        }
        
        /// <summary>
        /// Defaults as in SelectNumber, but ReadDBDouble does not catch conversion errors, so a
        /// result that is not a number throws to the caller.
        /// </summary>
        public static double SelectDouble(OleDbConnection connection, string selectSql, double defaultValue = -1, OleDbTransaction trans = null)
        {
            object record = null;

            record = SelectObject(connection, selectSql, trans);
            if (record == null || record == DBNull.Value)
            {
                return defaultValue;
            }
            else
            {
                return ReadDBDouble(record, defaultValue);
            }
        }

        /// <summary>
        /// Defaults as in SelectNumber; conversion errors from ReadDBDecimal propagate to the
        /// caller.
        /// </summary>
        public static decimal SelectDecimal(OleDbConnection connection, string selectSql, decimal defaultValue = -1, OleDbTransaction trans = null)
        {
            object record = null;

            record = SelectObject(connection, selectSql, trans);
            if (record == null || record == DBNull.Value)
            {
                return defaultValue;
            }
            else
            {
                return ReadDBDecimal(record, defaultValue);
            }
        }

        /// <summary>
        /// Numeric results convert as non-zero true; strings must be "True" or "False", and any
        /// other text throws to the caller.
        /// </summary>
        public static bool SelectBool(OleDbConnection connection, string selectSql, bool defaultValue = false, OleDbTransaction trans = null)
        {
            object record = null;

            record = SelectObject(connection, selectSql, trans);
            if (record == null || record == DBNull.Value)
            {
                return defaultValue;
            }
            else
            {
                return ReadDBBool(record, defaultValue);
            }
        }

        /// <summary>
        /// The value is trimmed by ReadDBString's default.
        /// </summary>
        public static string SelectString(OleDbConnection connection, string selectSql, string defaultValue = "", OleDbTransaction trans = null)
        {
            object record = null;

            record = SelectObject(connection, selectSql,trans);
            if (record == null || record == DBNull.Value)
            {
                return defaultValue;
            }
            else
            {
                return ReadDBString(record, defaultValue);
            }
        }

        /// <summary>
        /// Only null or DBNull gives defaultValue; any other value goes through the DateTime branch
        /// of ReadDBDate, which can also return DateTime.MinValue.
        /// </summary>
        public static DateTime SelectDate(OleDbConnection connection, string selectSql, DateTime defaultValue = default(DateTime), OleDbTransaction trans = null)
        {
            object record = null;

            record = SelectObject(connection, selectSql,trans);
            if (record == null || record == DBNull.Value)
            {
                return defaultValue;
            }
            else
            {
                return ReadDBDate(record);
            }
        }

        /// <summary>
        /// ExecuteScalar returns the first column of the first row, null when there are no rows,
        /// and DBNull when that column is null; a closed connection or a logged error also return
        /// null.
        /// </summary>
        public static object SelectObject(OleDbConnection connection, string selectSql, OleDbTransaction trans = null)
        {
            OleDbCommand oleDbCommand = null;

            object record = null;

            try
            {
                if (ConnectionIsOpen(connection))
                {
                    if (trans == null)
                    {
                        oleDbCommand = new OleDbCommand(selectSql, connection);
                    }
                    else
                    {
                        oleDbCommand = new OleDbCommand(selectSql, connection, trans);
                    }

                    record = oleDbCommand.ExecuteScalar();
                    oleDbCommand.Dispose();
                }
            }
            catch (Exception exc)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, exc,
                    MethodBase.GetCurrentMethod().DeclaringType.Name,
                    MethodBase.GetCurrentMethod().Name));
            }
            finally
            {
                oleDbCommand = null;
            }

            return record;
        }

        /// <summary>
        /// Extension method on object. DBNull becomes defaultValue, but a null value passes through
        /// ReadDBObject unchanged and Convert.ToString turns it into an empty string. Trimming
        /// applies to the default as well.
        /// </summary>
        public static string ReadDBString(this object databaseValue, string defaultValue = "", bool trim = true)
        {
            if (trim)
            {
                return Convert.ToString(ReadDBObject(databaseValue, defaultValue)).Trim();
            }
            return Convert.ToString(ReadDBObject(databaseValue, defaultValue));
        }

        #region ReadDB Methods
        /// <summary>
        /// Converts through Int16 and widens the result to int; values outside the short range
        /// throw OverflowException, which is not caught here.
        /// </summary>
        public static int ReadDBShort(object databaseValue, short defaultValue = 0)
        {
            return Convert.ToInt16(ReadDBObject(databaseValue, defaultValue));
        }
        
        /// <summary>
        /// Any conversion failure, such as text, overflow or an unsupported type, returns
        /// defaultValue; a null value converts to 0.
        /// </summary>
        public static int ReadDBInteger(object databaseValue, int defaultValue = 0)
        {
            try
            {
                return Convert.ToInt32(ReadDBObject(databaseValue, defaultValue));
            }
            catch
            {
                return defaultValue;
            }
        }
        
        /// <summary>
        /// DBNull gives defaultValue; conversion errors are not caught.
        /// </summary>
        public static double ReadDBDouble(object databaseValue, double defaultValue = 0)
        {
            return Convert.ToDouble(ReadDBObject(databaseValue, defaultValue));
        }
        
        /// <summary>
        /// DBNull gives defaultValue; conversion errors are not caught.
        /// </summary>
        public static decimal ReadDBDecimal(object databaseValue, decimal defaultValue = 0)
        {
            return Convert.ToDecimal(ReadDBObject(databaseValue, defaultValue));
        }
    
        /// <summary>
        /// DBNull gives defaultValue; conversion errors are not caught.
        /// </summary>
        public static bool ReadDBBool(object databaseValue, bool defaultValue = false)
        {
            return Convert.ToBoolean(ReadDBObject(databaseValue, defaultValue));
        }
        
        /// <summary>
        /// Formats a non-DBNull value with format in the current culture; DBNull returns
        /// defaultValue unformatted.
        /// </summary>
        public static string ReadDBDate(object databaseValue, string format, string defaultValue = "")
        {
            if (databaseValue != DBNull.Value)
            {
                return Convert.ToDateTime(databaseValue).ToString(format);
            }
            else
            {
                return defaultValue;
            }
        }
        
        /// <summary>
        /// DBNull or a value whose text is empty gives DateTime.MinValue, which serves as the
        /// empty-date marker that SaveDBDate turns back into NULL.
        /// </summary>
        public static DateTime ReadDBDate(object databaseValue, bool isString = false)
        {
            if (!((databaseValue == DBNull.Value)) & !string.IsNullOrEmpty(databaseValue.ToString()))
            {
                string dateString;
                DateTime outputDateTime;
                if (isString)
                {
                    dateString = null;
                    dateString = Convert.ToString(databaseValue).Trim();
                    if ((dateString.Length == 8))
                    {
                        // An eight-character string is read as yyyyMMdd and rearranged to
                        // dd/MM/yyyy, e.g. "20240315" becomes "15/03/2024"; parsing uses that
                        // exact format whatever the current culture.
                        dateString = dateString.Substring(6, 2) + "/" + dateString.Substring(4, 2) + "/" + dateString.Substring(0, 4);
                        outputDateTime = DateTime.MinValue;
                        // If parsing fails, e.g. "20241345" with month 13, outputDateTime is left
                        // at DateTime.MinValue, so the marker is returned.
                        DateTime.TryParseExact(dateString, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out outputDateTime);
                        return outputDateTime;
                    }
                    else
                    {
                        // Strings of any length other than eight are treated as no date.
                        return DateTime.MinValue;
                    }
                }
                else
                {
                    // assume it's of datetime type..
                    DateTime result = default(DateTime);
                    result = System.Convert.ToDateTime(databaseValue);
                    // A stored value with exactly this tick count is reported as
                    // DateTime.MinValue, the same marker used for null.
                    if (result.Ticks == 599264352000000000L)
                    {
                        return DateTime.MinValue;
                    }
                    else
                    {
                        return result;
                    }
                }
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Only DBNull is replaced by defaultValue; null and every other value are returned
        /// unchanged for the caller to convert.
        /// </summary>
        public static object ReadDBObject(object databaseValue, object defaultValue)
        {
            try
            {
                if (databaseValue != DBNull.Value)
                {
                    return databaseValue;
                }
            }
            catch (Exception exc)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, exc,
                    MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
            //or useful defaults
            return defaultValue;
        }

        #endregion

        #region SaveDB Methods

        // these methods expect the value to be passed by reference..
        // to be used after the variables are read from user controls..
        // and want to verify before saving to database..

        public static string SaveDBDate(ref DateTime dteDate, bool blnAddHash = true)
        {
            // DateTime.MinValue, the empty marker from ReadDBDate, becomes the SQL literal NULL
            // without quotes or hashes.
            if (dteDate == DateTime.MinValue)
            {
                return "NULL";
            }

            if (blnAddHash)
            {
                // The hashes are copied literally and enclose a Jet date literal; the month
                // abbreviation follows the current culture, e.g. 15 March 2024 gives "#15 Mar
                // 2024#" under English. The ref argument is not modified.
                return dteDate.ToString("#dd MMM yyyy#");
            }
            else
            {
                return dteDate.ToString("dd MMM yyyy");
            }
        }

        /// <summary>
        /// Returns the literal "1" for true and "0" for false, for use inside SQL text.
        /// </summary>
        public static string SaveDBBool(ref bool blnValue)
        {
            if (!blnValue)
            {
                return "0";
            }
            else
            {
                return "1";
            }
        }

        #endregion

        public static void CreateView(string queryName, string querySql, string companyDBLocation)
        {
            // DAO objects are used because saved queries are created here through DAO's QueryDefs
            // rather than through OLE DB.
            DAO.DBEngine engine = null;
            DAO.Workspace workspace = null;
            DAO.Database database = null;

            try
            {
                engine = new DAO.DBEngine();
                // The workgroup file is taken from the folder holding the database file, not from
                // an install directory as in OpenConnection.
                engine.SystemDB = System.IO.Path.GetDirectoryName(companyDBLocation) + "\\SYSTEM.MDW";

                // The workspace logs on with the same user and password as the OLE DB connections.
                workspace = engine.CreateWorkspace("ViewWorkspace", DB_USER, DB_PASS, System.Reflection.Missing.Value);

                engine.Workspaces.Append(workspace);

                database = workspace.OpenDatabase(companyDBLocation, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);

                bool existsAlready = false;
                // Finds an existing query by exact, case-sensitive name comparison.
                foreach (DAO.QueryDef query in database.QueryDefs)
                {
                    if (query.Name == queryName)
                    {
                        existsAlready = true;
                        break;
                    }
                }

                if (existsAlready == true)
                {
                    DAO.QueryDef existingDef = null;
                    existingDef = database.OpenQueryDef(queryName);
                    // Both texts are passed through Tools.GetFormattedSQL before comparing, and
                    // the query is dropped and recreated only when they differ, so an unchanged
                    // definition is left in place.
                    if (Tools.GetFormattedSQL((string)existingDef.SQL) != Tools.GetFormattedSQL(querySql))
                    {
                        database.DeleteQueryDef(queryName);
                        database.CreateQueryDef(queryName, querySql);
                    }
                }
                else
                {
                    // A new query is created when none of that name exists.
                    database.CreateQueryDef(queryName, querySql);
                }


                // Database and workspace are closed only on this success path; after a logged
                // error the finally block just clears the references.
                database.Close();
                workspace.Close();
            }
            catch (Exception exc1)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, exc1,
                    MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
            finally
            {
                database = null;
                workspace = null;
                engine = null;
            }
        }

    }

}
