/*
 * Serves report pack templates and builds ReportPackTemplateExtended views that add the owning
 * company's name and the template's report packs. MapToExtended draws on three repositories: the
 * template itself through the base class, its ReportPack rows, and the Company row whose FullName
 * becomes CompanyName. The packs go into ReportGroups as plain ReportPack objects, and
 * ExtendedReportGroups is left empty here. ConvertFromExtended copies back only ID, Name and
 * CompanyID.
 */
using System.Collections.Generic;
using System.Linq;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Data.Repositories;
using DaltaRen.Business.Models;
using DaltaRen.Business.Services.Base;

namespace DaltaRen.Business.Services
{
    public class ReportPackTemplateService : BaseService<ReportPackTemplate>, IReportPackTemplateService
    {
        private readonly IReportPackTemplateRepository _reportPackTemplateRepository;
        private readonly IReportPackRepository _reportPackRepository;
        /// <summary>
        /// Used only to look up the company name for the extended view.
        /// </summary>
        private readonly ICompanyRepository _companyRepository;
        public ReportPackTemplateService(IReportPackTemplateRepository reportPackTemplateRepository, IReportPackRepository reportPackRepository, ICompanyRepository companyRepository)
            : base(reportPackTemplateRepository)
        {
            _reportPackTemplateRepository = reportPackTemplateRepository;
            _reportPackRepository = reportPackRepository;
            _companyRepository = companyRepository;
        }

        /// <summary>
        /// Gets the report pack template extended.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>ReportPackTemplateExtended</returns>
        public ReportPackTemplateExtended GetReportPackTemplateExtended(int id)
        {
            var reportPackTemplate = GetItem(id);
            // A missing template is not an error here, because MapToExtended turns a null result
            // from GetItem into a null return.
            return MapToExtended(reportPackTemplate);
        }

        /// <summary>
        /// Gets the report pack templates extended.
        /// </summary>
        /// <returns>List of ReportPackTemplateExtended</returns>
        public IEnumerable<ReportPackTemplateExtended> GetReportPackTemplatesExtended()
        {
            var reportPackTemplates = GetItems();
            // Deferred like any Select, so each enumeration runs two lookups per template: one for
            // its packs and one for its company.
            return reportPackTemplates.Select(MapToExtended);
        }

        /// <summary>
        /// Gets the report pack template for company.
        /// </summary>
        /// <returns>The ReportPackTemplate for the given company id</returns>
        public ReportPackTemplate GetReportPackTemplateForCompany(int companyID)
        {
            // Passes straight through; the repository method is named for a client but receives
            // the company ID.
            return _reportPackTemplateRepository.GetReportPackTemplateForClient(companyID);
        }

        /// <summary>
        /// Gets the report pack templates in company
        /// </summary>
        /// <param name="companyID">The company ID.</param>
        /// <returns>A list of ReportPackTemplate</returns>
        public IEnumerable<ReportPackTemplate> GetReportPackTemplatesByCompanyID(int companyID)
        {
            return _reportPackTemplateRepository.GetReportPackTemplatesByCompanyID(companyID);
        }

        /// <summary>
        /// Maps the report pack template to extended.
        /// </summary>
        /// <param name="reportPackTemplate"></param>
        /// <returns>ReportPackTemplateExtended</returns>
        private ReportPackTemplateExtended MapToExtended(ReportPackTemplate reportPackTemplate)
        {
            ReportPackTemplateExtended reportPackTemplateExtended;
            if (reportPackTemplate != null)
            {
                // ToList runs the query now, so the set of packs in ReportGroups is fixed when the
                // view is built.
                var reports = _reportPackRepository.GetReportPacksInReportPackTemplate(reportPackTemplate.ID).ToList(); //flattens the list
                // If the company lookup returns null for an unknown CompanyID, CompanyName becomes
                // an empty string rather than throwing.
                var client = _companyRepository.GetItem(reportPackTemplate.CompanyID);
                // ExtendedReportGroups is not derived from ReportGroups here; a caller that wants
                // extended packs can get them from
                // ReportPackService.GetReportPacksInReportPackTemplateExtended for the same
                // template ID.
                reportPackTemplateExtended = new ReportPackTemplateExtended
                                                 {
                                                     ID = reportPackTemplate.ID,
                                                     Name = reportPackTemplate.Name,
                                                     CompanyID = reportPackTemplate.CompanyID,
                                                     CompanyName = client != null ? client.FullName : "",
                                                     ReportGroups = reports ?? new List<ReportPack>(),
                                                     ExtendedReportGroups = new List<ReportPackExtended>()
                                                 };
            }
            else
            {
                reportPackTemplateExtended = null;
            }

            return reportPackTemplateExtended;
        }

        /// <summary>
        /// Drops CompanyName, ReportGroups and ExtendedReportGroups, so only the template's own
        /// columns reach the ReportPackTemplate; a null rpe throws NullReferenceException.
        /// </summary>
        public ReportPackTemplate ConvertFromExtended(ReportPackTemplateExtended rpe)
        {
            ReportPackTemplate rp = new ReportPackTemplate
            {
                ID = rpe.ID,
                Name = rpe.Name,
                CompanyID = rpe.CompanyID
            };

            return rp;
        }
    }
}
