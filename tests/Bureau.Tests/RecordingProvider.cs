/*
 * Stands in for the data provider in repository tests. Every query text it receives is recorded in
 * order. Reads are answered with tables the test queues beforehand, and writes report success.
 * Table builds those tables from rows of values.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Base;

namespace Bureau.Tests
{
    /// <summary>
    /// Provider that keeps the query texts it is handed and answers reads with the rows queued.
    /// </summary>
    internal class RecordingProvider : IProvider
    {
        /// <summary>
        /// Every Read, Create, Update and Delete appends its query text here, so a test can assert
        /// the exact sequence.
        /// </summary>
        internal readonly List<string> Queries = new List<string>();
        /// <summary>
        /// Each Read takes the next queued table. When the queue is empty, Read returns null, which
        /// repositories see as no rows.
        /// </summary>
        internal readonly Queue<DataTable> Reads = new Queue<DataTable>();

        /// <summary>
        /// Column types come from the first row: a null there gives a string column. Null values
        /// become DBNull. An empty rows array fails on rows[0].
        /// </summary>
        internal static DataTable Table(params object[][] rows)
        {
            var table = new DataTable();
            foreach (var value in rows[0])
                table.Columns.Add("", value == null ? typeof(string) : value.GetType());
            foreach (var row in rows)
                table.Rows.Add(row.Select(v => v ?? System.DBNull.Value).ToArray());
            return table;
        }

        public void ChangeConnection(KeyValuePair<string, object>[] NewConnectionProperties) { }

        public DataTable Read(QueryDefinition query)
        {
            Queries.Add(query.Query);
            return Reads.Count > 0 ? Reads.Dequeue() : null;
        }

        public object[] Create(QueryDefinition query)
        {
            Queries.Add(query.Query);
            // Every create reports 41 as the new id. RuleTests expects exactly that from
            // CreateItem.
            return new object[] { 41 };
        }

        public bool Update(QueryDefinition query)
        {
            Queries.Add(query.Query);
            return true;
        }

        public bool Delete(QueryDefinition query)
        {
            Queries.Add(query.Query);
            return true;
        }
    }
}
