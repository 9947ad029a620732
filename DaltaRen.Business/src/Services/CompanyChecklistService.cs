/*
 * CompanyChecklist service that carries no logic of its own and relies entirely on the inherited
 * calls to ICompanyChecklistRepository.
 */
using DaltaRen.Business.Services.Base;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Business.Services
{
    public class CompanyChecklistService : BaseService<CompanyChecklist>, ICompanyChecklistService
    {
        public CompanyChecklistService(ICompanyChecklistRepository repository)
            : base(repository)
        { }
    }
}
