// Stand-in for the DAO COM library: an Access database's saved queries (QueryDefs) read and
// written as Jet views through OleDb, signed in with the workspace's user and workgroup file.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace DAO
{
    public class DBEngine
    {
        public DBEngine()
        {
            Workspaces = new Workspaces();
        }

        /// <summary>The workgroup information file (SYSTEM.MDW).</summary>
        public string SystemDB { get; set; }

        public Workspaces Workspaces { get; private set; }

        /// <summary>
        /// The stub ignores name and useType, so the workspace gets no name, unlike DAO, where name
        /// becomes the Workspace's Name.
        /// </summary>
        public Workspace CreateWorkspace(string name, string userName, string password, object useType)
        {
            return new Workspace(this, userName, password);
        }
    }

    public class Workspaces : List<Workspace>
    {
        public void Append(Workspace workspace)
        {
            Add(workspace);
        }
    }

    public class Workspace
    {
        private readonly DBEngine engine;
        private readonly string userName;
        private readonly string password;

        internal Workspace(DBEngine engine, string userName, string password)
        {
            this.engine = engine;
            this.userName = userName;
            this.password = password;
        }

        public Database OpenDatabase(string name, object options, object readOnly, object connect)
        {
            var connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + name +
                ";Jet OLEDB:System Database=" + engine.SystemDB + ";User Id=" + userName + ";Password=" + password);
            connection.Open();
            return new Database(connection);
        }

        /// <summary>
        /// Empty in this stub, so databases opened through it stay open until Database.Close,
        /// unlike DAO, where closing a Workspace also closes its open databases.
        /// </summary>
        public void Close()
        {
        }
    }

    public class Database
    {
        private readonly OleDbConnection connection;

        internal Database(OleDbConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>The saved select queries, read from the Views schema.</summary>
        public IEnumerable<QueryDef> QueryDefs
        {
            get
            {
                return connection.GetOleDbSchemaTable(OleDbSchemaGuid.Views, null).Rows.Cast<DataRow>()
                    .Select(r => new QueryDef { Name = (string)r["TABLE_NAME"], SQL = Convert.ToString(r["VIEW_DEFINITION"]) }).ToList();
            }
        }

        public QueryDef OpenQueryDef(string name)
        {
            return QueryDefs.First(q => q.Name == name);
        }

        public QueryDef CreateQueryDef(string name, string sqlText)
        {
            Execute("CREATE VIEW [" + name + "] AS " + sqlText);
            return new QueryDef { Name = name, SQL = sqlText };
        }

        public void DeleteQueryDef(string name)
        {
            Execute("DROP VIEW [" + name + "]");
        }

        public void Close()
        {
            connection.Close();
        }

        private void Execute(string sql)
        {
            using (var command = new OleDbCommand(sql, connection))
                command.ExecuteNonQuery();
        }
    }

    public class QueryDef
    {
        public string Name { get; set; }
        public object SQL { get; set; }
    }
}
