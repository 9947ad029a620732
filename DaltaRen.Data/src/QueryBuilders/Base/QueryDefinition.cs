/*
 * Carries the query text plus an optional schema name, which is null when only the query is given;
 * Parameters stays null until its setter is called.
 */
using System.Collections.Generic;

namespace DaltaRen.Data.QueryBuilders.Base
{
    public class QueryDefinition
    {
        public QueryDefinition(string query)
        {
            Query = query;
            Schema = null;
        }

        public QueryDefinition(string query, string schema)
        {
            Query = query;
            Schema = schema;
        }

        public string Query { get; set; }
        public string Schema { get; set; }
        public Dictionary<string, object> Parameters { get; set; }
    }
}
