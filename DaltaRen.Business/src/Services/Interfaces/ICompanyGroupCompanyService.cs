namespace DaltaRen.Business.Services.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Business.Services.Base;

    /// <summary>
    /// Service for CompanyGroupCompany
    /// </summary>
    public interface ICompanyGroupCompanyService : IBaseService<CompanyGroupCompany>
    {
    }
}
