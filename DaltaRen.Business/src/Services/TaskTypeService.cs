/*
 * Gives TaskType rows the base CRUD operations of BaseService; the repository goes straight to the
 * base class.
 */
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Data.Repositories;
using DaltaRen.Business.Services.Base;

namespace DaltaRen.Business.Services
{
    public class TaskTypeService : BaseService<TaskType>, ITaskTypeService
    {

        public TaskTypeService(ITaskTypeRepository repository) : base(repository) { }
    }
}
