/*
 * Checklist assignment service over GenericAssignment records, offering only the inherited CRUD
 * calls backed by an IChecklistAssignmentRepository.
 */
using DaltaRen.Business.Services.Base;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Business.Services
{
    public class ChecklistAssignmentService : BaseService<GenericAssignment>, IChecklistAssignmentService
    {
        public ChecklistAssignmentService(IChecklistAssignmentRepository repository)
            : base(repository)
        { }
    }
}
