/*
 * Binds the generic base service to VarianceTemplateVariance items through an
 * IVarianceTemplateVariancesRepository passed to the base constructor. It adds no members of its
 * own, so all behaviour comes from BaseService.
 */
using DaltaRen.Business.Services.Base;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Business.Services
{
	public class VarianceTemplateVarianceService : BaseService<VarianceTemplateVariance>, IVarianceTemplateVarianceService
	{
		public VarianceTemplateVarianceService(IVarianceTemplateVariancesRepository repository)
			: base(repository)
		{ }
	}
}
