/*
 * Binds the generic base service to Variance items through an IVarianceRepository passed to the
 * base constructor, adding no members of its own.
 */
using DaltaRen.Business.Services.Base;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Business.Services
{
	public class VarianceService : BaseService<Variance>, IVarianceService
	{
		public VarianceService(IVarianceRepository repository)
			: base(repository)	
		{ }
	}
}
