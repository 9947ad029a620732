/*
 * Serves user records read-only on top of BaseRepository. GetItems reads from the in-memory _items
 * collection when no data provider is given, and otherwise through the query builder and provider,
 * turning each returned DataRow into a User with MakeFromDataRow. Create, update and delete calls
 * throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DaltaRen.Data.QueryBuilders.Base;
using DaltaRen.Data.Extensions;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Data.Repositories
{
    public class UserRepository : BaseRepository<User>, IUserRepository
    {
        #region Constructor

        public UserRepository(IProvider dataProvider, IQueryBuilder queryBuilder) : base(dataProvider, queryBuilder)
        { var provider = dataProvider; }

        #endregion

        #region IUserRepository Members

        public int CreateItem(User item)
        {
            throw new NotSupportedException();
        }

        public bool DeleteItem(int id)
        {
            throw new NotSupportedException();
        }

        public User GetItem(int id)
        {
            return Get(id);
        }

        public IEnumerable<User> GetItems()
        {
            // With no provider, the base class's in-memory items are returned as they stand, and
            // the Archived filter below is not applied to them.
            if (dataProvider == null) return _items;

            var itemsList = new List<User>();

            // The condition text passed to the query builder leaves out rows whose Archived column
            // equals -1. A null result table gives an empty list, not null.
            var query = queryBuilder.BuildReadQuery<UserRepository>(this, "Archived <> -1");
            var results = dataProvider.Read(query);

            if (results != null)
                foreach (System.Data.DataRow row in results.Rows)
                {
                    User newItem = MakeFromDataRow(row);

                    itemsList.Add(newItem);
                }
            return itemsList;
        }

        public IEnumerable<User> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        public void UpdateItem(User item)
        {
            throw new NotSupportedException();
        }

        #endregion

        protected override User MakeFromDataRow(DataRow row)
        {
            User newItem = new User();
            int i = 0;
            // Columns are read by position, so the query must return ID, full name and group ID in
            // that order. The (int) and (Int16) unboxing casts throw InvalidCastException unless
            // each column holds exactly that boxed type.
            newItem.ID = (int)row[i++];
            newItem.FullName = row.GetValue<string>(i++);
            newItem.GroupID = (Int16)row[i++];

            return newItem;
        }
    }
}
