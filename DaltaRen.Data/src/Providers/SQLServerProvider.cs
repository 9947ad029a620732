using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DaltaRen.Data.Providers.Base;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Base;

namespace DaltaRen.Data.Providers
{
    /// <summary>
    /// Provider that runs query text against SQL Server through ADO.NET. Every call opens and
    /// disposes its own connection.
    /// </summary>
    public class SQLServerProvider : BaseProvider, IProvider
    {
        
        /// <summary>
        /// SQLServerProvider constructor
        /// </summary>
        /// <param name="ConnectionProperties">Array of connection properties as Key/Value(s)</param>
        public SQLServerProvider(KeyValuePair<string, object>[] ConnectionProperties):base(ConnectionProperties)
        {
            
        }

        /// <summary>
        /// Change the connection dynamicaly
        /// </summary>
        /// <param name="NewConnectionProperties"></param>
        public void ChangeConnection(KeyValuePair<string, object>[] NewConnectionProperties)
        {
            changeConnection(NewConnectionProperties);
        }

        /// <summary>
        /// Perform read query on selected table.
        /// </summary>
        /// <param name="queryDef">Query definition information.</param>
        /// <returns>DataTable object containing queried data.</returns>
        public DataTable Read(QueryDefinition queryDef)
        {
            // Only queryDef.Query is run, and Schema is ignored. A failed query and a query
            // returning no tables both come back as null.
            DataSet res = ExecuteCommandWithResults(queryDef.Query);
            if (res != null && res.Tables.Count > 0)
            {
                return res.Tables[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Pefrom insert command of specified objects.
        /// </summary>
        /// <param name="queryDef">Query definition information.</param>
        /// <returns>Array of new created indexes.</returns>
        public object[] Create(QueryDefinition queryDef)
        {
            object[] ids = { 0 };
            return ids;
        }

        /// <summary>
        /// Perform update command of specified objects.
        /// </summary>
        /// <param name="queryDef">Query definition information.</param>
        /// <returns>True if success, False if fail.</returns>
        public bool Update(QueryDefinition queryDef)
        {
            return ExecuteCommand(queryDef.Query);
        }

        /// <summary>
        /// Perform delete command of specified objects.
        /// </summary>
        /// <param name="queryDef">Query definition information.</param>
        /// <returns>True if success, False if fail.</returns>
        public bool Delete(QueryDefinition queryDef)
        {
            return ExecuteCommand(queryDef.Query);
        }

        /// <summary>
        /// Build a connection string
        /// </summary>
        protected override string buildConnectionString(KeyValuePair<string, object>[] ConnectionProperties)
        {
            // Each property goes through SqlConnectionStringBuilder.Add, which throws
            // ArgumentException for a keyword it does not recognise. Keys must therefore be SQL
            // Server keywords such as "Data Source" or "Initial Catalog".
            SqlConnectionStringBuilder s = new SqlConnectionStringBuilder();
            foreach (KeyValuePair<string, object> u in ConnectionProperties)
            {
                s.Add(u.Key, u.Value);
            }
            return s.ConnectionString;
        }

        /// <summary>
        /// Execute specified SQL command in database.
        /// </summary>
        /// <param name="command">Command to execute.</param>
        /// <returns>True if success, False if fail.</returns>
        private bool ExecuteCommand(string command)
        {
            // Errors are not thrown here. The exception is kept in lastException and false is
            // returned.
            SqlConnection connection = null;
            SqlCommand sqlCommand = null;
            string connectionString = "";
            bool result = true;
            connectionString = this.connectionString;

            try
            {
                connection = new SqlConnection(connectionString);
                sqlCommand = new SqlCommand(command, connection);
                connection.Open();
                sqlCommand.ExecuteNonQuery();
                connection.Close();
            }
            catch (Exception ex)
            {
                lastException = ex;
                result = false;
            }
            finally
            {
                // Disposal runs whether or not the command succeeded, and disposing the connection
                // also closes it when Close was skipped by an exception.
                if (sqlCommand != null)
                    sqlCommand.Dispose();
                if (connection != null)
                    connection.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Execute specified SQL command in database and return obtained output. Used for data reading not data alteration.
        /// </summary>
        /// <param name="command">SQL command to execute.</param>
        /// <returns>Obtained data.</returns>
        private DataSet ExecuteCommandWithResults(string command)
        {
            SqlConnection connection = null;
            SqlCommand sqlCommand = null;
            SqlDataAdapter adapter = null;
            DataSet ds = null;
            string connectionString = "";
            connectionString = this.connectionString;

            try
            {
                connection = new SqlConnection(connectionString);
                sqlCommand = new SqlCommand(command, connection);
                // The connection is opened here, so Fill leaves it open, and the finally block has
                // to close it.
                connection.Open();
                adapter = new SqlDataAdapter();
                adapter.SelectCommand = sqlCommand;

                ds = new DataSet();
                adapter.Fill(ds);
            }
            catch
            {
                // Every error is swallowed, and unlike ExecuteCommand, lastException is not set,
                // so the caller sees only null.
                ds = null;
            }
            finally
            {
                if (adapter != null)
                    adapter.Dispose();

                if (sqlCommand != null)
                    sqlCommand.Dispose();
                if (connection != null)
                {
                    connection.Close();
                    connection.Dispose();
                }
            }
            return ds;
        }

        /// <summary>
        /// Execute specified SQL command in database and update the current data object
        /// </summary>
        /// <param name="command">SQL command to execute.</param>
        /// <returns>True if success, False if fail.</returns>
        private bool ExecuteSQLCommandWithUpdate(string target, string command, List<SqlParameter> parameters, DataSet data)
        {
            // Runs command as the adapter's UpdateCommand once for each modified row in data, so
            // the parameters should map to source columns of those rows.
            SqlConnection connection = null;
            SqlCommand sqlCommand = null;
            SqlDataAdapter adapter = null;
            string connectionString = this.connectionString;
            bool result = true;

            try
            {
                connection = new SqlConnection(connectionString);
                sqlCommand = new SqlCommand(command, connection);
                connection.Open();
                adapter = new SqlDataAdapter();
                adapter.UpdateCommand = sqlCommand;
                // A SqlParameter can belong to only one command's collection at a time, so the
                // same list cannot be added to another command while this one holds it.
                foreach (SqlParameter param in parameters)
                {
                    adapter.UpdateCommand.Parameters.Add(param);
                }
                adapter.Update(data);
            }
            catch
            {
                // Errors are swallowed and lastException is left unchanged.
                result = false;
            }
            finally
            {
                if (adapter != null)
                    adapter.Dispose();
                if (sqlCommand != null)
                    sqlCommand.Dispose();
                if (connection != null)
                {
                    connection.Close();
                    connection.Dispose();
                }
            }
            return result;
        }



    }
}
