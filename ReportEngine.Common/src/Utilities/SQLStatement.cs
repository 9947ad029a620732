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

        /// <summary>
        /// Bool value indicating whether the statement's own select fields stand as written
        /// </summary>
        public bool OverrideSelectFields { get; set; }

        /// <summary>
        /// joins marks a statement whose joined tables are optional ones (IncludeOptionalTables).
        /// </summary>
        public SQLStatement(DBType dBase, string key, string sql, bool includeWhere = false, bool includeOptionalTables = false, bool joins = false, bool overrideSelectFields = false)
        {
            DBase = dBase;
            SQL = sql;
            Key = key;
            IncludeWhere = includeWhere;
            IncludeOptionalTables = includeOptionalTables || joins;
            OverrideSelectFields = overrideSelectFields;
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
