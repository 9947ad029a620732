using ReportEngine.Common.Enums;

namespace ReportEngine.Common.Utilities
{
    /// <summary>
    /// One query with the database type it applies to and a key to look it up by.
    /// </summary>
    public class SQLStatement
    {
        public string SQL { get; set; }
        public string Key { get; set; }
        public DBType DBase { get; set; }

        /// <summary>
        /// Bool value indicating would a where clause be required in this statement
        /// </summary>
        public bool IncludeWhere { get; set; }

        /// <summary>
        /// Bool value indicating whether optional tables should be included in the query e.g. MISC etc 
        /// </summary>
        public bool IncludeOptionalTables { get; set; }

        /// <summary>
        /// The shorter constructors leave IncludeWhere and IncludeOptionalTables false.
        /// </summary>
        public SQLStatement(DBType dBase, string key, string sql)
        {
            DBase = dBase;
            SQL = sql;
            Key = key;
            IncludeWhere = false;
            IncludeOptionalTables = false;
        }

        public SQLStatement(DBType dBase, string key, string sql, bool includeWhere)
        {
            DBase = dBase;
            SQL = sql;
            Key = key;
            IncludeWhere = includeWhere;
            IncludeOptionalTables = false;
        }

        public SQLStatement(DBType dBase, string key, string sql, bool includeWhere, bool includeOptionalTables)
        {
            DBase = dBase;
            SQL = sql;
            Key = key;
            IncludeWhere = includeWhere;
            IncludeOptionalTables = includeOptionalTables;
        }
    }
}
