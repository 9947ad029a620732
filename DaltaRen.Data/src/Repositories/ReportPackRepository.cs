/*
 * Serves report packs through the BaseRepository create, read, update and delete methods and lists
 * the packs of one report pack template. Without a data provider, the constructor seeds four packs
 * and GetReportPacksInReportPackTemplate filters the in-memory items. With a provider, it reads
 * the matching rows and maps each with MakeFromDataRow, which decrypts a stored zip password.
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
    /// Data access repository for report packs
    /// </summary>
    public class ReportPackRepository : BaseRepository<ReportPack>, IReportPackRepository
    {
        /// <summary>
        /// Seeding runs only with no provider and an empty store, so items already held are left as
        /// they are.
        /// </summary>
        public ReportPackRepository(IProvider dataProvider, IQueryBuilder queryBuilder) : base(dataProvider, queryBuilder)
        {
            // Test data
            if (this.dataProvider == null && _items.Count == 0)
            {
                // All four packs use template 1, one per ReportPackType shown. Unless more packs
                // are created, GetReportPacksInReportPackTemplate(1) in memory returns all four
                // and any other template ID returns none.
                this.CreateItem(new ReportPack() { ReportPackTemplateID = 1, ReportPackType = ReportPackType.Bureau_Reconciliation });
                this.CreateItem(new ReportPack() { ReportPackTemplateID = 1, ReportPackType = ReportPackType.Client_Approval });
                this.CreateItem(new ReportPack() { ReportPackTemplateID = 1, ReportPackType = ReportPackType.Payroll_Final });
                this.CreateItem(new ReportPack() { ReportPackTemplateID = 1, ReportPackType = ReportPackType.Year_End });
            }
        }

        #region IReportPackRepository
        public int CreateItem(ReportPack item)
        {
            return this.Create(item);
        }

        public bool DeleteItem(int id)
        {
            return this.Delete(id);
        }

        public ReportPack GetItem(int id)
        {
            return this.Get(id);
        }

        public IEnumerable<ReportPack> GetItems()
        {
            return this.Get();
        }

        public IEnumerable<ReportPack> GetItems(Dictionary<string, object> parameters)
        {
            return this.Get(parameters);
        }

        public void UpdateItem(ReportPack item)
        {
            this.Update(item);
        }
        #endregion

        #region Data access methods
        public IEnumerable<ReportPack> GetReportPacksInReportPackTemplate(int reportPackTemplateID)
        {
            // The in-memory result is copied into a new list with ToList, so later additions to
            // the store do not appear in it.
            if (this.dataProvider == null)
                return Get().Where(p => p.ReportPackTemplateID == reportPackTemplateID).ToList();

            ReportPack reportPack = null;
            List<ReportPack> list = new List<ReportPack>();
            // For template 3, the filter reads ReportPackTemplateID=3.
            QueryDefinition read = this.queryBuilder.BuildReadQuery<ReportPackRepository>(this, "ReportPackTemplateID=" + reportPackTemplateID.ToString());

            DataTable returnData = this.dataProvider.Read(read);

            if (returnData != null)
            {
                foreach (DataRow dr in returnData.Rows)
                {
                    reportPack = this.MakeFromDataRow(dr);
                    list.Add(reportPack);
                }
            }

            return list;
        }

        /// <summary>
        /// Reads the columns by fixed position, 0 to 15, so the query must return them in this
        /// order. The strings fall back to String.Empty through GetValue, and the Int32, Boolean
        /// and enum casts throw on DBNull.
        /// </summary>
        protected override ReportPack MakeFromDataRow(DataRow row)
        {
            ReportPack reportPack = new ReportPack();

            reportPack.ID = (Int32)row[0];
            reportPack.ReportPackTemplateID = (Int32)row[1];
            reportPack.ReportPackType = (ReportPackType)row[2];
            reportPack.Zipped = (Boolean)row[3];
            reportPack.ZipPassword = row.GetValue<string>(4, String.Empty);
            // Only a non-empty zip password is decrypted with Encryption.CryptKey, so an empty one
            // stays empty.
            if (!String.IsNullOrEmpty(reportPack.ZipPassword))
                reportPack.ZipPassword = Encryption.SimpleDecrypt(reportPack.ZipPassword, Encryption.CryptKey, Encryption.CryptKey, 0);
            reportPack.OutputFolder = row.GetValue<string>(5, String.Empty);
            reportPack.EmailSubject = row.GetValue<string>(6, String.Empty);
            reportPack.EmailBody = row.GetValue<string>(7, String.Empty);
            reportPack.EmailSignature = row.GetValue<string>(8, String.Empty);
            reportPack.EmailReplyToAddress = row.GetValue<string>(9, String.Empty);
            reportPack.EmailAddress = row.GetValue<string>(10, String.Empty);
            // Column 12 is read into DistributionEmail and column 11 into DistributionPrint. The
            // lines are out of column order, but each one reads its own position.
            reportPack.DistributionEmail = (Boolean)row[12];
            reportPack.DistributionPrint = (Boolean)row[11];
            reportPack.DistributionSave = (Boolean)row[13];
            reportPack.UseClientEmailAddress = (Boolean)row[14];
            reportPack.DefaultSubFolders = (Boolean)row[15];

            return reportPack;
        }
        #endregion
    }
}
