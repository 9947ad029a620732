/*
 * Gives Data.Models.Task rows the base CRUD operations; the type is qualified because
 * System.Threading.Tasks also declares Task.
 */
using System.Threading.Tasks;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Data.Repositories;
using DaltaRen.Business.Services.Base;

namespace DaltaRen.Business.Services
{
    public class TaskService : BaseService<Data.Models.Task>, ITaskService
    {

        public TaskService(ITaskRepository repository) : base(repository) { }
    }
}
