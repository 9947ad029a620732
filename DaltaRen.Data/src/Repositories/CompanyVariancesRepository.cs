/*
 * Maps company variance rows to CompanyVariances objects and passes the interface's create, read,
 * update and delete calls straight to the BaseRepository methods. When it is built without a data
 * provider, it seeds the in-memory store with four sample links, so callers can work without a
 * database.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.QueryBuilders.Base;
using DaltaRen.Data.Extensions;

namespace DaltaRen.Data.Repositories
{
    /// <summary>
    /// Data access repository for company variances
    /// </summary>
    public class CompanyVariancesRepository : BaseRepository<CompanyVariances>, ICompanyVariancesRepository
    {
        /// <summary>
        /// Seeding runs only when there is no provider and the in-memory store is empty, so a store
        /// that already holds items is left as it is.
        /// </summary>
        public CompanyVariancesRepository(IProvider dataProvider, IQueryBuilder queryBuilder) : base(dataProvider, queryBuilder)
        {
            // Test data
            if (this.dataProvider == null && _items.Count == 0)
            {
                // Companies 1 and 2 share variance template 1, and companies 4 and 5 share
                // template 2.
                this.CreateItem(new CompanyVariances() { CompanyID = 1, VarianceTemplateID = 1});
                this.CreateItem(new CompanyVariances() { CompanyID = 2, VarianceTemplateID = 1});
                this.CreateItem(new CompanyVariances() { CompanyID = 4, VarianceTemplateID = 2});
                this.CreateItem(new CompanyVariances() { CompanyID = 5, VarianceTemplateID = 2}); 
            }
        }

        #region ICompanyVariancesRepository
        public int CreateItem(CompanyVariances item)
        {
            return this.Create(item);
        }

        public bool DeleteItem(int id)
        {
            return this.Delete(id);
        }

        public CompanyVariances GetItem(int id)
        {
            return this.Get(id);
        }

        public IEnumerable<CompanyVariances> GetItems()
        {
            return this.Get();
        }

        public IEnumerable<CompanyVariances> GetItems(Dictionary<string, object> parameters)
        {
            return this.Get(parameters);
        }

        public void UpdateItem(CompanyVariances item)
        {
            this.Update(item);
        }
        #endregion

        #region Data access methods
        /// <summary>
        /// Reads the columns by position in the order ID, CompanyID, VarianceTemplateID,
        /// PayFrequency, so the query's column order must match. The three Int32 unboxing casts
        /// throw on DBNull or on another numeric type. The as cast leaves PayFrequency null when
        /// the value is DBNull.
        /// </summary>
        protected override CompanyVariances MakeFromDataRow(DataRow row)
        {
            CompanyVariances item = new CompanyVariances();

            int index = 0;
            item.ID = (Int32)row[index++];
            item.CompanyID = (Int32)row[index++];
            item.VarianceTemplateID = (Int32)row[index++];
            item.PayFrequency = row[index++] as String;

            return item;
        }
        #endregion
    }
}
