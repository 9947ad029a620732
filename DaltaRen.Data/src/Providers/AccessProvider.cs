/*
 * Runs reads, inserts, updates and deletes against an OLE DB data source, building its connection
 * string from key-value properties handed to the base class. Each call opens its own connection,
 * runs one command or a pair, and disposes of the command and connection in a finally block, so no
 * connection is held between calls. Read returns the first table filled by a data adapter, Create
 * can run an insert followed by an ID query on one connection, and Update and Delete run a single
 * non-query. Failures are rethrown to the caller; the non-query and scalar paths first store them
 * in lastException.
 */
using DaltaRen.Data.Providers.Base;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace DaltaRen.Data.Providers
{
    //AccessProvider class derives from BaseProvider and implements IProvider
    public class AccessProvider : BaseProvider, IProvider
    {
        public AccessProvider(KeyValuePair<string, object>[] ConnectionProperties) : base(ConnectionProperties) { }

        #region IProvider Implementation

        /// <summary>
        /// Merges the new properties into the existing set and rebuilds the connection string.
        /// Later calls pick up the change because every command reads connectionString when it
        /// starts.
        /// </summary>
        public void ChangeConnection(KeyValuePair<string, object>[] NewConnectionProperties)
        {
            changeConnection(NewConnectionProperties);
        }

        /// <summary>
        /// Picks the overload by whether Parameters is null; an empty dictionary still takes the
        /// parameter path and adds nothing. Returns null when the query yields no table, so callers
        /// must check for null as well as for zero rows.
        /// </summary>
        public System.Data.DataTable Read(QueryDefinition queryDef)
        {
            //Execute Query
            DataSet resultsData;

            if (queryDef.Parameters == null)
                resultsData = ExecuteCommandWithResults(queryDef.Query);
            else
                resultsData = ExecuteCommandWithResults(queryDef.Query, queryDef.Parameters);

            //Get First Table
            if (resultsData != null && resultsData.Tables.Count > 0)
                return resultsData.Tables[0];
            else
                return null;
        }

        public object[] Create(QueryDefinition queryDef)
        {
            // The query text may hold two statements separated by a null character: the insert
            // first and the ID query second.
            string[] queries = queryDef.Query.Split('\0');

            // STAY DEFAULT TO AVOID CONFLICT WITH THIS CALL UNLESS THERE ARE SPECIFIC CHANCES NEEDED
            if (queries.Length >= 2)
            {
                // The insert runs on the ID query's connection, so the ID query can see the insert.
                // A null result comes back as a null ID inside the array.
                int? lastID = ExecuteScalarCommand<int?>(queries[1], queries[0]);
                // The single-element array carries the new ID back to the caller.
                return new object[] { lastID };
            }
            else
            {
                // With no separator there is no ID to fetch, so null is returned instead of an
                // array.
                this.ExecuteCommand(queries[0]);
                return null;
            }
        }

        /// <summary>
        /// ExecuteCommand either returns true or throws, so this returns true whenever it returns.
        /// The same holds for Delete.
        /// </summary>
        public bool Update(QueryDefinition queryDef)
        {
            return this.ExecuteCommand(queryDef.Query);
        }

        public bool Delete(QueryDefinition queryDef)
        {
            return this.ExecuteCommand(queryDef.Query);
        }

        #endregion END OF IProvider Implementation

        #region Build Connection String

        /// <summary>
        /// Each property becomes one connection-string keyword, in array order. The base
        /// constructor calls this before any AccessProvider constructor body runs, and
        /// changeConnection calls it again after each change.
        /// </summary>
        protected override string buildConnectionString(KeyValuePair<string, object>[] ConnectionProperties)
        {
            OleDbConnectionStringBuilder connectionStringBuilder = new OleDbConnectionStringBuilder();
            foreach (KeyValuePair<string, object> currentProperty in ConnectionProperties)
            {
                connectionStringBuilder.Add(currentProperty.Key, currentProperty.Value);
            }
            return connectionStringBuilder.ConnectionString;
        }

        #endregion Build Connection String

        #region Execute Command

        /// <summary>
        /// Opens a fresh connection, runs the statement as a non-query and closes it. The
        /// affected-row count from ExecuteNonQuery is discarded.
        /// </summary>
        private bool ExecuteCommand(string command)
        {
            OleDbConnection DbConnection = null;
            OleDbCommand blobDbCommand = null;
            string connectionStr = "";

            bool successResult = true;

            connectionStr = this.connectionString;

            try
            {
                DbConnection = new OleDbConnection(connectionStr);

                blobDbCommand = new OleDbCommand(command, DbConnection);
                DbConnection.Open();

                blobDbCommand.ExecuteNonQuery();

                DbConnection.Close();
            }
            catch (Exception error)
            {
                // Records the error for later inspection before rethrowing it.
                this.lastException = error;
                successResult = false;
                throw error;
            }
            finally
            {
                // Disposal runs on both paths. Each object is checked for null because
                // construction or opening may fail before it is assigned.
                if (blobDbCommand != null)
                    blobDbCommand.Dispose();
                if (DbConnection != null)
                    DbConnection.Dispose();
            }

            return successResult;
        }

        /// <summary>
        /// Returns the first column of the first row cast to T. A failed cast is caught, recorded
        /// and rethrown like any database error.
        /// </summary>
        private T ExecuteScalarCommand<T>(string commandString, string precedingCommand = null)
        {
            OleDbConnection DbConnection = null;
            OleDbCommand blobDbCommand = null;

            T result;

            try
            {
                DbConnection = new OleDbConnection(this.connectionString);

                blobDbCommand = new OleDbCommand(commandString, DbConnection);
                DbConnection.Open();

                // A preceding command runs first on the same connection.
                if (precedingCommand != null)
                    using (OleDbCommand precedingDbCommand = new OleDbCommand(precedingCommand, DbConnection))
                        precedingDbCommand.ExecuteNonQuery();

                result = (T)blobDbCommand.ExecuteScalar();

                DbConnection.Close();
            }

            catch (Exception error)
            {
                this.lastException = error;
                throw error;
            }
            finally
            {
                if (blobDbCommand != null)
                    blobDbCommand.Dispose();
                if (DbConnection != null)
                    DbConnection.Dispose();
            }

            return result;
        }

        #endregion Execute Command

        #region Execure Command With Results

        /// <summary>
        /// Fills a new DataSet from the command, one table per result set returned. Read uses only
        /// the first table.
        /// </summary>
        private DataSet ExecuteCommandWithResults(string command)
        {
            OleDbConnection DbConnection = null;
            OleDbCommand blobDbCommand = null;
            OleDbDataAdapter blobDbAdapter = null;
            DataSet results = null;
            string connectionStr = this.connectionString;

            try
            {
                DbConnection = new OleDbConnection(connectionStr);

                blobDbCommand = new OleDbCommand(command, DbConnection);
                DbConnection.Open();

                blobDbAdapter = new OleDbDataAdapter();
                blobDbAdapter.SelectCommand = blobDbCommand;
                results = new DataSet();
                blobDbAdapter.Fill(results);
            }
            catch (Exception error)
            {
                // Unlike the non-query and scalar paths, this one does not record errors in
                // lastException before rethrowing.
                results = null;
                throw error;
            }
            finally
            {
                if (blobDbAdapter != null)
                    blobDbAdapter.Dispose();
                if (blobDbCommand != null)
                    blobDbCommand.Dispose();
                if (DbConnection != null)
                {
                    // Fill leaves an already open connection open, so it is closed here before
                    // disposal.
                    DbConnection.Close();
                    DbConnection.Dispose();
                }
            }

            return results;
        }

        private DataSet ExecuteCommandWithResults(string command, Dictionary<String, object> parameters)
        {
            OleDbConnection DbConnection = null;
            OleDbCommand blobDbCommand = null;
            OleDbDataAdapter blobDbAdapter = null;
            DataSet results = null;
            string connectionStr = this.connectionString;

            try
            {
                DbConnection = new OleDbConnection(connectionStr);

                blobDbCommand = new OleDbCommand(command, DbConnection);

                // OLE DB binds parameters by position rather than by name. They are added in the
                // dictionary's enumeration order, and that order must match the placeholders in
                // the query.
                foreach (KeyValuePair<string, object> parameter in parameters)
                    blobDbCommand.Parameters.AddWithValue(parameter.Key, parameter.Value);

                // Parameters are attached before the connection opens, since the command only
                // needs them when Fill runs it.
                DbConnection.Open();

                blobDbAdapter = new OleDbDataAdapter();
                blobDbAdapter.SelectCommand = blobDbCommand;
                results = new DataSet();
                blobDbAdapter.Fill(results);
            }
            catch (Exception error)
            {
                results = null;
                throw error;
            }
            finally
            {
                if (blobDbAdapter != null)
                    blobDbAdapter.Dispose();
                if (blobDbCommand != null)
                    blobDbCommand.Dispose();
                if (DbConnection != null)
                {
                    DbConnection.Close();
                    DbConnection.Dispose();
                }
            }

            return results;
        }

        #endregion Execure Command With Results
    }
}
