using System.Collections.Generic;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Data.Repositories;
using DaltaRen.Business.Services.Base;

namespace DaltaRen.Business.Services
{
    /// <summary>
    /// Task-list progress queries. The parameters dictionary is passed to the repository unchanged,
    /// so its keys are decided there.
    /// </summary>
    public class TaskListService : BaseService<TaskListTask>, ITaskListService
    {

        public TaskListService(ITaskListRepository repository) : base(repository) { }

        /// <summary>
        /// Gets the outstanding task count.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        public int GetOutstandingTaskCount(Dictionary<string, object> parameters)
        {
            return ((ITaskListRepository) _repository).GetOutstandingTaskCount(parameters);
        }

        /// <summary>
        /// Gets the task progress.
        /// </summary>
        /// <param name="totalNoOfTasks">The total no of tasks.</param>
        /// <param name="noOfTasksComplete">The no of tasks complete.</param>
        /// <param name="parameters">The parameters.</param>
        public void GetTaskProgress(ref int totalNoOfTasks, ref int noOfTasksComplete, Dictionary<string, object> parameters)
        {
            ((ITaskListRepository) _repository).GetTaskProgress(ref totalNoOfTasks, ref noOfTasksComplete, parameters);
        }

        /// <summary>
        /// Gets the client progress.
        /// </summary>
        /// <param name="totalNoOfClients">The total no of clients.</param>
        /// <param name="noOfClientsComplete">The no of clients complete.</param>
        /// <param name="parameters">The parameters.</param>
        public void GetClientProgress(ref int totalNoOfClients, ref int noOfClientsComplete, Dictionary<string, object> parameters)
        {
            ((ITaskListRepository) _repository).GetClientProgress(ref totalNoOfClients, ref noOfClientsComplete, parameters);
        }
        
        /// <summary>
        /// Gets the task list summary.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns>List of TaskListSummary</returns>
        public IEnumerable<TaskListSummary> GetTaskListSummary(Dictionary<string, object> parameters)
        {
            return ((ITaskListRepository) _repository).GetTaskListSummary(parameters);
        }

        /// <summary>
        /// Gets the task list summary.
        /// </summary>
        ///  /// <param name="companyID">The company ID.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>List of TaskListSummary</returns>
        public IEnumerable<TaskListCompanySummary> GetTaskListCompanySummary(int? companyID, Dictionary<string, object> parameters)
        {
            // A null companyID is passed through. How null is interpreted is up to the repository.
            return ((ITaskListRepository)_repository).GetTaskListCompanySummary(companyID, parameters);
        }
    }
}
