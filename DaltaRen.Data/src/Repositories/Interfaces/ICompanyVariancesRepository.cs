namespace DaltaRen.Data.Repositories.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Data.Repositories.Base;

    /// <summary>
    /// Repository for CompanyVariances
    /// </summary>
    public interface ICompanyVariancesRepository : IBaseRepository<CompanyVariances>
    {
    }
}
