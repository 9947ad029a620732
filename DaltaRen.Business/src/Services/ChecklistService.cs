/*
 * Checklist service with no members of its own; every call is an inherited pass-through to the
 * IChecklistRepository.
 */
using DaltaRen.Business.Services.Base;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Business.Services
{
    public class ChecklistService : BaseService<Checklist>, IChecklistService
    {
        public ChecklistService(IChecklistRepository repository)
            : base(repository)
        { }
    }
}
