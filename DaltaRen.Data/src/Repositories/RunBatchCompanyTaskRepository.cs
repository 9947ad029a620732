/*
 * Stores the tasks of each run batch company and whether each task is completed. The CRUD members
 * pass straight to BaseRepository. Without a data provider, the constructor seeds sample rows once
 * into the static item store. GetRunBatchCompanyTasks filters GetItems by run batch company.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DaltaRen.Data.Extensions;
using DaltaRen.Data.Models;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Data.Repositories
{
    public class RunBatchCompanyTaskRepository : BaseRepository<RunBatchCompanyTask>,
        IRunBatchCompanyTaskRepository
    {
        public RunBatchCompanyTaskRepository(IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {
            // Seeds only while the shared static store is empty, so a second in-memory instance
            // adds nothing. Run batch company 1 gets tasks 1, 2 and 10, all completed. Run batch
            // company 2 gets the same three tasks, with only task 1 completed.
            if (this.dataProvider == null && _items.Count == 0)
            {
                CreateItem(new RunBatchCompanyTask
                {
                    RunBatchCompanyID = 1,
                    TaskID = 1,
                    Completed = true
                });
                CreateItem(new RunBatchCompanyTask
                {
                    RunBatchCompanyID = 1,
                    TaskID = 2,
                    Completed = true
                });
                CreateItem(new RunBatchCompanyTask
                {
                    RunBatchCompanyID = 1,
                    TaskID = 10,
                    Completed = true
                });
                CreateItem(new RunBatchCompanyTask
                {
                    RunBatchCompanyID = 2,
                    TaskID = 1,
                    Completed = true
                });
                CreateItem(new RunBatchCompanyTask
                {
                    RunBatchCompanyID = 2,
                    TaskID = 2,
                    Completed = false
                });
                CreateItem(new RunBatchCompanyTask
                {
                    RunBatchCompanyID = 2,
                    TaskID = 10,
                    Completed = false
                });
            }
        }

        public int CreateItem(RunBatchCompanyTask item)
        {
            return Create(item);
        }

        public bool DeleteItem(int id)
        {
            return Delete(id);
        }

        public RunBatchCompanyTask GetItem(int id)
        {
            return Get(id);
        }

        public IEnumerable<RunBatchCompanyTask> GetItems()
        {
            return Get();
        }

        public IEnumerable<RunBatchCompanyTask> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        public void UpdateItem(RunBatchCompanyTask item)
        {
            Update(item);
        }

        /// <summary>
        /// Reads columns by position: ID, RunBatchCompanyID, TaskID, Completed. Each is unboxed
        /// directly, so a DBNull in any of them throws InvalidCastException.
        /// </summary>
        protected override RunBatchCompanyTask MakeFromDataRow(DataRow row)
        {
            var record = new RunBatchCompanyTask();
            int i = 0;
            record.ID = (int) row[i++];
            record.RunBatchCompanyID = (int) row[i++];
            record.TaskID = (int) row[i++];
            record.Completed = (bool) row[i++];
            return record;
        }

        /// <summary>
        /// Unlike GetRunBatchCompanies, this returns the lazy Where, so the filter runs again each
        /// time the result is enumerated. With the seed data, ID 2 yields three tasks, two of them
        /// not completed.
        /// </summary>
        public IEnumerable<RunBatchCompanyTask> GetRunBatchCompanyTasks(int runBatchCompanyID)
        {
            return GetItems().Where(t => t.RunBatchCompanyID == runBatchCompanyID);
        }
    }
}
