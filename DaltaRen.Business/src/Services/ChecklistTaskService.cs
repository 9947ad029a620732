/*
 * ChecklistTask service that only wires an IChecklistTaskRepository into the generic base, so all
 * its operations are inherited pass-throughs.
 */
using DaltaRen.Business.Services.Base;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Business.Services
{
    public class ChecklistTaskService : BaseService<ChecklistTask>, IChecklistTaskService
    {
        public ChecklistTaskService(IChecklistTaskRepository repository)
            : base(repository)
        { }
    }
}
