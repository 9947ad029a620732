namespace DaltaRen.Data.Providers.Interfaces
{
    using System.Collections.Generic;
    using System.Data;

    using DaltaRen.Data.QueryBuilders.Base;

    /// <summary>
    /// Data access for any backend. Each call runs a QueryDefinition built by an IQueryBuilder.
    /// Read returns rows as a DataTable, Create returns an object array, and Update and Delete
    /// report success as a bool. ChangeConnection takes name/value pairs describing the new
    /// connection.
    /// </summary>
    public interface IProvider
    {
        /// <summary>
        /// Changes the connection.
        /// </summary>
        /// <param name="NewConnectionProperties">The new connection properties.</param>
        void ChangeConnection(KeyValuePair<string, object>[] NewConnectionProperties);

        /// <summary>
        /// Reads using the specified query.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns></returns>
        DataTable Read(QueryDefinition query);

        /// <summary>
        /// Creates using the specified query.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns></returns>
        object[] Create(QueryDefinition query);

        /// <summary>
        /// Updates using the specified query.
        /// </summary>
        /// <param name="query">The query.</param>
        bool Update(QueryDefinition query);

        /// <summary>
        /// Deletes using the specified query.
        /// </summary>
        /// <param name="query">The query.</param>
        bool Delete(QueryDefinition query);
    }
}
