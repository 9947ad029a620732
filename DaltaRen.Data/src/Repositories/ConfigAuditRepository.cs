/*
 * Serves config audit records through the BaseRepository create, read, update and delete methods
 * and adds GetConfigAudit for a read by date range. With a data provider, that method builds a
 * fixed filter, runs the read query and returns a list holding one sample record from
 * MakeTestData. Without a provider, it returns an empty list. MakeFromDataRow maps no columns, so
 * any row turned into an object through it keeps only default values.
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
using System.Linq;

namespace DaltaRen.Data.Repositories
{    
    /// <summary>
    /// Data access repository for config audits
    /// </summary>
    public class ConfigAuditRepository : BaseRepository<ConfigAudit>, IConfigAuditRepository
    {
        public ConfigAuditRepository(IProvider dataProvider, IQueryBuilder queryBuilder) : base(dataProvider, queryBuilder)
        {

        }

        #region IConfigAuditRepository
        public int CreateItem(ConfigAudit item)
        {
            return this.Create(item);
        }

        public bool DeleteItem(int id)
        {
            return this.Delete(id);
        }

        public ConfigAudit GetItem(int id)
        {
            return this.Get(id);
        }

        public IEnumerable<ConfigAudit> GetItems()
        {
            return this.Get();
        }

        public IEnumerable<ConfigAudit> GetItems(Dictionary<string, object> parameters)
        {
            return this.Get(parameters);
        }

        public void UpdateItem(ConfigAudit item)
        {
            this.Update(item);
        }
        #endregion

        #region Data access methods
        /// <summary>
        /// The result does not depend on StartDate, EndDate or the rows the read returns. It holds
        /// exactly one item when a provider is set and none otherwise.
        /// </summary>
        public IEnumerable<ConfigAudit> GetConfigAudit(DateTime StartDate, DateTime EndDate)
        {
            List<ConfigAudit> list = new List<ConfigAudit>();

            if (this.dataProvider != null)
            {
                // The filter selects resolved rows with pay frequency 'W' and period 1, with the
                // tax year filled in as a fixed string.
                string filter = String.Format("IsResolved = true and TaxYear={0} and PayFrequency='{1}' and PayPeriod=1", "2019", "W");
                QueryDefinition read = this.queryBuilder.BuildReadQuery<ConfigAuditRepository>(this, filter);

                DataTable returnData = this.dataProvider.Read(read);

                ConfigAudit item = this.MakeTestData();

                list.Add(item);
            }

            return list;
        }

        /// <summary>
        /// Builds one fixed ConfigAudit in memory, so no field comes from the database.
        /// </summary>
        private ConfigAudit MakeTestData()
        {
            ConfigAudit audit = new ConfigAudit();

            audit.RecordID = 1;
            // The date is built from its parts, so it does not depend on the current culture.
            audit.DateAndTime = new DateTime(2019, 2, 27);
            audit.UserName = "Jane D";
            audit.Section = "Groups";
            audit.Name = "This Group";
            audit.ChangeMade = "Client Sample Stores Removed from Group This Group";

            return audit;
        }

        protected override ConfigAudit MakeFromDataRow(DataRow row)
        {
            ConfigAudit item = new ConfigAudit();

            return item;
        }
        #endregion
    }
}
