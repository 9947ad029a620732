using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using DaltaRen.Data.Models;
using DaltaRen.Data.Models.Enums;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.QueryBuilders.Base;
using DaltaRen.Data.Extensions;

namespace DaltaRen.Data.Repositories
{
    /// <summary>
    /// Data access repository for hmrc messages
    /// </summary>
    public class HMRCMessageRepository : BaseRepository<HMRCMessageAudit>, IHMRCMessageRepository
    {
        public HMRCMessageRepository(IProvider dataProvider, IQueryBuilder queryBuilder) : base(dataProvider, queryBuilder)
        {
            
        }

        #region IHMRCMessageRepository
        /// <summary>
        /// Create a new Hmrc Message
        /// </summary>
        public int CreateItem(HMRCMessageAudit item)
        {
            return this.Create(item);
        }
        /// <summary>
        /// Delete a hmrc message
        /// </summary>
        public bool DeleteItem(int id)
        {
            return this.Delete(id);
        }
        /// <summary>
        /// Return a hmrc message
        /// </summary>
        public HMRCMessageAudit GetItem(int id)
        {
            return this.Get(id);
        }

        /// <summary>
        /// Return all hmrc messages
        /// </summary>
        public IEnumerable<HMRCMessageAudit> GetItems()
        {
            return this.Get();
        }

        public IEnumerable<HMRCMessageAudit> GetItems(Dictionary<string, object> parameters)
        {
            return this.Get(parameters);
        }
        /// <summary>
        /// Update a hmrc message record
        /// </summary>
        public void UpdateItem(HMRCMessageAudit item)
        {
            this.Update(item);
        }

        /// <summary>
        /// FilterType may be "Processed", "Matched" or "Unmatched"; any other value, including
        /// null, adds no status condition and filters on the download date alone.
        /// </summary>
        public IEnumerable<HMRCMessageAudit> GetHMRCMessages(DateTime p_StartDate, DateTime p_EndDate, string FilterType)
        {
            List<HMRCMessageAudit> list = new List<HMRCMessageAudit>();

            if (this.dataProvider != null)
            {
                // The dates are written as #yyyy/MM/dd# literals. The start date drops its time,
                // so it begins at midnight, and the range runs up to the midnight after the end
                // date, so the whole end day is included. The string has no
                // placeholders, so the two arguments to string.Format are ignored.
                string filter = string.Format(FilterConditions(FilterType) + " DateDownloaded >= " + p_StartDate.ToString("#yyyy/MM/dd#") + " And DateDownloaded < " + p_EndDate.Date.AddDays(1).ToString("#yyyy/MM/dd#"), p_StartDate, p_EndDate);
                QueryDefinition read = this.queryBuilder.BuildReadQuery<HMRCMessageRepository>(this, filter);

                DataTable returnData = this.dataProvider.Read(read);

                if (returnData != null)
                {
                    HMRCMessageAudit item;
                    foreach (DataRow dr in returnData.Rows)
                    {
                        item = this.MakeFromDataRow(dr);
                        list.Add(item);
                    }
                }
            }
            else
            {
                // In memory: the stored rows the filter selects, from the start date's midnight to
                // the midnight after the end date.
                DateTime end = p_EndDate.Date.AddDays(1);
                list.AddRange(Get().Where(m => m.DateDownloaded >= p_StartDate.Date && m.DateDownloaded < end
                    && (FilterType == "Processed" ? m.IsProcessed : FilterType == "Matched" ? m.IsProcessed || m.IsMatched : FilterType != "Unmatched" || (!m.IsProcessed && !m.IsMatched))));
            }

            return list;
        }

        /// <summary>
        /// Each non-empty condition ends with "and" so that the date range can follow it directly.
        /// </summary>
        private string FilterConditions(string FilterType)
        {
            if(FilterType == "Processed")
            {
                return "IsProcessed = true and";
            }
            else if (FilterType == "Matched")
            {
                return "(IsProcessed = true or IsMatched = true) and";
            }
            else if (FilterType == "Unmatched")
            {
                return "(IsProcessed = false and IsMatched = false) and";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Columns are read by position. CompanyNo and EmployeeNo may be null; DateDownloaded,
        /// IsProcessed, ProcessedDate and IsMatched must never be null or the cast throws.
        /// </summary>
        protected override HMRCMessageAudit MakeFromDataRow(DataRow row)
        {
            HMRCMessageAudit item = new HMRCMessageAudit();

            int index = 0;
            item.ID = (int)row[index++];
            if (row[index] != DBNull.Value)
                item.CompanyNo = (int?)row[index];
            index++;
            if (row[index] != DBNull.Value)
                item.EmployeeNo = (int?)row[index];
            index++;
            item.FormType = row.GetValue<string>(index++);
            item.OperatorName = row.GetValue<string>(index++);
            item.EmployeeCode = row.GetValue<string>(index++);
            item.EmployeeName = row.GetValue<string>(index++);
            item.NINO = row.GetValue<string>(index++);
            item.DateDownloaded = (DateTime) row[index++];
            item.IsProcessed = (bool)row[index++];
            item.ProcessedDate = (DateTime)row[index++];
            item.IsMatched = (bool)row[index++];

            return item;
        }
        #endregion
    }
}
