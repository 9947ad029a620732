/*
 * Stores VarianceTemplate records via BaseRepository, seeding two templates flagged IsTemplate
 * when there is no data provider and _items is empty. Reads, creates and deletes pass straight to
 * the base class. UpdateItem differs: with a provider, it builds its own update query from the
 * item's field and value arrays, restricted by the item's ID, and sends it to the provider. It
 * falls back to the base Update only when no provider is set.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DaltaRen.Data.QueryBuilders.Base;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Data.Repositories
{
    public class VarianceTemplateRepository : BaseRepository<VarianceTemplate>, IVarianceTemplateRepository
    {
        #region Constructor

        public VarianceTemplateRepository(IProvider dataProvider, IQueryBuilder queryBuilder) : base(dataProvider, queryBuilder)
        {
            // The two seeds are added only in the providerless case and only while _items is empty
            // when the constructor runs.
            if (dataProvider == null && _items.Count == 0)
            {
                CreateItem(new VarianceTemplate()
                {
                    Name = "Variance 1",
                    Description = "Variance 1",
                    IsTemplate = true
                });


                CreateItem(new VarianceTemplate()
                {
                    Name = "Variance 2",
                    Description = "Variance 2",
                    IsTemplate = true
                });
            }
        }

        #endregion

        #region IVarianceTemplateRepository Members

        public int CreateItem(VarianceTemplate item)
        {
            return Create(item);
        }

        public bool DeleteItem(int id)
        {
            return Delete(id);
        }

        public VarianceTemplate GetItem(int id)
        {
            return Get(id);
        }

        public IEnumerable<VarianceTemplate> GetItems()
        {
            return Get();
        }

        public IEnumerable<VarianceTemplate> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        public void UpdateItem(VarianceTemplate item)
        {
            if (dataProvider != null)
            {
                // Convert values to Fields/Value Arrays
                string[] fields = item.ToFieldArray(false);
                // Both arrays come from the same item with the same false argument. They go to
                // BuildUpdateQuery together with the condition "ID=" followed by the item's ID, so
                // an item with ID 7 yields ID=7 and targets that row.
                object[] values = item.ToValueArray(false);

                // Get query
                var query = queryBuilder.BuildUpdateQuery<VarianceTemplateRepository>(this, fields, values, "ID=" + item.ID.ToString());

                // Perform action
                dataProvider.Update(query);

            }
            else Update(item);
        }

        #endregion

        /// <summary>
        /// Name and Description turn DBNull into an empty string instead of throwing. ID and
        /// IsTemplate are cast directly and throw InvalidCastException if their columns hold
        /// DBNull.
        /// </summary>
        protected override VarianceTemplate MakeFromDataRow(DataRow row)
        {
            return new VarianceTemplate()
            {
                ID = (int)row[0],
                Name = (row[1] != System.DBNull.Value) ? (String)row[1] : "",
                Description = (row[2] != System.DBNull.Value) ? (String)row[2] : "",
                IsTemplate = (Boolean)row[3],
            };
        }
    }
}
