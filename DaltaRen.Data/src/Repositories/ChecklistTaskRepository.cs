/*
 * Holds the tasks of each checklist through the base repository. When no provider is set and the
 * shared in-memory list is empty, the constructor seeds 24 sample tasks: 21 for checklist 1 and 3
 * for checklist 2, the two IDs the checklist repository seeds. Otherwise nothing is added. The
 * public CRUD methods forward to the base class, and MakeFromDataRow turns each provider row into
 * a ChecklistTask for the base reads.
 */
using System.Collections.Generic;
using System.Data;
using DaltaRen.Data.Models;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Data.Extensions;
using System;

namespace DaltaRen.Data.Repositories
{
    public class ChecklistTaskRepository : BaseRepository<ChecklistTask>, IChecklistTaskRepository
    {
        public ChecklistTaskRepository(IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {
            // Create overwrites the ID set in each initializer with one above the current highest.
            // Because the list starts empty and items go in this order, the results are 1 to 24,
            // the same numbers written here.
            if (this.dataProvider == null && _items.Count == 0)
            {
                //**** Begin Pension Time Tasks
                CreateItem(new ChecklistTask {ID=1, ChecklistID = 1, TaskID = 0, Sequence = 1, Name = "Send Timesheet", Description = "A", Action = 2, DayOffset=0 });
                // Every seeded task has TaskID 0 and DayOffset 0, and Action is one of 0, 1 or 2.
                CreateItem(new ChecklistTask { ID = 2, ChecklistID = 1, TaskID = 0, Sequence = 2, Name = "Get Timesheet", Description = "B", Action = 2, DayOffset = 0 });
                CreateItem(new ChecklistTask { ID = 3, ChecklistID = 1, TaskID = 0, Sequence = 3, Name = "Import Timesheet", Description = "C", Action = 2, DayOffset = 0 });
                CreateItem(new ChecklistTask { ID = 4, ChecklistID = 1, TaskID = 0, Sequence = 4, Name = "Receive Messages", Description = "D", Action = 2, DayOffset = 0 });
                CreateItem(new ChecklistTask { ID = 5, ChecklistID = 1, TaskID = 0, Sequence = 5, Name = "Process Messages", Description = "E", Action = 2, DayOffset = 0 });
                CreateItem(new ChecklistTask { ID = 6, ChecklistID = 1, TaskID = 0, Sequence = 6, Name = "Payroll Run", Description = "F", Action = 1, DayOffset = 0 });
                CreateItem(new ChecklistTask { ID = 7, ChecklistID = 1, TaskID = 0, Sequence = 7, Name = "Reconcilliation", Description = "G", Action = 0, DayOffset = 0 });
                CreateItem(new ChecklistTask { ID = 8, ChecklistID = 1, TaskID = 0, Sequence = 8, Name = "Variance Check", Description = "H", Action = 1, DayOffset = 0 });
                CreateItem(new ChecklistTask { ID = 9, ChecklistID = 1, TaskID = 0, Sequence = 9, Name = "Reporting Pack - Bureau Reconcilliation", Description = "I", Action = 1, DayOffset = 0 });
                CreateItem(new ChecklistTask { ID = 10, ChecklistID = 1, TaskID = 0, Sequence = 10, Name = "Reporting Pack - Client Approval", Description = "J", Action = 1, DayOffset = 0 });
                CreateItem(new ChecklistTask { ID = 11, ChecklistID = 1, TaskID = 0, Sequence = 11, Name = "Client Sign Off", Description = "K", Action = 0, DayOffset = 0 });
                CreateItem(new ChecklistTask { ID = 12, ChecklistID = 1, TaskID = 0, Sequence = 12, Name = "Send Full Payment Submission", Description = "L", Action = 1, DayOffset = 0 });
                CreateItem(new ChecklistTask { ID = 13, ChecklistID = 1, TaskID = 0, Sequence = 13, Name = "Month End Processing", Description = "M", Action = 2, DayOffset = 0 });
                CreateItem(new ChecklistTask { ID = 14, ChecklistID = 1, TaskID = 0, Sequence = 14, Name = "Send Employer Payment Summary", Description = "N", Action = 2, DayOffset = 0 });
                CreateItem(new ChecklistTask { ID = 15, ChecklistID = 1, TaskID = 0, Sequence = 15, Name = "Reporting Pack", Description = "O", Action = 1, DayOffset = 0 });
                CreateItem(new ChecklistTask { ID = 16, ChecklistID = 1, TaskID = 0, Sequence = 16, Name = "Create BACS report", Description = "P", Action = 2, DayOffset = 0 });
                // This task and the next four repeat the Sequence 16 of ID 16, so Sequence alone
                // does not order IDs 16 to 21.
                CreateItem(new ChecklistTask { ID = 17, ChecklistID = 1, TaskID = 0, Sequence = 16, Name = "BACS Approval Received", Description = "Q", Action = 0, DayOffset = 0 });
                CreateItem(new ChecklistTask { ID = 18, ChecklistID = 1, TaskID = 0, Sequence = 16, Name = "Publish Payslips", Description = "R", Action = 2, DayOffset = 0 });
                CreateItem(new ChecklistTask { ID = 19, ChecklistID = 1, TaskID = 0, Sequence = 16, Name = "Publish Pension Communications", Description = "S", Action = 2, DayOffset = 0 });
                CreateItem(new ChecklistTask { ID = 20, ChecklistID = 1, TaskID = 0, Sequence = 16, Name = "Create Client Invoice", Description = "T", Action = 0, DayOffset = 0 });
                CreateItem(new ChecklistTask { ID = 21, ChecklistID = 1, TaskID = 0, Sequence = 16, Name = "Check Correspondence", Description = "U", Action = 0, DayOffset = 0 });
                //**** End Pension Time Tasks

                //**** Begin Payroll Tasks
                CreateItem(new ChecklistTask { ID = 22,ChecklistID = 2, TaskID = 0, Sequence = 1, Name = "Send Timesheet", Description = "A", Action = 2, DayOffset = 0 });
                // Checklist 2 restarts Sequence at 1 and repeats the first three names and
                // descriptions of checklist 1 under IDs 22 to 24.
                CreateItem(new ChecklistTask { ID = 23,ChecklistID = 2,TaskID = 0, Sequence = 2, Name = "Get Timesheet", Description = "B", Action = 2, DayOffset = 0 });
                CreateItem(new ChecklistTask { ID = 24,ChecklistID = 2, TaskID = 0, Sequence = 3, Name = "Import Timesheet", Description = "C", Action = 2, DayOffset = 0 });

                //**** End Payroll Tasks
            }
        }

        /// <summary>
        /// In memory, the returned ID is the one Create assigned, not any ID the caller set.
        /// </summary>
        public int CreateItem(ChecklistTask item)
        {
            return Create(item);
        }

        public bool DeleteItem(int id)
        {
            return Delete(id);
        }

        public ChecklistTask GetItem(int id)
        {
            return Get(id);
        }

        public IEnumerable<ChecklistTask> GetItems()
        {
            return Get();
        }

        /// <summary>
        /// In memory, each key, less any p_ prefix, must name a ChecklistTask property such as
        /// ChecklistID to filter. An int 0 for a key ending in ID keeps every task.
        /// </summary>
        public IEnumerable<ChecklistTask> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        /// <summary>
        /// In memory, an item whose ID matches no stored task changes nothing. A matched entry
        /// becomes the caller's object itself.
        /// </summary>
        public void UpdateItem(ChecklistTask item)
        {
            Update(item);
        }

        protected override ChecklistTask MakeFromDataRow(DataRow row)
        {
            // Eight columns are read by position: ID, ChecklistID, TaskID, Sequence, Name,
            // Description, Action, DayOffset. Only Name and Description fall back to an empty
            // string on DBNull; the six int columns throw InvalidCastException on one.
            ChecklistTask checklistTask = new ChecklistTask()
            {
                ID = (int)row[0],
                ChecklistID = (int)row[1],
                TaskID = (int)row[2],
                Sequence = (int)row[3],
                Name = !(System.DBNull.Value.Equals(row[4])) ? (string)(row[4]) : "",
                Description = !(System.DBNull.Value.Equals(row[5])) ? (string)(row[5]) : "",
                Action = (int)row[6],
                DayOffset = (int)row[7]
            };
            return (checklistTask);
        }
    }
}
