/*
 * Reads task list rows for clients and periods and turns them into counts and summaries. GetItems
 * is the source for the outstanding count, the company summary and every in-memory path. With a
 * data provider, the progress and daily summary methods instead run named read queries and total
 * their columns. Without one they group in-memory rows, which GetItems first updates from the
 * stored checklist task audits. GetTaskListSummary removes keys from the parameters dictionary it
 * is given, so a dictionary passed to it changes.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DaltaRen.Data.Extensions;
using DaltaRen.Data.Models;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Base;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Data.Repositories
{
    public class TaskListRepository : BaseRepository<TaskListTask>, ITaskListRepository
    {
        public TaskListRepository(IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {

        }
        public int CreateItem(TaskListTask item)
        {
            return Create(item);
        }

        public bool DeleteItem(int id)
        {
            return Delete(id);
        }

        public TaskListTask GetItem(int id)
        {
            return Get(id);
        }

        public IEnumerable<TaskListTask> GetItems()
        {
            return Get();
        }

        public IEnumerable<TaskListTask> GetItems(Dictionary<string, object> parameters)
        {
            var tasks = Get(parameters);
            // In memory each row takes the status of its task's audit record for the period, as
            // the view does.
            if (dataProvider == null)
                foreach (var task in tasks)
                {
                    // Matches an audit on both the task's AuditTaskID and its PeriodID. When
                    // several audits match, the last one stored wins. A task with no matching
                    // audit keeps the status it already had.
                    var audit = BaseRepository<ChecklistTaskAudit>._items.LastOrDefault(a => a.ChecklistTaskID == task.AuditTaskID && a.PeriodID == task.PeriodID);
                    if (audit != null)
                    {
                        task.AuditID = audit.ID;
                        task.StatusID = audit.Status;
                    }
                }
            // In memory p_IncludeCompleted 0 leaves out the tasks done (finished or not required),
            // as the view does.
            if (dataProvider == null && parameters.ContainsKey("p_IncludeCompleted") && 0.Equals(parameters["p_IncludeCompleted"]))
                tasks = tasks.Where(t => t.StatusID == (int)TaskStatus.NotStarted).ToList();
            // The in-memory p_IncludeCompleted test matches only a boxed int 0, because
            // int.Equals(object) returns false for a long or a string. In database mode the
            // parameters reach Get untouched.
            return tasks;
        }

        public void UpdateItem(TaskListTask item)
        {
            Update(item);
        }

        /// <summary>
        /// A task counts as outstanding only when its due date is strictly before today. A task due
        /// today is not counted. In memory the same count is made of the stored rows.
        /// </summary>
        public int GetOutstandingTaskCount(Dictionary<string, object> parameters)
        {
            var count = 0;
            // Uses GetItems with the same parameters, so in memory the audit status and
            // p_IncludeCompleted filtering apply before counting. The comparison is against
            // midnight today, so a due date later today is not counted.
            var items = GetItems(parameters);
            foreach (var item in items)
            {
                if (item.DueDate < System.DateTime.Today) count++;
            }
            return count;
        }
        public void GetTaskProgress(
            ref int totalNoOfTasks, 
            ref int noOfTasksComplete, 
            Dictionary<string, object> parameters
        )
        {
            // Both ref arguments are reset first. Incoming values are therefore discarded, and a
            // null or empty table leaves both at zero.
            totalNoOfTasks = 0;
            noOfTasksComplete = 0;
            if (dataProvider != null)
            {
                var queryDef = queryBuilder.NamedReadQuery(
                    BaseQueryBuilder.NamedReadQuerries.OperatorPeriodTasksSummaryByTask
                );
                queryDef.Parameters = parameters;
                DataTable table = dataProvider.Read(queryDef);
                if (table != null && table.Rows.Count > 0)
                {
                    int taskCount;
                    foreach (DataRow row in table.Rows)
                    {
                        taskCount = (int)row["TaskCount"];
                        totalNoOfTasks += taskCount;
                        // Each summary row carries a Status and a TaskCount. The total adds every
                        // row, and the complete count adds only Status 1. Rows (Status 0, 4) and
                        // (Status 1, 6) give 10 tasks with 6 complete.
                        if ((int)row["Status"] == 1) noOfTasksComplete = noOfTasksComplete + taskCount;
                    }
                }
            }
            else
            {
                // In memory: the stored rows grouped by status, as the summary query counts them.
                foreach (var status in GetItems(parameters).GroupBy(t => t.StatusID))
                {
                    totalNoOfTasks += status.Count();
                    // In memory StatusID 1 is also the only status counted as complete; every
                    // other status adds to the total only.
                    if (status.Key == 1) noOfTasksComplete = noOfTasksComplete + status.Count();
                }
            }
        }
        public void GetClientProgress(
            ref int totalNoOfClients, 
            ref int noOfClientsComplete, 
            Dictionary<string, object> parameters
        )
        {
            totalNoOfClients = 0;
            noOfClientsComplete = 0;
            if (dataProvider != null)
            {
                var queryDef = queryBuilder.NamedReadQuery(
                    BaseQueryBuilder.NamedReadQuerries.OperatorPeriodTasksSummaryByClient
                );
                queryDef.Parameters = parameters;
                DataTable table = dataProvider.Read(queryDef);
                if (table != null && table.Rows.Count > 0)
                {
                    // Each row is one client, so the client total is the row count.
                    totalNoOfClients = table.Rows.Count;
                    double taskCount;
                    double totalTaskCount;
                    foreach (DataRow row in table.Rows)
                    {
                        // TasksDoneCount is unboxed as double and TotalTaskCount as int, so the
                        // columns must hold exactly those types or InvalidCastException is thrown.
                        // The int is widened before an exact comparison, so 3.0 done of 3 counts
                        // as complete and 2.5 of 3 does not.
                        taskCount = (double)row["TasksDoneCount"];
                        totalTaskCount = (int)row["TotalTaskCount"];
                        if (taskCount == totalTaskCount) noOfClientsComplete = noOfClientsComplete + 1;
                    }
                }
            }
            else
            {
                // In memory: the stored rows grouped by client; a client is complete when every
                // task is done (finished or not required).
                var clients = GetItems(parameters).GroupBy(t => t.ClientID).ToList();
                totalNoOfClients = clients.Count;
                // Here a client is complete when none of its tasks is NotStarted, so a single
                // NotStarted task among ten keeps that client out of the complete count.
                noOfClientsComplete = clients.Count(c => c.All(t => t.StatusID != (int)TaskStatus.NotStarted));
            }
        }

        public IEnumerable<TaskListSummary> GetTaskListSummary(Dictionary<string, object> parameters)
        {
            // Builds one zeroed summary for each day from StartDate to EndDate inclusive, keyed by
            // date. A three-day range yields three entries even when no task falls on those days.
            var summaries = new Dictionary<System.DateTime, TaskListSummary>();
            var startDate = (System.DateTime)parameters["StartDate"];
            var endDate = (System.DateTime)parameters["EndDate"];
            // StartDate and EndDate are removed from the caller's dictionary so they are not sent
            // as query parameters. A dictionary reused after this call no longer holds them. If
            // either key is missing, the reads above throw KeyNotFoundException.
            parameters.Remove("StartDate");
            parameters.Remove("EndDate");
            // Keys step by AddDays(1) from StartDate and keep its time of day, so each DueDate
            // looked up below must equal a key exactly.
            for (var d = startDate; d <= endDate; d = d.AddDays(1))
            {
                summaries.Add(d, new TaskListSummary
                {
                    ID = 0,
                    ReportingDate = d,
                    ClientCount = 0,
                    TaskCount = 0,
                    OverdueCount = 0
                });
            }
            if (dataProvider != null)
            {
                var queryDef = queryBuilder.NamedReadQuery(
                    BaseQueryBuilder.NamedReadQuerries.ClientTasksSummary
                );
                queryDef.Parameters = parameters;
                DataTable table = dataProvider.Read(queryDef);
                if (table != null && table.Rows.Count > 0)
                {
                    // Rows with the same DueDate are added into one summary. The dictionary is
                    // searched again only when the date changes. A DueDate outside the range
                    // throws KeyNotFoundException.
                    System.DateTime currentDate = (System.DateTime) table.Rows[0]["DueDate"];
                    TaskListSummary summary = summaries[currentDate];
                    foreach (DataRow row in table.Rows)
                    {
                        System.DateTime dueDate = (System.DateTime) row["DueDate"];
                        if (dueDate != currentDate)
                        {
                            currentDate = dueDate;
                            summary = summaries[currentDate];
                        }
                        summary.ClientCount = summary.ClientCount + (int) row["Clients"];
                        // Tasks is unboxed as double and truncated, so 4.9 adds 4.
                        summary.TaskCount = summary.TaskCount + (int) System.Math.Truncate((double)row["Tasks"]);
                    }
                }
            }
            else
            {
                // In memory: the stored rows due in the range, counted by due date.
                foreach (var day in GetItems(parameters).Where(t => summaries.ContainsKey(t.DueDate.Date)).GroupBy(t => t.DueDate.Date))
                {
                    // Tasks due outside the range are skipped. ClientCount counts distinct
                    // clients, so three tasks for two clients on one day give ClientCount 2 and
                    // TaskCount 3.
                    summaries[day.Key].ClientCount = day.Select(t => t.ClientID).Distinct().Count();
                    summaries[day.Key].TaskCount = day.Count();
                }
            }
            return summaries.Values.ToList();
        }

        public IEnumerable<TaskListCompanySummary> GetTaskListCompanySummary(int? companyID, Dictionary<string, object> parameters)
        {
            // Groups tasks into one summary per ClientID. A null companyID keeps every client;
            // otherwise only that client's tasks are kept. Each summary is created from the first
            // task seen for its client, so its OperatorName comes from that task.
            var tasks = GetItems(parameters);
            var companies = new Dictionary<int, TaskListCompanySummary>();
            foreach (TaskListTask task in tasks)
            {
                if (companyID != null && companyID != task.ClientID) continue;
                if (!companies.ContainsKey(task.ClientID)) companies.Add(task.ClientID, new TaskListCompanySummary(task.ClientID, task.OperatorName));
                var myCompany = companies[task.ClientID];
                myCompany.AssignTask(task.Description, task.RunTypeDescription, task.StatusID);
            }
            return companies.Values.ToList();
        }

        /// <summary>
        /// Reads columns in the order ClientID, ClientName, OperatorName, PeriodID, ChecklistID,
        /// DueDate, TaskID, Sequence, Description, RunTypeID, AuditTaskID, StatusID. Selected
        /// always starts false, and AuditID is not read from the row.
        /// </summary>
        protected override TaskListTask MakeFromDataRow(DataRow row)
        {
            var record = new TaskListTask();
            int i = 0;
            record.Selected = false;
            record.ClientID = (int)row[i++];
            record.ClientName = row.GetValue<string>(i++, null);
            record.OperatorName = row.GetValue<string>(i++, null);
            record.PeriodID = (int)row[i++];
            record.ChecklistID = (int)row[i++];
            record.DueDate = (System.DateTime)row[i++];
            record.TaskID = (int)row[i++];
            record.Sequence = (int)row[i++];
            record.Description = row.GetValue<string>(i++, null);
            record.RunTypeID = (int)row[i++];
            record.AuditTaskID = (int)row[i++];
            // A null status becomes 0. The index is not advanced because this is the last column.
            record.StatusID = (int)(System.DBNull.Value.Equals(row[i]) ? 0 : row[i]);
            return record;
        }
    }
}
