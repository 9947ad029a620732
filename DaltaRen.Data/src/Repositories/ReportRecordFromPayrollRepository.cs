/*
 * Reads payroll report records and maps each row to a ReportRecordFromPayroll. Reads go through
 * BaseRepository by ID, by parameters or in full. CreateItem, UpdateItem and DeleteItem each throw
 * NotSupportedException, so this class only reads.
 */
using System.Collections.Generic;
using System.Data;
using DaltaRen.Data.Extensions;
using DaltaRen.Data.Models;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Repositories.Interfaces;
using System;
using DaltaRen.Data.QueryBuilders.Base;

namespace DaltaRen.Data.Repositories
{
    public class ReportRecordFromPayrollRepository : BaseRepository<ReportRecordFromPayroll>, IReportRecordFromPayrollRepository
    {

        public ReportRecordFromPayrollRepository(IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {

        }
        public int CreateItem(ReportRecordFromPayroll item)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<ReportRecordFromPayroll> GetItems()
        {
            return Get();
        }

        public IEnumerable<ReportRecordFromPayroll> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }
        public ReportRecordFromPayroll GetItem(int id)
        {
            return Get(id);
        }
        public void UpdateItem(ReportRecordFromPayroll item)
        {
            throw new NotSupportedException();
        }
        public bool DeleteItem(int id)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Reads columns in the order ID, ReportType, ReportName, IsRTI through a running index. ID
        /// and IsRTI are unboxed directly, so a DBNull in either throws InvalidCastException. The
        /// two strings use GetValue with null as its second argument.
        /// </summary>
        protected override ReportRecordFromPayroll MakeFromDataRow(DataRow row)
        {
            var record = new ReportRecordFromPayroll();
            int i = 0;
            record.ID = (int)row[i++];
            record.ReportType = row.GetValue<string>(i++, null);
            record.ReportName = row.GetValue<string>(i++, null);
            record.IsRTI = (bool)row[i++];
            
            return record;
        }
    }
}
