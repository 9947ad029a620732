/*
 * Reads the rows behind the checklist view and refuses every change. Each item carries period, due
 * date, task, status and operator fields. Get and GetItems go to the base repository, and
 * MakeFromDataRow maps each returned row by fixed column position.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using DaltaRen.Data.Models;
using DaltaRen.Data.QueryBuilders.Base;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Repositories.Interfaces;

#endregion

namespace DaltaRen.Data.Repositories
{
    /// <summary>
    ///     Repository for the task list that is used for viewing the checklist page and allowing deadlines to be added.
    /// </summary>
    public class CompanyChecklistTaskRepository : BaseRepository<CompanyChecklistTask>, ICompanyChecklistTaskRepository
    {
        public CompanyChecklistTaskRepository(Providers.Interfaces.IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {
        }

        public CompanyChecklistTask GetItem(int id)
        {
            return Get(id);
        }

        /// <summary>
        /// Creating, deleting and updating all throw NotSupportedException, so this repository can
        /// only read.
        /// </summary>
        public int CreateItem(CompanyChecklistTask item)
        {
            throw new NotSupportedException();
        }

        public bool DeleteItem(int id)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<CompanyChecklistTask> GetItems()
        {
            return Get();
        }

        public IEnumerable<CompanyChecklistTask> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        public void UpdateItem(CompanyChecklistTask item)
        {
            throw new NotSupportedException();
        }

        protected override CompanyChecklistTask MakeFromDataRow(DataRow row)
        {
            var item = new CompanyChecklistTask();

            // Columns 0 to 6 and column 8 are cast directly and must not be null; a DBNull in any
            // of them makes the cast throw.
            item.PeriodID = (int) row[0];
            item.DueDate = (DateTime) row[1];
            item.DueIn = (int) row[2];
            item.ChecklistTaskID = (int) row[3];
            item.TaskID = (int) row[4];
            item.Sequence = (int) row[5];
            item.TaskName = (string) row[6];
            // Columns 7 and 9 to 12 may be null and then fall back, in that order, to an empty
            // string, 0, the default DateTime, 0 and an empty string.
            item.TaskDescription = !DBNull.Value.Equals(row[7]) ? (string) row[7] : "";
            item.RunType = (int) row[8];
            item.Status = !DBNull.Value.Equals(row[9]) ? (int) row[9] : 0;
            item.LastUpdate = !DBNull.Value.Equals(row[10]) ? (DateTime) row[10] : new DateTime();
            item.OperatorID = !DBNull.Value.Equals(row[11]) ? (int) row[11] : 0;
            item.FullName = !DBNull.Value.Equals(row[12]) ? (string) row[12] : "";
            return item;
        }
    }
}
