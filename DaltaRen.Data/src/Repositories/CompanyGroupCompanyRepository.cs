/*
 * Keeps the links between company groups and companies. With no data provider they live in an
 * in-memory item collection; otherwise they are read and written through the provider's queries.
 * The constructor seeds four links into an empty in-memory collection, and the standard operations
 * pass straight to the base repository. GetItemsWithGroupID returns the links of one group from
 * whichever store is in use, HasPermission asks the provider for a group's named permission, and
 * MakeFromDataRow turns each database row into a link item.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using DaltaRen.Data.Models;
using System.Linq;
using DaltaRen.Data.QueryBuilders.Base;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Repositories.Interfaces;

#endregion

namespace DaltaRen.Data.Repositories
{
    /// <summary>
    ///     Repository for the CompanyGroupCompany table for CompanyGroup Companies.
    /// </summary>
    public class CompanyGroupCompanyRepository : BaseRepository<CompanyGroupCompany>, ICompanyGroupCompanyRepository
    {
        /// <summary>
        ///     Repository Contructor
        /// </summary>
        /// <param name="dataProvider">
        ///     Data Provider
        /// </param>
        /// <param name="queryBuilder">
        ///     Query Builder
        /// </param>
        public CompanyGroupCompanyRepository(Providers.Interfaces.IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {
            // populate the fixed collection.
            if (this.dataProvider == null && _items.Count == 0)
            {
                // The seed puts companies 1 and 2 in group 1 and companies 4 and 5 in group 2, the
                // same pairs the checklist repository seeds for checklists 1 and 2.
                CreateItem(new CompanyGroupCompany
                    {CompanyGroupID = 1, CompanyID = 1});

                CreateItem(new CompanyGroupCompany
                    {CompanyGroupID = 1, CompanyID = 2});

                CreateItem(new CompanyGroupCompany
                    {CompanyGroupID = 2, CompanyID = 4});

                CreateItem(new CompanyGroupCompany
                    {CompanyGroupID = 2, CompanyID = 5});
            }
        }

        #region Implementation of IRepository<CompanyGroupCompany>

        public int CreateItem(CompanyGroupCompany item)
        {
            return Create(item);
        }

        public bool DeleteItem(int id)
        {
            return Delete(id);
        }

        public CompanyGroupCompany GetItem(int id)
        {
            return Get(id);
        }

        public IEnumerable<CompanyGroupCompany> GetItems()
        {
            return Get();
        }

        public IEnumerable<CompanyGroupCompany> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        public void UpdateItem(CompanyGroupCompany item)
        {
            Update(item);
        }

        #endregion

        /// <summary>
        ///     Gets all the companies with a relationship to the passed group.
        /// </summary>
        /// <param name="groupID">Group ID</param>
        /// <returns>enumerable list</returns>
        public IEnumerable<CompanyGroupCompany> GetItemsWithGroupID(int groupID)
        {
            // In memory the result is a deferred LINQ query over the live collection, so it is
            // evaluated on each enumeration and reflects links added or removed after the call.
            if (dataProvider == null)
            {
                return _items.Where(item => item.CompanyGroupID == groupID);
            }

            CompanyGroupCompany item = null;
            var list = new List<CompanyGroupCompany>();
            // The group filter is passed as SQL condition text; groupID is an int, so only its
            // digits are appended, e.g. group 2 gives CompanyGroupID=2.
            var queryDef = queryBuilder.BuildReadQuery<CompanyGroupCompanyRepository>
                (this, "CompanyGroupID=" + groupID);
            var results = dataProvider.Read(queryDef);
            // A null result from the provider yields an empty list rather than null.
            if (results != null)
            {
                foreach (DataRow row in results.Rows)
                {
                    item = MakeFromDataRow(row);
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        ///     Does the group have a permission.
        /// </summary>
        /// <param name="groupID">group ID</param>
        /// <param name="permission">permission name</param>
        /// <returns>true if true</returns>
        public bool HasPermission(int groupID, string permission)
        {
            var result = false;
            try
            {
                // Without a data provider no permission check is made and the method answers
                // false.
                if (dataProvider != null)
                {
                    var queryDef = queryBuilder.NamedReadQuery(BaseQueryBuilder.NamedReadQuerries.HasPermission, groupID,
                                                               permission);
                    var results = dataProvider.Read(queryDef);

                    if ((results != null) && (results.Rows.Count > 0))
                    {
                        // Only the exact text T in the first column of the first row counts as
                        // granted; any other value, an empty result or a null result leaves false.
                        if (results.Rows[0][0].ToString() == "T")
                        {
                            result = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The bare throw rethrows the original exception with its stack trace, so callers
                // see the provider's failure unchanged.
                throw;
            }
            return result;
        }

        /// <summary>
        ///     Makes a company group company from a data row.
        /// </summary>
        /// <param name="row">database data row to make from</param>
        /// <returns>company group company item</returns>
        protected override CompanyGroupCompany MakeFromDataRow(DataRow row)
        {
            var item = new CompanyGroupCompany();
            var i = 0;
            // Columns are read by position in the order ID, CompanyGroupID, CompanyID, and each
            // must be a non-null int for its cast to succeed.
            item.ID = (int) row[i++];
            item.CompanyGroupID = (int) row[i++];
            item.CompanyID = (int) row[i++];

            return item;
        }
    }
}
