/*
 * Stores the links between batches and tasks through the base repository and adds a read of one
 * batch's links. When no provider is set and the shared in-memory list is empty, the constructor
 * seeds four sample links. The CRUD methods forward to the base class. MakeFromDataRow turns each
 * provider row into a BatchTask for both the base reads and GetItemsWithBatchID.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DaltaRen.Data.Models;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Data.Extensions;

namespace DaltaRen.Data.Repositories
{
    public class BatchTaskRepository : BaseRepository<BatchTask>, IBatchTaskRepository
    {
        public BatchTaskRepository(IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {
            if (this.dataProvider == null && _items.Count == 0)
            {
                // Create assigns IDs 1 to 4 in this order, so batch 1 holds IDs 1, 2 and 3 with
                // sequences 1, 3 and 2.
                CreateItem(new BatchTask { BatchID = 1, TaskID = 1, Sequence = 1 });
                CreateItem(new BatchTask { BatchID = 1, TaskID = 2, Sequence = 3 });
                CreateItem(new BatchTask { BatchID = 1, TaskID = 2, Sequence = 2 });
                CreateItem(new BatchTask { BatchID = 2, TaskID = 1, Sequence = 1 });
            }
        }

        public int CreateItem(BatchTask item)
        {
            return Create(item);
        }

        public bool DeleteItem(int id)
        {
            return Delete(id);
        }

        public BatchTask GetItem(int id)
        {
            return Get(id);
        }

        public IEnumerable<BatchTask> GetItems()
        {
            return Get();
        }

        public IEnumerable<BatchTask> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        public void UpdateItem(BatchTask item)
        {
            Update(item);
        }

        protected override BatchTask MakeFromDataRow(DataRow row)
        {
            BatchTask batchTask = new BatchTask();
            // i advances after each read, so the statement order fixes the column order: ID,
            // BatchID, TaskID, Sequence. Moving a line shifts every later field.
            int i = 0;

            batchTask.ID = (int)row[i++];
            batchTask.BatchID = (int)row[i++];
            batchTask.TaskID = (int)row[i++];
            batchTask.Sequence = (int)row[i++];

            return (batchTask);
        }

        /// <summary>
        /// Results come in stored or returned order, with no sort by Sequence. In memory, batch 1
        /// yields IDs 1, 2 and 3 with sequences 1, 3 and 2.
        /// </summary>
        public IEnumerable<BatchTask> GetItemsWithBatchID(int batchID)
        {
            // In memory the stored rows of that batch, as the query selects.
            if (dataProvider == null) // we are using in-memory storage
                return Get().Where(t => t.BatchID == batchID).ToList();

            BatchTask batchTask = null;

            //...create an empty list...
            List<BatchTask> itemList = new List<BatchTask>();

            //...build query and read data
            var queryDef = queryBuilder.BuildReadQuery(this, "BatchID=" + batchID.ToString());
            // A null table gives an empty list, not null.
            var table = dataProvider.Read(queryDef);

            //...convert datatable to IEnumerable<BatchTask>
            if (table != null)
                foreach (DataRow row in table.Rows)
                {
                    batchTask = MakeFromDataRow(row);
                    itemList.Add(batchTask);
                }

            return (itemList);
        }
    }
}
