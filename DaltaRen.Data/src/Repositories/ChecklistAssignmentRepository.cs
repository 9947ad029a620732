/*
 * Reads and writes GenericAssignment records through the base repository, with every public method
 * forwarding to the matching protected one. No sample data is seeded, so with no provider the
 * shared in-memory list starts empty until CreateItem adds to it.
 */
using System.Collections.Generic;
using System.Data;
using DaltaRen.Data.Models;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Data.Repositories
{
    public class ChecklistAssignmentRepository : BaseRepository<GenericAssignment>, IChecklistAssignmentRepository
    {
        public ChecklistAssignmentRepository(IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {
        }

        public int CreateItem(GenericAssignment item)
        {
            return Create(item);
        }

        public bool DeleteItem(int id)
        {
            return Delete(id);
        }

        public GenericAssignment GetItem(int id)
        {
            return Get(id);
        }

        public IEnumerable<GenericAssignment> GetItems()
        {
            return Get();
        }

        public IEnumerable<GenericAssignment> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        public void UpdateItem(GenericAssignment item)
        {
            this.Update(item);
        }

        protected override GenericAssignment MakeFromDataRow(DataRow row)
        {
            GenericAssignment item = new GenericAssignment();

            // Only four columns are mapped, and the model's ID stays at its default. Columns 0 to
            // 2 are cast directly, so a DBNull in any of them throws InvalidCastException.
            item.CompanyID = (int)(row[0]);
            item.ClientName = (string)(row[1]);
            item.PayFrequency = (string)(row[2]);
            // A DBNull assignee reads as an empty string.
            item.AssignedTo = !(System.DBNull.Value.Equals(row[3])) ? (string)(row[3]) : string.Empty;

            return (item);
        }
    }
}
