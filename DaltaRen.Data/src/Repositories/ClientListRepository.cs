/*
 * Reads client rows through the base repository and turns each provider row into a Client. DBNull
 * columns map to empty strings, zeros or -1, and early dates map to null. The CRUD methods forward
 * to the base class, and GetClientData returns the same as GetItems. Nothing is seeded, so in
 * memory the list stays empty until CreateItem adds clients.
 */
using System.Collections.Generic;
using System.Data;
using DaltaRen.Data.Models;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Data.Extensions;
using System;

namespace DaltaRen.Data.Repositories
{
    public class ClientListRepository : BaseRepository<Client>, IClientListRepository
    {
        public ClientListRepository(IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {
        }

        public int CreateItem(Client item)
        {
            return Create(item);
        }

        public bool DeleteItem(int id)
        {
            return Delete(id);
        }

        public Client GetItem(int id)
        {
            return Get(id);
        }

        public IEnumerable<Client> GetItems()
        {
            return Get();
        }

        public IEnumerable<Client> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        public void UpdateItem(Client item)
        {
            Update(item);
        }

        public IEnumerable<Client> GetClientData(int taxYear, string payFreqChar, int payPeriod, int operatorID, bool inclCompleted, bool inclSubordinates)
        {
            // The result is every client from Get, the same for any arguments.
            return Get();
        }

        protected override Client MakeFromDataRow(DataRow row)
        {
            Client item = new Client();

            // Fifteen columns are read by position, and ClientID, not the base ID, takes column 0.
            // It is cast directly, so a DBNull there throws InvalidCastException.
            item.ClientID = (int)row[0];
            item.ClientName = !(System.DBNull.Value.Equals(row[1])) ? (string)row[1] : "";

            item.LastFPSSent = row.GetValue<DateTime>(2);
            item.LastEPSSent = row.GetValue<DateTime>(3);
            item.StagingDate = row.GetValue<DateTime>(4);
            item.ReEnrolDate = row.GetValue<DateTime>(5);
            item.OperatorName = !DBNull.Value.Equals(row[6]) ? (string)row[6] : "";
            item.TempOperatorName = !DBNull.Value.Equals(row[7]) ? (string)row[7] : "";
            item.ChecklistID = !DBNull.Value.Equals(row[8]) ? (int)row[8] : 0;
            item.TaskID = !DBNull.Value.Equals(row[9]) ? (int)row[9] : 0;
            item.Sequence = !DBNull.Value.Equals(row[10]) ? (int)row[10] : 0;
            item.TaskName = !DBNull.Value.Equals(row[11]) ? (string)row[11] : "";
            item.Action = (!DBNull.Value.Equals(row[12]) ? (int)row[12] : 0);
            // RunType falls back to -1 where the other int columns fall back to 0, so a missing
            // run type stays distinct from a run type of 0.
            item.RunType = !DBNull.Value.Equals(row[13]) ? (int)row[13] : -1;
            item.Status = (!DBNull.Value.Equals(row[14]) ? (int)row[14] : 0);

            // Each of the four dates that falls at or before the cut-off DateTime.Parse reads from
            // the literal becomes null, so such a value reads as no date at all.
            if (item.LastFPSSent <= DateTime.Parse("1900-1-1"))
                item.LastFPSSent = null;
            if (item.LastEPSSent <= DateTime.Parse("1900-1-1"))
                item.LastEPSSent = null;
            if(item.StagingDate <= DateTime.Parse("1900-1-1"))
                item.StagingDate = null;
            if (item.ReEnrolDate <= DateTime.Parse("1900-1-1"))
                item.ReEnrolDate = null;

            return (item);
        }
    }
}
