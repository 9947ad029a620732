using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DaltaRen.Data.Models.Base;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Base;
using DaltaRen.Data.QueryBuilders.Interfaces;

namespace DaltaRen.Data.Repositories.Base
{
    /// <summary>
    /// Generic store for one model type: with a provider set, every call becomes a query from the
    /// query builder, and without one the rows live in a list in memory.
    /// </summary>
    public class BaseRepository<T> where T : BaseModel
    {
        /// <summary>
        /// Static, so one list is shared by every repository instance of the same T.
        /// </summary>
        public static List<T> _items = new List<T>();

        public BaseRepository(IProvider dataProvider, IQueryBuilder queryBuilder)
        {
            this.dataProvider = dataProvider;
            this.queryBuilder = queryBuilder;
        }

        public IProvider dataProvider { get; set; }
        public IQueryBuilder queryBuilder { get; set; }

        protected int Create(T item)
        {
            if (dataProvider == null)
            {
                // In memory the ID is always assigned here, one above the highest in the shared
                // list, and any ID already on the item is overwritten.
                item.ID = _items.Count == 0 ? 1 : _items.Max(i => i.ID) + 1;
                _items.Add(item);
                return item.ID;
            }
            else
            {
                //...build query and store data...
                var fieldArray = item.ToFieldArray(false);
                var valueArray = item.ToValueArray(false);

                QueryDefinition queryDef = queryBuilder.BuildCreateQuery(this, fieldArray, valueArray);

                // The first element the provider returns is cast to int as the new key; a non-int
                // value throws InvalidCastException.
                int ID = (int)dataProvider.Create(queryDef)[0];
                return ID;
            }
        }

        protected bool Delete(int ID)
        {
            if (dataProvider == null)
            {
                //...remove from internal store...
                return _items.RemoveAll(i => i.ID == ID) > 0;
            }
            else
            {
                //...build query and delete data...
                QueryDefinition queryDef = queryBuilder.BuildDeleteQuery(this, "ID=" + ID.ToString());
                return dataProvider.Delete(queryDef);
            }
        }

        /// <summary>
        /// In memory this returns copies of the stored items, as a provider read makes new ones.
        /// </summary>
        protected IEnumerable<T> Get()
        {
            if (dataProvider == null)
            {
                //...read internal store and convert to an IEnumerable<T>
                return _items.Select(i => (T)i.Copy()).ToList();
            }
            else
            {
                // create an empty list
                List<T> itemList = new List<T>();

                //...build query and read data...
                QueryDefinition queryDef = queryBuilder.BuildReadQuery(this, "");
                DataTable table = dataProvider.Read(queryDef);

                //...convert datatable to IEnumerable<T>
                if (table != null)
                    foreach (DataRow row in table.Rows)
                    {
                        T item = MakeFromDataRow(row);
                        itemList.Add(item);
                    }
                return itemList;
            }
        }

        /// <summary>
        /// In memory each parameter selects by the item's property of its name less the "p_"
        /// prefix (p_TaxYear by TaxYear), keeping the items whose value reads the same. A parameter
        /// no property holds selects nothing out, nor does an ID of 0 (the dashboard's "All
        /// clients" sends operator 0).
        /// </summary>
        protected IEnumerable<T> Get(Dictionary<string, object> parameters)
        {
            if (dataProvider == null)
            {
                //...read internal store and convert to an IEnumerable<T>
                IEnumerable<T> items = Get();
                foreach (var parameter in parameters)
                {
                    var property = typeof(T).GetProperty(parameter.Key.StartsWith("p_") ? parameter.Key.Substring(2) : parameter.Key);
                    if (property != null && !(parameter.Key.EndsWith("ID") && 0.Equals(parameter.Value)))
                        items = items.Where(i => Convert.ToString(property.GetValue(i)) == Convert.ToString(parameter.Value)).ToList();
                }
                return items;
            }
            else
            {
                // create an empty list
                List<T> itemList = new List<T>();

                // build query and read data
                QueryDefinition queryDef = queryBuilder.BuildReadQuery(this);
                // The parameters ride on the query definition for the provider to apply.
                queryDef.Parameters = parameters;
                DataTable table = dataProvider.Read(queryDef);

                //...convert datatable to IEnumerable<T>
                if (table != null)
                    foreach (DataRow row in table.Rows)
                    {
                        T item = MakeFromDataRow(row);
                        itemList.Add(item);
                    }
                return itemList;
            }
        }

        protected T Get(int ID)
        {
            if (dataProvider == null)
            {
                // Null when no item has this ID, as with a provider; throws if more than one does.
                return (T)_items.SingleOrDefault(i => i.ID == ID)?.Copy();
            }
            else
            {
                // With a provider, no matching row gives null rather than an exception.
                T item = default(T);  // default for T is null

                //...build query and read data...
                QueryDefinition queryDef = queryBuilder.BuildReadQuery(this, "ID=" + ID.ToString());
                DataTable table = dataProvider.Read(queryDef);

                //...convert datatable to IEnumerable<T>
                if (table != null)
                    foreach (DataRow row in table.Rows)
                    {
                        // If several rows match, the last one read wins.
                        item = MakeFromDataRow(row);
                    }
                return item;
            }
        }

        protected void Update(T item)
        {
            if (dataProvider == null)
            {
                //...update internal data store...
                for (int i = 0; i < _items.Count; i++)
                {
                    T tmp = _items[i];
                    // Every entry with a matching ID is replaced; an unknown ID changes nothing
                    // and raises no error.
                    if (tmp.ID == item.ID)
                        _items[i] = item;
                }
            }
            else
            {
                //...get field and value arrays from item...
                var fieldArray = item.ToFieldArray(false);
                var valueArray = item.ToValueArray(false);

                //...build query and update data
                QueryDefinition queryDef = queryBuilder.BuildUpdateQuery(this, fieldArray, valueArray, "ID=" + item.ID.ToString());
                dataProvider.Update(queryDef);
            }
        }

        /// <summary>
        /// Subclasses must override this before any provider read, or reads throw.
        /// </summary>
        protected virtual T MakeFromDataRow(DataRow row)
        {
            throw new NotImplementedException();
        }
    }
}
