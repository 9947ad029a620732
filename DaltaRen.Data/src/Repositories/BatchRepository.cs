/*
 * Exposes Batch records through the base repository, with each public method passing straight to
 * the matching protected Create, Delete, Get or Update. MakeFromDataRow maps a provider's result
 * row to a Batch. With no provider, the constructor seeds two sample batches into the list that
 * every BatchRepository shares.
 */
using System.Collections.Generic;
using System.Data;
using DaltaRen.Data.Models;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Data.Extensions;

namespace DaltaRen.Data.Repositories
{
    public class BatchRepository : BaseRepository<Batch>, IBatchRepository
    {
        public BatchRepository(IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {
            // The guard checks the shared list, so only the first repository built seeds it. If
            // every batch is later deleted, the next repository built seeds again and the IDs
            // restart at 1.
            if (this.dataProvider == null && _items.Count == 0)
            {
                CreateItem(new Batch { Name = "Batch 1", CompanyGroupID = 1});
                CreateItem(new Batch { Name = "Batch 2", CompanyGroupID = 2 });
            }
        }

        public int CreateItem(Batch item)
        {
            return Create(item);
        }

        public bool DeleteItem(int id)
        {
            return Delete(id);
        }

        public Batch GetItem(int id)
        {
            return Get(id);
        }

        public IEnumerable<Batch> GetItems()
        {
            return Get();
        }

        public IEnumerable<Batch> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        public void UpdateItem(Batch item)
        {
            Update(item);
        }

        protected override Batch MakeFromDataRow(DataRow row)
        {
            // Columns are read by position in the order ID, name, description, company group. ID
            // and company group are cast straight to int.
            Batch batch = new Batch()
            {
                ID = (int)row[0],
                Name = row.GetValue<string>(1),
                Description = row.GetValue<string>(2),
                CompanyGroupID = (int)row[3]
            };
            return (batch);
        }
    }
}
