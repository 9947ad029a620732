/*
 * Serves ReportPackReport rows through the base CRUD operations, plus one lookup of the reports
 * that belong to a given report pack.
 */
using System.Collections.Generic;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Data.Repositories;
using DaltaRen.Business.Services.Base;

namespace DaltaRen.Business.Services
{
    public class ReportPackReportService : BaseService<ReportPackReport>, IReportPackReportService
    {
        /// <summary>
        /// Keeps the repository under its specific type so the pack lookup needs no cast of the
        /// base _repository.
        /// </summary>
        private readonly IReportPackReportRepository _reportPackReportRepository;

        public ReportPackReportService(IReportPackReportRepository reportPackReportRepository)
            : base(reportPackReportRepository)
        {
            _reportPackReportRepository = reportPackReportRepository;
        }

        public IEnumerable<ReportPackReport> GetReportPackReportsInReportPack(int reportPackID)
        {
            return _reportPackReportRepository.GetReportPackReportsInReportPack(reportPackID);
        }

    }
}
