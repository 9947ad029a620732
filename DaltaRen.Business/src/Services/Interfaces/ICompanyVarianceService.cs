namespace DaltaRen.Business.Services.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Business.Services.Base;

    /// <summary>
    /// Service for CompanyVariances
    /// </summary>
    public interface ICompanyVarianceService : IBaseService<CompanyVariances>
    {
    }
}
