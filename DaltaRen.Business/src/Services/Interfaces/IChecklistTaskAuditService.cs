namespace DaltaRen.Business.Services.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Business.Services.Base;

    /// <summary>
    /// Service for ChecklistTaskAudit
    /// </summary>
    public interface IChecklistTaskAuditService : IBaseService<ChecklistTaskAudit>
    {
    }
}
