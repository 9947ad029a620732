/*
 * Gives ReportRecordFromPayroll rows the base CRUD operations of BaseService and nothing more; the
 * repository goes straight to the base class.
 */
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Data.Repositories;
using DaltaRen.Business.Services.Base;

namespace DaltaRen.Business.Services
{
    public class ReportRecordFromPayrollService : BaseService<ReportRecordFromPayroll>, IReportRecordFromPayrollService
    {

        public ReportRecordFromPayrollService(IReportRecordFromPayrollRepository repository) : base(repository) { }

    }
}
