namespace DaltaRen.Data.Repositories.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Data.Repositories.Base;

    /// <summary>
    /// Repository for Checklist
    /// </summary>
    public interface IChecklistRepository : IBaseRepository<Checklist>
    {
    }
}
