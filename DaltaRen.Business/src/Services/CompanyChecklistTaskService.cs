/*
 * Thin CompanyChecklistTask service: the constructor passes an ICompanyChecklistTaskRepository to
 * the base, and every operation is an inherited forward.
 */
using DaltaRen.Business.Services.Base;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Business.Services
{
    public class CompanyChecklistTaskService : BaseService<CompanyChecklistTask>, ICompanyChecklistTaskService
    {
        public CompanyChecklistTaskService(ICompanyChecklistTaskRepository repository)
            : base(repository)
        { }
    }
}
