/*
 * Stores checklists through the base repository. When no provider is given and the shared list is
 * empty, the constructor seeds two sample checklists into it. Create, delete and the reads forward
 * to the base class. UpdateItem branches on the provider itself, and MakeFromDataRow maps each
 * provider row to a Checklist.
 */
using System.Collections.Generic;
using System.Data;
using DaltaRen.Data.Models;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Base;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Data.Extensions;
using System;

namespace DaltaRen.Data.Repositories
{
    public class ChecklistRepository : BaseRepository<Checklist>, IChecklistRepository
    {
        public ChecklistRepository(IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {
            if (this.dataProvider == null && _items.Count == 0)
            {
                // The list is empty, so the samples get IDs 1 and 2.
                CreateItem(new Checklist { Name = "Check list 1", Description = "Check list One" });
                CreateItem(new Checklist { Name = "Check list 2", Description = "Check list Two" });
            }
        }

        public int CreateItem(Checklist item)
        {
            return Create(item);
        }

        public bool DeleteItem(int id)
        {
            return Delete(id);
        }

        public Checklist GetItem(int id)
        {
            return Get(id);
        }

        public IEnumerable<Checklist> GetItems()
        {
            return Get();
        }

        public IEnumerable<Checklist> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        public void UpdateItem(Checklist item)
        {
            // In memory, the base Update puts the given object itself wherever an entry has the
            // same ID, so later changes to that object show in the store. When no entry matches,
            // nothing is added.
            if (dataProvider == null)
            {
                this.Update(item);
            }
            else
            {
                //...get field and value arrays from item...
                var fieldArray = item.ToFieldArray(false);
                // This provider branch builds the same update as the base Update, from the same
                // field and value arrays and filtered on the item's ID.
                var valueArray = item.ToValueArray(false);

                //...build query and update data
                QueryDefinition queryDef = queryBuilder.BuildUpdateQuery(this, fieldArray, valueArray, "ID=" + item.ID.ToString());
                dataProvider.Update(queryDef);
            }
        }

        protected override Checklist MakeFromDataRow(DataRow row)
        {
            Checklist checklist = new Checklist();

            checklist.ID = (int)(row[0]);
            checklist.Name = (string)(row[1]);
            // Only the description may be DBNull, which gives an empty string. The other four
            // columns are cast directly and throw InvalidCastException on DBNull.
            checklist.Description = !(System.DBNull.Value.Equals(row[2])) ? (string)(row[2]) : "";
            checklist.ParentID = (int)(row[3]);
            checklist.IsTemplate = (bool)(row[4]);

            return (checklist);
        }
    }
}
