namespace DaltaRen.Data.Repositories.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Data.Repositories.Base;

    /// <summary>
    /// Repository for ChecklistTaskAudit
    /// </summary>
    public interface IChecklistTaskAuditRepository : IBaseRepository<ChecklistTaskAudit>
    {
    }
}
