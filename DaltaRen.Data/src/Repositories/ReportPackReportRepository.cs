/*
 * Serves report pack report rows through the BaseRepository create, read, update and delete
 * methods and lists the reports of one report pack. With no data provider,
 * GetReportPackReportsInReportPack filters the in-memory items. Otherwise it reads the matching
 * rows and maps each with MakeFromDataRow, which also decrypts a stored report password.
 */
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
    /// Data access repository for report pack reports
    /// </summary>
    public class ReportPackReportRepository : BaseRepository<ReportPackReport>, IReportPackReportRepository
    {
        public ReportPackReportRepository(IProvider dataProvider, IQueryBuilder queryBuilder) : base(dataProvider, queryBuilder)
        {
        }

        #region IReportPackReportRepository
        public int CreateItem(ReportPackReport item)
        {
            return this.Create(item);
        }

        public bool DeleteItem(int id)
        {
            return this.Delete(id);
        }

        public ReportPackReport GetItem(int id)
        {
            return this.Get(id);
        }

        public IEnumerable<ReportPackReport> GetItems()
        {
            return this.Get();
        }

        public IEnumerable<ReportPackReport> GetItems(Dictionary<string, object> parameters)
        {
            return this.Get(parameters);
        }

        public void UpdateItem(ReportPackReport item)
        {
            this.Update(item);
        }
        #endregion

        #region Data access methods
        public IEnumerable<ReportPackReport> GetReportPackReportsInReportPack(int reportPackID)
        {
            // Without a provider, the in-memory items are filtered and copied with ToList, so
            // later additions to the store do not appear in the returned list.
            if (this.dataProvider == null)
                return Get().Where(r => r.ReportPackID == reportPackID).ToList();

            ReportPackReport reportPackReport = null;
            List<ReportPackReport> list = new List<ReportPackReport>();
            // The filter is built by concatenation, so report pack 7 gives ReportPackID=7.
            QueryDefinition read = this.queryBuilder.BuildReadQuery<ReportPackReportRepository>(this, "ReportPackID=" + reportPackID.ToString());

            DataTable returnData = this.dataProvider.Read(read);

            if (returnData != null)
            {
                foreach (DataRow dr in returnData.Rows)
                {
                    reportPackReport = this.MakeFromDataRow(dr);
                    list.Add(reportPackReport);
                }
            }

            return list;
        }

        /// <summary>
        /// Reads twenty columns by fixed position, 0 to 19, so the query must return them in this
        /// order. The Int32, Boolean and enum casts unbox the raw value and throw on DBNull. The
        /// string columns are read through GetValue, with String.Empty passed as the fallback.
        /// </summary>
        protected override ReportPackReport MakeFromDataRow(DataRow row)
        {
            ReportPackReport reportPackReport = new ReportPackReport();

            reportPackReport.ID = (Int32)row[0];
            reportPackReport.ReportID = (Int32)row[1];
            reportPackReport.ReportPackID = (Int32)row[2];
            reportPackReport.Name = row.GetValue<string>(3, String.Empty);
            reportPackReport.ReportType = row.GetValue<string>(4, String.Empty);
            reportPackReport.SortBy = (ReportOrderBy)row[5];
            reportPackReport.DetailLevel = (ReportDetailLevel)row[6];
            reportPackReport.OutputToPrinter = (Boolean)row[7];
            reportPackReport.OutputToPDF = (Boolean)row[8];
            reportPackReport.OutputToExcel = (Boolean)row[9];
            reportPackReport.OutputToExcelDataOnly = (Boolean)row[10];
            reportPackReport.OutputToWord = (Boolean)row[11];
            reportPackReport.ReportPassword = row.GetValue<string>(12, String.Empty);
            // Only a non-empty stored password is decrypted, so an empty one stays empty.
            // Encryption.CryptKey is passed twice as the key arguments.
            if (!String.IsNullOrEmpty(reportPackReport.ReportPassword))
                reportPackReport.ReportPassword = Encryption.SimpleDecrypt(reportPackReport.ReportPassword, Encryption.CryptKey, Encryption.CryptKey, 0);
            reportPackReport.NumberOfCopies = (Int32)row[13];
            reportPackReport.PrinterName = row.GetValue<string>(14, String.Empty);
            reportPackReport.BACSOutputFolder = row.GetValue<string>(15, String.Empty);
            reportPackReport.UseOpenPayslips = (Boolean)row[16];
            reportPackReport.UseOpenSpace = (Boolean)row[17];
            reportPackReport.IsRTIReport = (Boolean)row[18];
            reportPackReport.UseMyePayWindow = (Boolean)row[19];

            return reportPackReport;
        }
        #endregion
    }
}
