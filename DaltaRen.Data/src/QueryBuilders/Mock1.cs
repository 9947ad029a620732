using DaltaRen.Data.QueryBuilders.Base;
using DaltaRen.Data.QueryBuilders.Interfaces;
using System.Linq;

namespace DaltaRen.Data.QueryBuilders
{
    /// <summary>
    /// Mock File based query builder
    /// This class is to support a basic mock version of the system. The intent is
    /// for this class to load results from specified files. To be strictly used for testing.
    /// </summary>
    public class Mock1 : BaseQueryBuilder, IQueryBuilder
    {
        public Mock1()
        {
            entitySpecs["DaltaRen.Data.Repositories.CompanyRepository"]
                .SetValues("Companies", "ID,FullName", "ID")
                .Schema = "Companies";
            entitySpecs["DaltaRen.Data.Repositories.CompanyGroupRepository"]
                .SetValues("CompanyGroups", "ID,Name,CheckListID", "ID")
                .Schema = "CompanyGroups";
            entitySpecs["DaltaRen.Data.Repositories.CompanyGroupCompanyRepository"]
                .SetValues("CompanyGroupCompanies", "ID,CompanyGRoupID,CompanyID", "ID")
                .Schema = "CompanyGroupCompanies";
            entitySpecs["DaltaRen.Data.Repositories.ChecklistRepository"]
                .SetValues("CheckLists", "ID,Name,Description", "ID")
                .Schema = "CheckLists";
        }

        #region Standard CRUD Queries

        /// <summary>
        /// Builds a read query for the specified repository
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="repository"></param>
        /// <returns></returns>
        public QueryDefinition BuildReadQuery<T>(T repository) where T : class
        {
            string repositoryName = repository.GetType().ToString();

            return new QueryDefinition(entitySpecs[repositoryName].Fields,
                                       entitySpecs[repositoryName].Schema);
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
                    result = "<companies><company><id>0</id><fullname>Riverside Retail</fullname></company></companies>";
                    break;
            }
            return result;
        }
        #endregion

    }
}
