/*
 * Serves ClientAudit records through the base repository; its CRUD methods forward to the
 * protected base ones, and nothing is seeded in memory. GetClientAudit returns a list. With a
 * provider, it runs a read under a fixed filter and then adds the one sample record that
 * MakeTestData builds. With no provider, it returns an empty list.
 */
using System.Collections.Generic;
using System.Data;
using DaltaRen.Data.Models;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Base;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Repositories.Interfaces;
using System;
using DaltaRen.Data.Extensions;

namespace DaltaRen.Data.Repositories
{
    public class ClientAuditRepository : BaseRepository<ClientAudit>, IClientAuditRepository
    {
        public ClientAuditRepository(IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {
        }

        public int CreateItem(ClientAudit item)
        {
            return Create(item);
        }

        public bool DeleteItem(int id)
        {
            return Delete(id);
        }

        public ClientAudit GetItem(int id)
        {
            return Get(id);
        }

        public IEnumerable<ClientAudit> GetItems()
        {
            return Get();
        }

        public IEnumerable<ClientAudit> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        public void UpdateItem(ClientAudit item)
        {
            Update(item);
        }

        public IEnumerable<ClientAudit> GetClientAudit(DateTime StartDate, DateTime EndDate)
        {
            List<ClientAudit> itemList = new List<ClientAudit>();
            if (dataProvider != null)
            {
                var queryText = string.Format("IsResolved = true and TaxYear={0} and PayFrequency='{1}' and PayPeriod=1", "2019", "W");

                QueryDefinition queryDef = queryBuilder.BuildReadQuery(this, queryText);
                // The table returned by Read is not kept. The list's content comes from
                // MakeTestData alone, so exactly one item is returned whatever the read finds.
                dataProvider.Read(queryDef);
                ClientAudit item = MakeTestData();
                itemList.Add(item);
            }
            return itemList;
        }

        /// <summary>
        /// Builds one ClientAudit with fixed sample values in every field it sets.
        /// </summary>
        private ClientAudit MakeTestData()
        {
            ClientAudit item = new ClientAudit();
            item.RecordID = 1;
            item.DateAndTime = new DateTime(2019, 2, 27);
            item.UserName = "Sample User";
            item.ClientNo = 1;
            item.ClientName = "Sample Client Ltd";
            item.Section = "Groups";
            item.ChangeMade = "Task Do Payroll Removed from Checklist for Sample Client Ltd";
            return item;
        }

        /// <summary>
        /// Returns a new ClientAudit with no fields set, so the base reads give one default record
        /// per provider row.
        /// </summary>
        protected override ClientAudit MakeFromDataRow(DataRow row)
        {
            ClientAudit item = new ClientAudit();
            return (item);
        }
    }
}
