/*
 * Links checklists to companies through the base repository's create, read, update and delete
 * operations, each wrapper passing straight through. Without a data provider the constructor seeds
 * four links into the in-memory collection, and rows read through a provider are turned into items
 * by MakeFromDataRow.
 */
#region

using DaltaRen.Data.Extensions;
using DaltaRen.Data.Models;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Repositories.Interfaces;

#endregion

namespace DaltaRen.Data.Repositories
{
    /// <summary>
    ///     Repository for CompanyCheckList Table. Used to link Checklists with companies
    /// </summary>
    public class CompanyChecklistRepository : BaseRepository<CompanyChecklist>, ICompanyChecklistRepository
    {
        public CompanyChecklistRepository(Providers.Interfaces.IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {
            // Seeding runs only in memory and only while the collection is empty, so links that
            // already exist are not added again.
            if (this.dataProvider == null && _items.Count == 0)
            {
                CreateItem(new CompanyChecklist {CompanyID = 1, ChecklistID = 1});
                CreateItem(new CompanyChecklist {CompanyID = 2, ChecklistID = 1});
                CreateItem(new CompanyChecklist {CompanyID = 4, ChecklistID = 2});
                CreateItem(new CompanyChecklist {CompanyID = 5, ChecklistID = 2});
            }
        }

        public int CreateItem(CompanyChecklist item)
        {
            return Create(item);
        }

        public bool DeleteItem(int id)
        {
            return Delete(id);
        }

        public CompanyChecklist GetItem(int id)
        {
            return Get(id);
        }

        public System.Collections.Generic.IEnumerable<CompanyChecklist> GetItems()
        {
            return Get();
        }

        public System.Collections.Generic.IEnumerable<CompanyChecklist> GetItems(System.Collections.Generic.Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        public void UpdateItem(CompanyChecklist item)
        {
            Update(item);
        }

        protected override CompanyChecklist MakeFromDataRow(System.Data.DataRow row)
        {
            var item = new CompanyChecklist();
            var i = 0;
            item.ID = (int) row[i++];
            item.CompanyID = (int) row[i++];
            item.ChecklistID = (int) row[i++];
            // Columns are read by position in the order ID, CompanyID, ChecklistID, PayFrequency;
            // the PayFrequency column must hold a string, because casting DBNull to string throws
            // InvalidCastException.
            item.PayFrequency = (string)row[i++];

            return item;
        }
    }
}
