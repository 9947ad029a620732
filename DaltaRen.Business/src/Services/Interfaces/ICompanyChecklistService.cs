namespace DaltaRen.Business.Services.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Business.Services.Base;

    /// <summary>
    /// Service for CompanyChecklist
    /// </summary>
    public interface ICompanyChecklistService : IBaseService<CompanyChecklist>
    {
    }
}
