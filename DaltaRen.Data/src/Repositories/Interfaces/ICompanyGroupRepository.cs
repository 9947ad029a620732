namespace DaltaRen.Data.Repositories.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Data.Repositories.Base;

    /// <summary>
    /// Repository for CompanyGroup
    /// </summary>
    public interface ICompanyGroupRepository : IBaseRepository<CompanyGroup>
    {
    }
}
