/*
 * Maps report pack template rows to ReportPackTemplate objects and reads them by ID, by parameters
 * or by company. The CRUD members pass straight to BaseRepository. The two company lookups take
 * one of two paths: with no data provider they filter the in-memory items, and otherwise they
 * build a read query filtered on CompanyID and map each returned row through MakeFromDataRow.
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
    public class ReportPackTemplateRepository : BaseRepository<ReportPackTemplate>, IReportPackTemplateRepository
    {
        public ReportPackTemplateRepository(IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {
        }

        public int CreateItem(ReportPackTemplate item)
        {
            return Create(item);
        }

        public bool DeleteItem(int id)
        {
            return Delete(id);
        }

        public ReportPackTemplate GetItem(int id)
        {
            return Get(id);
        }

        public IEnumerable<ReportPackTemplate> GetItems()
        {
            return Get();
        }

        public IEnumerable<ReportPackTemplate> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        public void UpdateItem(ReportPackTemplate item)
        {
            Update(item);
        }

        /// <summary>
        /// Reads columns by position: 0 is ID, 1 is Name and 2 is CompanyID. The two int columns
        /// are unboxed directly, so a DBNull in either throws InvalidCastException. Name is read
        /// through GetValue with null as its second argument.
        /// </summary>
        protected override ReportPackTemplate MakeFromDataRow(DataRow row)
        {
            var record = new ReportPackTemplate
            {
                ID = (int)row[0],
                Name = row.GetValue<string>(1, null),
                CompanyID = (int)row[2]
            };

            return record;
        }
        /// <summary>
        /// Returns the last row matched for the company, or null when nothing matches. When a
        /// company has several templates, only the last one read is returned.
        /// </summary>
        public ReportPackTemplate GetReportPackTemplateForClient(int companyID)
        {
            // Without a data provider the stored items are searched with LastOrDefault, so both
            // paths yield the last match.
            if (dataProvider == null) return Get().LastOrDefault(t => t.CompanyID == companyID);
            ReportPackTemplate reportPackTemplateRecord = null;
            // The filter text is the company ID appended to CompanyID=, so company 42 gives
            // CompanyID=42.
            var queryDef = queryBuilder.BuildReadQuery<ReportPackTemplateRepository>(
                this,
                "CompanyID=" + companyID);
            var table = dataProvider.Read(queryDef);
            if (table != null)
            {
                // Each row overwrites the previous result, so rows for templates 5 then 9 return
                // template 9. A null table or an empty table leaves the result null.
                foreach (DataRow row in table.Rows)
                {
                    reportPackTemplateRecord = MakeFromDataRow(row);
                }
            }

            return reportPackTemplateRecord;
        }
        /// <summary>
        /// Returns every template for the company, or an empty list when no rows come back.
        /// </summary>
        public IEnumerable<ReportPackTemplate> GetReportPackTemplatesByCompanyID(int companyID)
        {
            // In memory the matches are copied into a list, so both paths hand back a materialised
            // list.
            if (dataProvider == null) return Get().Where(t => t.CompanyID == companyID).ToList();
            ReportPackTemplate reportPackTemplateRecord = null;
            var reportPackTemplateList = new List<ReportPackTemplate>();
            // Uses the same CompanyID filter as GetReportPackTemplateForClient, but here every
            // mapped row is kept in read order.
            var queryDef = queryBuilder.BuildReadQuery<ReportPackTemplateRepository>(
                this,
                "CompanyID=" + companyID);
            var table = dataProvider.Read(queryDef);
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    reportPackTemplateRecord = MakeFromDataRow(row);
                    reportPackTemplateList.Add(reportPackTemplateRecord);
                }
            }

            return reportPackTemplateList;
        }
    }
}
