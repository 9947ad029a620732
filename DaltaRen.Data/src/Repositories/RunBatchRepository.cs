using System.Collections.Generic;
using System.Data;
using DaltaRen.Data.Extensions;
using DaltaRen.Data.Models;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Data.Repositories
{
    /// <summary>
    /// Repository for run batches.
    /// </summary>
    public class RunBatchRepository : BaseRepository<RunBatch>, IRunBatchRepository
    {
        public RunBatchRepository(IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {
            // With no data provider, the two run batches that the sample run batch companies
            // point at are seeded (run 1 left company 3 not completed), so a new run takes the
            // next free ID, 3, and none of the sample companies.
            if (this.dataProvider == null && _items.Count == 0)
            {
                CreateItem(new RunBatch { BatchID = 1, Status = Models.Enums.RunBatchStatus.Failed });
                CreateItem(new RunBatch { BatchID = 2, Status = Models.Enums.RunBatchStatus.Completed });
            }
        }

        public int CreateItem(RunBatch item)
        {
            return Create(item);
        }

        public bool DeleteItem(int id)
        {
            return Delete(id);
        }

        public RunBatch GetItem(int id)
        {
            return Get(id);
        }

        public IEnumerable<RunBatch> GetItems()
        {
            return Get();
        }

        public IEnumerable<RunBatch> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        public void UpdateItem(RunBatch item)
        {
            Update(item);
        }

        /// <summary>
        /// BatchID is read with "as int?", so a DBNull becomes null. ID and Status are cast
        /// directly and throw on DBNull.
        /// </summary>
        protected override RunBatch MakeFromDataRow(DataRow row)
        {
            var record = new RunBatch
            {
                ID = (int)row[0],
                BatchID = row[1] as int?,
                Status = (Models.Enums.RunBatchStatus)(int)row[2]
            };
            return record;
        }
    }
}
