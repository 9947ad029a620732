namespace DaltaRen.Data.Repositories.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Data.Repositories.Base;

    /// <summary>
    /// Repository for CompanyChecklistTask
    /// </summary>
    public interface ICompanyChecklistTaskRepository : IBaseRepository<CompanyChecklistTask>
    {
    }
}
