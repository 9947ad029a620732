/*
 * Gives VarianceTemplate rows the base CRUD operations of BaseService, with no queries beyond the
 * base ones.
 */
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Data.Repositories;
using DaltaRen.Business.Services.Base;

namespace DaltaRen.Business.Services
{
    public class VarianceTemplateService : BaseService<VarianceTemplate>, IVarianceTemplateService
    {

        public VarianceTemplateService(IVarianceTemplateRepository repository) : base(repository) { }
    }
}
