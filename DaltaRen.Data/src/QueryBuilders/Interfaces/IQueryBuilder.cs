using System;

namespace DaltaRen.Data.QueryBuilders.Interfaces
{
    using DaltaRen.Data.QueryBuilders.Base;

    /// <summary>
    /// Builds the QueryDefinition objects that an IProvider runs. The repository argument, which
    /// must be a reference type, selects what the query targets. In the create and update builders,
    /// fields and values are matched by position: values[i] is written to fields[i], so fields
    /// {"Name", "ID"} with values {"Payroll", 3} sets Name to "Payroll" and ID to 3. NamedReadQuery
    /// picks a predefined read query from BaseQueryBuilder.NamedReadQuerries and passes parameters
    /// in order.
    /// </summary>
    public interface IQueryBuilder
    {
        /// <summary>
		/// Builds the read query.
		/// </summary>
		/// <typeparam name="T">Type of repository</typeparam>
		/// <param name="repository">The repository.</param>
		/// <returns>read query</returns>
		QueryDefinition BuildReadQuery<T>(T repository) where T : class;

		/// <summary>
		/// Builds the read query.
		/// </summary>
		/// <typeparam name="T">Type of repository</typeparam>
		/// <param name="repository">The repository.</param>
		/// <param name="conditions">The conditions.</param>
		/// <returns>read query</returns>
		QueryDefinition BuildReadQuery<T>(T repository, string conditions) where T : class;

		/// <summary>
		/// Builds the create query.
		/// </summary>
		/// <typeparam name="T">Type of repository</typeparam>
		/// <param name="repository">The repository.</param>
		/// <param name="fields">The fields.</param>
		/// <param name="values">The values.</param>
		/// <returns>create query</returns>
		QueryDefinition BuildCreateQuery<T>(T repository, string[] fields, object[] values) where T : class;

		/// <summary>
		/// Builds the update query.
		/// </summary>
		/// <typeparam name="T">Type of repository</typeparam>
		/// <param name="repository">The repository.</param>
		/// <param name="fields">The fields.</param>
		/// <param name="values">The values.</param>
		/// <param name="conditions">The conditions.</param>
		/// <returns>update query</returns>
		QueryDefinition BuildUpdateQuery<T>(T repository, string[] fields, object[] values, string conditions) where T : class;

		/// <summary>
		/// Builds the delete query.
		/// </summary>
		/// <typeparam name="T">Type of repository</typeparam>
		/// <param name="repository">The repository.</param>
		/// <param name="conditions">The conditions.</param>
		/// <returns>delete query</returns>
		QueryDefinition BuildDeleteQuery<T>(T repository, string conditions) where T : class;

		/// <summary>
		/// Named the read query.
		/// </summary>
		/// <param name="namedQuerry">The named querry.</param>
		/// <param name="parameters">The parameters.</param>
		/// <returns>named read query</returns>
		QueryDefinition NamedReadQuery(Base.BaseQueryBuilder.NamedReadQuerries namedQuerry, params object[] parameters);
    }
}
