using DaltaRen.Data.QueryBuilders.Base;
using DaltaRen.Data.QueryBuilders.Interfaces;
using System.Linq;

namespace DaltaRen.Data.QueryBuilders
{
    /// <summary>
    /// IQsql based query builder
    /// This class will assist you in populating all your queries with IQSQL specific
    /// joins and table details.
    /// </summary>
    public class IQsql1 : BaseQueryBuilder, IQueryBuilder
    {
        #region Standard CRUD Queries

        /// <summary>
        /// Builds a read query for the specified repository
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="repository"></param>
        /// <returns></returns>
        public QueryDefinition BuildReadQuery<T>(T repository) where T : class
        {
            return new QueryDefinition(BaseRepositoryQuery(repository));
        }

        /// <summary>
        /// Builds a read query for the specified repository
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="repository"></param>
        /// <param name="conditions"></param>
        /// <returns></returns>
        public QueryDefinition BuildReadQuery<T>(T repository, string conditions) where T : class
        {
            return new QueryDefinition("");
        }

        /// <summary>
        /// Builds a create query for the specified repository
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="repository"></param>
        /// <param name="fields"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public QueryDefinition BuildCreateQuery<T>(T repository, string[] fields, object[] values) where T : class
        {
            return new QueryDefinition("");
        }

        /// <summary>
        /// Builds a update query for the specified repository
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="repository"></param>
        /// <param name="fields"></param>
        /// <param name="values"></param>
        /// <param name="conditions"></param>
        /// <returns></returns>
        public QueryDefinition BuildUpdateQuery<T>(T repository, string[] fields, object[] values, string conditions) where T : class
        {
            return new QueryDefinition("");
        }

        /// <summary>
        /// Builds a delete query for the specified repository
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="repository"></param>
        /// <param name="conditions"></param>
        /// <returns></returns>
        public QueryDefinition BuildDeleteQuery<T>(T repository, string conditions) where T : class
        {
            return new QueryDefinition("");
        }

        /// <summary>
        /// Builds a named query from the available ones
        /// </summary>
        /// <param name="namedQuerry"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public QueryDefinition NamedReadQuery(NamedReadQuerries namedQuerry, params object[] parameters)
        {
            return null;
        }

        #endregion

        #region Basic CRUD helpers

        private string BaseRepositoryQuery<T>(T repository) where T : class
        {
            string result = "";
            string repositoryName = repository.GetType().ToString();

            switch (repositoryName)
            {
                case "DaltaRen.Data.Repositories.CompanyRepository":
                    result = "select CompanyNumber, Name from companydefinitions order by CompanyNumber";
                    break;
            }

            return result;
        }
        #endregion

    }
}
