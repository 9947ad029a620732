/*
 * Stores which companies belong to each run batch and whether each company has completed. The CRUD
 * members pass straight to BaseRepository. With no data provider, the constructor seeds sample
 * rows into the static item store that every instance shares. GetRunBatchCompanies filters
 * whatever GetItems returns by run batch.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DaltaRen.Data.Extensions;
using DaltaRen.Data.Models;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Data.Repositories
{
    public class RunBatchCompanyRepository : BaseRepository<RunBatchCompany>, IRunBatchCompanyRepository
    {
        public RunBatchCompanyRepository(IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {
            // _items is static on the base type, so this check seeds only the first in-memory
            // instance; later instances reuse the same rows and add no duplicates. Run batch 1
            // gets companies 1, 2 and 3, with company 3 not completed. Run batch 2 gets companies
            // 50 and 51.
            if (this.dataProvider == null && _items.Count == 0)
            {
                CreateItem(new RunBatchCompany
                {
                    RunBatchID = 1,
                    CompanyID = 1,
                    Completed = true
                });
                CreateItem(new RunBatchCompany
                {
                    RunBatchID = 1,
                    CompanyID = 2,
                    Completed = true
                });
                CreateItem(new RunBatchCompany
                {
                    RunBatchID = 1,
                    CompanyID = 3,
                    Completed = false
                });
                CreateItem(new RunBatchCompany
                {
                    RunBatchID = 2,
                    CompanyID = 50,
                    Completed = true
                });
                CreateItem(new RunBatchCompany
                {
                    RunBatchID = 2,
                    CompanyID = 51,
                    Completed = true
                });
            }
        }

        public int CreateItem(RunBatchCompany item)
        {
            return Create(item);
        }

        public bool DeleteItem(int id)
        {
            return Delete(id);
        }

        public RunBatchCompany GetItem(int id)
        {
            return Get(id);
        }

        public IEnumerable<RunBatchCompany> GetItems()
        {
            return Get();
        }

        public IEnumerable<RunBatchCompany> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        public void UpdateItem(RunBatchCompany item)
        {
            Update(item);
        }

        /// <summary>
        /// Reads columns by position: ID, RunBatchID, CompanyID, Completed. All four are unboxed
        /// directly, so a DBNull in any of them throws InvalidCastException.
        /// </summary>
        protected override RunBatchCompany MakeFromDataRow(DataRow row)
        {
            var record = new RunBatchCompany();
            int i = 0;
            record.ID = (int)row[i++];
            record.RunBatchID = (int)row[i++];
            record.CompanyID = (int)row[i++];
            record.Completed = (bool)row[i++];
            return record;
        }

        /// <summary>
        /// Loads every row, filters in memory, then copies the result into a list. With the seed
        /// data, run batch 2 yields companies 50 and 51.
        /// </summary>
        public IEnumerable<RunBatchCompany> GetRunBatchCompanies(int runBatchID)
        {
            return GetItems().Where(c => c.RunBatchID == runBatchID).ToList();
        }
    }
}
