namespace DaltaRen.Data.Repositories.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Data.Repositories.Base;

    /// <summary>
    /// Repository for CompanyChecklist
    /// </summary>
    public interface ICompanyChecklistRepository : IBaseRepository<CompanyChecklist>
    {
    }
}
