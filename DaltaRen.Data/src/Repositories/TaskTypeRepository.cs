/*
 * Holds task types, each with a name, a description and a sequence. The CRUD members pass straight
 * to BaseRepository. Without a data provider, the constructor seeds five sample types once into
 * the static store that every instance shares.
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
    public class TaskTypeRepository : BaseRepository<TaskType>, ITaskTypeRepository
    {
        public TaskTypeRepository(IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {
            // Seeds only while the shared store is empty. Types are inserted in the order Payroll,
            // Report, Import, Export, manual, but their Sequence values run 1, 4, 2, 3, 0. Sorting
            // by Sequence therefore gives manual, Payroll, Import, Export, Report.
            if (this.dataProvider == null && _items.Count == 0)
            {
                CreateItem(new TaskType
                {
                    Name = "Payroll",
                    Description = "Common payroll Actions",
                    Sequence = 1
                });
                CreateItem(new TaskType
                {
                    Name = "Report",
                    Description = "Available reports",
                    Sequence = 4
                });
                CreateItem(new TaskType
                {
                    Name = "Import",
                    Description = "Common import actions",
                    Sequence = 2
                });
                CreateItem(new TaskType
                {
                    Name = "Export",
                    Description = "Common export actions",
                    Sequence = 3
                });
                CreateItem(new TaskType
                {
                    Name = "manual",
                    Description = "Manual user actions",
                    Sequence = 0
                });
            }
        }
        public int CreateItem(TaskType item)
        {
            return Create(item);
        }

        public bool DeleteItem(int id)
        {
            return Delete(id);
        }

        public TaskType GetItem(int id)
        {
            return Get(id);
        }

        public IEnumerable<TaskType> GetItems()
        {
            return Get();
        }

        public IEnumerable<TaskType> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        public void UpdateItem(TaskType item)
        {
            Update(item);
        }

        /// <summary>
        /// Reads columns by position: ID, Name, Description, Sequence. The ints are unboxed
        /// directly, so a DBNull in either throws InvalidCastException. The strings use GetValue
        /// with null as its second argument.
        /// </summary>
        protected override TaskType MakeFromDataRow(DataRow row)
        {
            var record = new TaskType();
            int i = 0;
            record.ID = (int)row[i++];
            record.Name = row.GetValue<string>(i++, null);
            record.Description = row.GetValue<string>(i++, null);
            record.Sequence = (int)row[i++];
            return record;
        }
    }
}
