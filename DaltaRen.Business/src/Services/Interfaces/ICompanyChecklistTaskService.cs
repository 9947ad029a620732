namespace DaltaRen.Business.Services.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Business.Services.Base;

    /// <summary>
    /// Service for CompanyChecklistTask
    /// </summary>
    public interface ICompanyChecklistTaskService : IBaseService<CompanyChecklistTask>
    {
    }
}
