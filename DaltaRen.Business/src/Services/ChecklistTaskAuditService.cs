/*
 * Service for ChecklistTaskAudit records that adds no logic and exposes only the inherited CRUD
 * forwarding to an IChecklistTaskAuditRepository.
 */
using DaltaRen.Business.Services.Base;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Business.Services
{
    public class ChecklistTaskAuditService : BaseService<ChecklistTaskAudit>, IChecklistTaskAuditService
    {
        public ChecklistTaskAuditService(IChecklistTaskAuditRepository repository)
            : base(repository)
        { }
    }
}
