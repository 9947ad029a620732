/*
 * Service for CompanyGroupCompany link records, exposing only the inherited CRUD calls against an
 * ICompanyGroupCompanyRepository, with no extra queries.
 */
using DaltaRen.Business.Services.Base;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Business.Services
{
    public class CompanyGroupCompanyService : BaseService<CompanyGroupCompany>, ICompanyGroupCompanyService
    {
        public CompanyGroupCompanyService(ICompanyGroupCompanyRepository repository)
            : base(repository)
        { }
    }
}
