/*
 * Keeps ChecklistTaskAudit records through the base repository. The public methods forward to the
 * protected base ones, nothing is seeded in memory, and MakeFromDataRow maps provider rows by
 * position.
 */
using System.Collections.Generic;
using System.Data;
using DaltaRen.Data.Models;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Repositories.Interfaces;
using System;

namespace DaltaRen.Data.Repositories
{
    public class ChecklistTaskAuditRepository : BaseRepository<ChecklistTaskAudit>, IChecklistTaskAuditRepository
    {
        public ChecklistTaskAuditRepository(IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {
        }

        public int CreateItem(ChecklistTaskAudit item)
        {
            return Create(item);
        }

        public bool DeleteItem(int id)
        {
            return Delete(id);
        }

        public ChecklistTaskAudit GetItem(int id)
        {
            return Get(id);
        }

        public IEnumerable<ChecklistTaskAudit> GetItems()
        {
            return Get();
        }

        public IEnumerable<ChecklistTaskAudit> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        public void UpdateItem(ChecklistTaskAudit item)
        {
            Update(item);
        }

        protected override ChecklistTaskAudit MakeFromDataRow(DataRow row)
        {
            ChecklistTaskAudit item = new ChecklistTaskAudit();
            
            // Columns 0 to 4 are cast straight to int in the order ID, PeriodID, ChecklistTaskID,
            // Status, OperatorID. A DBNull in any of them throws InvalidCastException.
            item.ID = (int)row[0];
            item.PeriodID = (int)row[1];

            item.ChecklistTaskID = (int)row[2];
            item.Status = (int)row[3];
            item.OperatorID = (int)row[4];
            // A DBNull update time becomes default(DateTime), which is DateTime.MinValue, rather
            // than an empty or null value.
            item.LastUpdate = !DBNull.Value.Equals(row[5]) ? (DateTime)row[5] : default(DateTime);

            return (item);
        }

    }
}
