using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Data.Repositories;
using DaltaRen.Business.Services.Base;

namespace DaltaRen.Business.Services
{
    /// <summary>
    /// Task log service. It only adds ReturnTrue on top of the base CRUD.
    /// </summary>
    public class TaskLogService : BaseService<TaskLogTask>, ITaskLogService
    {

        public TaskLogService(ITaskLogRepository repository) : base(repository) { }

        /// <summary>
        /// A test method used to inspect question marks kicking in
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [return true]; otherwise, <c>false</c>.
        /// </returns>
        public bool ReturnTrue()
        {
            // Always returns true. It does no logging or state check.
            return true;
        }
    }
}
