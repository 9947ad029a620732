#region

using System;
using System.Collections.Generic;
using System.Data;
using DaltaRen.Data.Extensions;
using DaltaRen.Data.Models;
using DaltaRen.Data.QueryBuilders.Base;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Repositories.Interfaces;

#endregion

namespace DaltaRen.Data.Repositories
{
    /// <summary>
    ///     Repository for the company group table for groups of companies that advanced editors have access to.
    /// </summary>
    public class CompanyGroupRepository : BaseRepository<CompanyGroup>, ICompanyGroupRepository
    {
        /// <summary>
        ///     Company Group Repository Constructor
        /// </summary>
        /// <param name="dataProvider">
        ///     Data Provider
        /// </param>
        /// <param name="queryBuilder">
        ///     Query Builder
        /// </param>
        public CompanyGroupRepository(Providers.Interfaces.IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {
            // populate the fixed collection.
            if (this.dataProvider == null && _items.Count == 0)
            {

                Create(new CompanyGroup {Name = "Group 1"});
                Create(new CompanyGroup {Name = "Group 2"});
            }
        }

        #region Implementation of IRepository<CompanyGroup>

        /// <summary>
        ///     Creates a Company Group
        /// </summary>
        /// <param name="item">
        ///     Company Group.
        /// </param>
        /// <returns>
        ///     ID of the created Group
        /// </returns>
        public int CreateItem(CompanyGroup item)
        {
            return Create(item);
        }

        /// <summary>
        ///     Deletes a Company Group
        /// </summary>
        /// <param name="id">
        ///     Company Group ID
        /// </param>
        /// <returns>
        ///     True if found and deleted, false if not found.
        /// </returns>
        public bool DeleteItem(int id)
        {
            return Delete(id);
        }

        /// <summary>
        ///     Gets the provided Company Group
        /// </summary>
        /// <param name="id">
        ///     Company Group ID
        /// </param>
        /// <returns>
        ///     Company Group
        /// </returns>
        public CompanyGroup GetItem(int id)
        {
            return Get(id);
        }

        /// <summary>
        ///     returns all CompanyGroups.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<CompanyGroup> GetItems()
        {
            return Get();
        }

        /// <summary>
        ///     Gets Company Groups based on the provided parameter.
        ///     <para>
        ///         Parameters passed are the column anmes and values
        ///     </para>
        /// </summary>
        /// <param name="parameters">
        ///     Dictionary containing a column name and value.
        /// </param>
        /// <returns>
        ///     Enumerable Company Groups
        /// </returns>
        public IEnumerable<CompanyGroup> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        /// <summary>
        ///     Updates the provided Company Group
        /// </summary>
        /// <param name="item">
        ///     Company Group
        /// </param>
        public void UpdateItem(CompanyGroup item)
        {
            Update(item);
        }

        #endregion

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
                if (dataProvider != null)
                {
                    var queryDef = queryBuilder.NamedReadQuery(BaseQueryBuilder.NamedReadQuerries.HasPermission, groupID,
                                                               permission);
                    var results = dataProvider.Read(queryDef);

                    if ((results != null) && (results.Rows.Count > 0))
                    {
                        // Permission is granted only when the first cell reads exactly "T"; the
                        // same rule as CompanyGroupCompanyRepository.HasPermission.
                        if (results.Rows[0][0].ToString() == "T")
                        {
                            result = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        /// <summary>
        ///     Makes a company group from a data row.
        /// </summary>
        /// <param name="row">database data row to make from</param>
        /// <returns>company group item</returns>
        protected override CompanyGroup MakeFromDataRow(DataRow row)
        {
            var item = new CompanyGroup();
            var i = 0;
            item.ID = (int) row[i++];
            // GetValue from the extensions handles the name column, unlike the plain casts used
            // for IDs.
            item.Name = row.GetValue<string>(i++);

            return item;
        }
    }
}
