/*
 * CompanyVariances service with no members of its own beyond a constructor that hands an
 * ICompanyVariancesRepository to the generic base.
 */
using DaltaRen.Business.Services.Base;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Business.Services
{
    public class CompanyVarianceService : BaseService<CompanyVariances>, ICompanyVarianceService
    {
        public CompanyVarianceService(ICompanyVariancesRepository repository)
            : base(repository)
        { }
    }
}
