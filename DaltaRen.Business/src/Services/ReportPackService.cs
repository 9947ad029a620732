/*
 * Serves report packs and converts them to and from ReportPackExtended, which carries a pack's
 * settings together with its list of ReportPackReport rows. Reads come through the base GetItem
 * and GetItems or through a template lookup. Each pack then passes through MapToExtended, which
 * issues one further report query per pack. ConvertFromExtended goes the other way and copies back
 * only the pack's own settings, so the report list is not carried into the ReportPack it builds.
 */
using System.Collections.Generic;
using System.Linq;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Business.Models;
using DaltaRen.Business.Services.Base;

namespace DaltaRen.Business.Services
{
	public class ReportPackService : BaseService<ReportPack>, IReportPackService
    {
		private readonly IReportPackRepository _reportPackRepository;
        /// <summary>
        /// Second repository, used only by MapToExtended to load each pack's reports.
        /// </summary>
        private readonly IReportPackReportRepository _reportPackReportRepository;

        public ReportPackService(IReportPackRepository reportPackRepository, IReportPackReportRepository reportPackReportRepository)
            : base(reportPackRepository)
        {
			_reportPackRepository = reportPackRepository;
            _reportPackReportRepository = reportPackReportRepository;
        }

        /// <summary>
        /// Gets the report pack extended.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>ReportPackExtended</returns>
        public ReportPackExtended GetReportPackExtended(int id)
        {
            var reportPack = GetItem(id);

            // The id must match an existing pack, because MapToExtended reads the pack's ID
            // without a null check.
            return MapToExtended(reportPack);            
        }

        /// <summary>
        /// Gets the report packs extended.
        /// </summary>
        /// <returns>List of ReportPackExtended</returns>
        public IEnumerable<ReportPackExtended> GetReportPacksExtended()
        {
            var reportPacks = GetItems();
            // Select is deferred, so no report queries run until the caller enumerates the result,
            // and each further enumeration repeats them; with 10 packs, one pass issues 10 report
            // queries.
            var reportPackExtendeds = reportPacks.Select(MapToExtended);

            return reportPackExtendeds;
        }

        /// <summary>
        /// Gets the report packs in report pack template.
        /// </summary>
        /// <param name="reportPackTemplateID">The report pack template ID.</param>
        /// <returns></returns>
        public IEnumerable<ReportPack> GetReportPacksInReportPackTemplate(int reportPackTemplateID)
        {
            // Returns plain ReportPack rows for the template, with no report lists loaded.
            return _reportPackRepository.GetReportPacksInReportPackTemplate(reportPackTemplateID);
        }

        /// <summary>
        /// Gets the report packs in report pack template as ReportpackExtended.
        /// </summary>
        /// <param name="reportPackTemplateID">The report pack template ID.</param>
        /// <returns></returns>
        public IEnumerable<ReportPackExtended> GetReportPacksInReportPackTemplateExtended(int reportPackTemplateID)
        {
            var reportPacks = _reportPackRepository.GetReportPacksInReportPackTemplate(reportPackTemplateID);
            // Uses the same deferred mapping as GetReportPacksExtended, limited to the packs of
            // one template.
            var reportPackExtendeds = reportPacks.Select(MapToExtended);

            return reportPackExtendeds;
        }

        /// <summary>
        /// Maps the report pack to extended.
        /// </summary>
        /// <param name="reportPack"></param>
        /// <returns>ReportPackExtended</returns>
        private ReportPackExtended MapToExtended(ReportPack reportPack)
        {
            // ToList runs the report query now, so the extended object holds a fixed list instead
            // of a query that would run again each time Reports is read.
            var reports = _reportPackReportRepository.GetReportPackReportsInReportPack(reportPack.ID).ToList(); //flattens the list

            // Every settings field is copied one to one, including ZipPassword and the email
            // fields; a field added to ReportPack must be added both here and in
            // ConvertFromExtended to survive the round trip.
            var reportPackExtended = new ReportPackExtended
                {
					ID = reportPack.ID,
                    ReportPackTemplateID = reportPack.ReportPackTemplateID,
                    ReportPackType = reportPack.ReportPackType,
					Zipped = reportPack.Zipped,
					ZipPassword = reportPack.ZipPassword,
					OutputFolder = reportPack.OutputFolder,
					EmailSubject = reportPack.EmailSubject,
					EmailBody = reportPack.EmailBody,
					EmailSignature = reportPack.EmailSignature,
					EmailReplyToAddress = reportPack.EmailReplyToAddress,
					EmailAddress = reportPack.EmailAddress,
                    DistributionEmail = reportPack.DistributionEmail,                  
                    DistributionPrint = reportPack.DistributionPrint,
                    DistributionSave = reportPack.DistributionSave,
					UseClientEmailAddress = reportPack.UseClientEmailAddress,
					DefaultSubFolders = reportPack.DefaultSubFolders,
					Reports = reports ?? new List<ReportPackReport>()
				};

            return reportPackExtended;
        }

        /// <summary>
        /// Reports is not copied, so the returned ReportPack holds settings only; a null rpe throws
        /// NullReferenceException.
        /// </summary>
        public ReportPack ConvertFromExtended(ReportPackExtended rpe)
        {
            var rp = new ReportPack
            {
                ID = rpe.ID,
                ReportPackTemplateID = rpe.ReportPackTemplateID,
                ReportPackType = rpe.ReportPackType,
                DistributionEmail = rpe.DistributionEmail,              
                DistributionPrint = rpe.DistributionPrint,
                DistributionSave = rpe.DistributionSave,
                Zipped = rpe.Zipped,
                ZipPassword = rpe.ZipPassword,
                OutputFolder = rpe.OutputFolder,
                EmailSubject = rpe.EmailSubject,
                EmailBody = rpe.EmailBody,
                EmailSignature = rpe.EmailSignature,
                EmailReplyToAddress = rpe.EmailReplyToAddress,
                EmailAddress = rpe.EmailAddress,
                UseClientEmailAddress = rpe.UseClientEmailAddress,
                DefaultSubFolders = rpe.DefaultSubFolders
			};

            return rp;
        }
    }
}
