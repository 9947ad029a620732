/*
 * Reads task log entries and maps each row to a TaskLogTask. Reads go through BaseRepository. The
 * write members accept calls and change nothing: CreateItem returns 0, UpdateItem does nothing and
 * DeleteItem returns false.
 */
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
    public class TaskLogRepository : BaseRepository<TaskLogTask>, ITaskLogRepository
    {
        public TaskLogRepository(IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {
        }

        public TaskLogTask GetItem(int id)
        {
            return Get(id);
        }

        public IEnumerable<TaskLogTask> GetItems()
        {
            return Get();
        }

        public IEnumerable<TaskLogTask> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        public int CreateItem(TaskLogTask item)
        {
            return 0;
        }

        public void UpdateItem(TaskLogTask item)
        {
        }

        public bool DeleteItem(int id)
        {
            return false;
        }

        /// <summary>
        /// Reads columns in the order ChecklistTaskAuditID, CompanyID, CompanyName, TaskName,
        /// RunType, Status, LastUpdate, OperatorName. The int and DateTime columns are unboxed
        /// directly, so a DBNull in any of them throws InvalidCastException. The three strings use
        /// GetValue.
        /// </summary>
        protected override TaskLogTask MakeFromDataRow(DataRow row)
        {
            var record = new TaskLogTask();
            int i = 0;
            record.ChecklistTaskAuditID = (int)row[i++];
            record.CompanyID = (int)row[i++];
            record.CompanyName = row.GetValue<string>(i++, null);
            record.TaskName = row.GetValue<string>(i++, null);
            record.RunType = (int)row[i++];
            record.Status = (int)row[i++];
            record.LastUpdate = (System.DateTime)row[i++];
            record.OperatorName = row.GetValue<string>(i++, null);
            return record;
        }
    }
}
