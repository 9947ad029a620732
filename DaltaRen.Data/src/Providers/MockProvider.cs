#region NameSpaces
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DaltaRen.Data.Providers.Base;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Base;
#endregion

namespace DaltaRen.Data.Providers
{
    /// <summary>
    /// Provider that reads sample data from XML files instead of a database. The folder comes from
    /// the "data source" connection property, and writes do not change any files.
    /// </summary>
    public class MockProvider : BaseProvider, IProvider
    {
        /// <summary>
        /// The folder in which files are located.
        /// </summary>
        private string sourceFolder { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ConnectionProperties"></param>
        public MockProvider(KeyValuePair<string, object>[] ConnectionProperties)
            : base(ConnectionProperties)
        {
            
        }

        /// <summary>
        /// Change the connection dynamicly
        /// </summary>
        /// <param name="NewConnectionProperties">New connection properties to use</param>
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
            // Reading uses queryDef.Schema, not the query text, to pick the file. For example,
            // data source "C:\Mock\" and schema "Company" read "C:\Mock\Company.xsd" and
            // "C:\Mock\Company.xml".
            DataSet res = ExecuteCommandWithResults(queryDef);
            if (res != null && res.Tables.Count > 0)
            {
                // Only the first table of the loaded set is returned, and null is returned when
                // the files define no tables.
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
            ExecuteCommand(queryDef.Query);
            return true;
        }

        /// <summary>
        /// Perform delete command of specified objects.
        /// </summary>
        /// <param name="queryDef">Query definition information.</param>
        /// <returns>True if success, False if fail.</returns>
        public bool Delete(QueryDefinition queryDef)
        {
            ExecuteCommand(queryDef.Query);
            return true;
        }

        /// <summary>
        /// Build a connection string
        /// </summary>
        protected override string buildConnectionString(KeyValuePair<string, object>[] ConnectionProperties)
        {
            // Only the "data source" key is used, matched without regard to case, and other keys
            // are ignored. If the key appears twice the last value wins. With no such key the
            // result is an empty string, and a non-string value makes the cast throw.
            string sConnectionString = "";
            foreach (KeyValuePair<string, object> u in ConnectionProperties)
            {
                switch (u.Key.ToLower())
                {
                    case "data source":
                        sConnectionString = (string)u.Value;
                        break;
                    default:
                        break;
                }
            }

            return sConnectionString;
        }

        /// <summary>
        /// Execute specified SQL command in database.
        /// </summary>
        /// <param name="command">Command to execute.</param>
        /// <returns>True if success, False if fail.</returns>
        private bool ExecuteCommand(string command)
        {
            return false;
        }

        /// <summary>
        /// Execute specified SQL command in database and return obtained output. Used for data reading not data alteration.
        /// </summary>
        /// <param name="querydef">SQL command to execute.</param>
        /// <returns>Obtained data.</returns>
        private DataSet ExecuteCommandWithResults(QueryDefinition querydef)
        {
            DataSet ds = null;

            // The folder and schema are joined by plain concatenation, so the folder value must
            // end with a path separator.
            string xml = connectionString + querydef.Schema + ".xml";
            string xsd = connectionString + querydef.Schema + ".xsd";

            // File and format errors reach the caller as exceptions; this provider does not return
            // null for them.
            try
            {
                ds = new DataSet();
                // The schema is loaded before the data so that columns take the XSD types rather
                // than types inferred from the XML.
                ds.ReadXmlSchema(xsd);
                ds.ReadXml(xml);
            }
            catch (Exception ex)
            {
                ds = null;
                throw ex;
            }
            return ds;
        }
    }
}
