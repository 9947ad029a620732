namespace DaltaRen.Data.Repositories.Interfaces
{
    using System.Collections.Generic;

    using DaltaRen.Data.Models;
    using DaltaRen.Data.Repositories.Base;

    /// <summary>
    /// Repository for tasklist
    /// </summary>
    public interface ITaskListRepository : IBaseRepository<TaskListTask>
    {
        /// <summary>
        /// Gets the outstanding task count.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        int GetOutstandingTaskCount(Dictionary<string, object> parameters);
        /// <summary>
        /// Gets the task progress.
        /// </summary>
        /// <param name="totalNoOfTasks">The total no of tasks.</param>
        /// <param name="noOfTasksComplete">The no of tasks complete.</param>
        /// <param name="parameters">The parameters.</param>
        void GetTaskProgress(ref int totalNoOfTasks, ref int noOfTasksComplete, Dictionary<string, object> parameters);
        /// <summary>
        /// Gets the client progress.
        /// </summary>
        /// <param name="totalNoOfClients">The total no of clients.</param>
        /// <param name="noOfClientsComplete">The no of clients complete.</param>
        /// <param name="parameters">The parameters.</param>
        void GetClientProgress(ref int totalNoOfClients, ref int noOfClientsComplete, Dictionary<string, object> parameters);
        /// <summary>
        /// Gets the task list summary.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        IEnumerable<TaskListSummary> GetTaskListSummary(Dictionary<string,object> parameters);
        /// <summary>
        /// Gets the task list company summary.
        /// </summary>
        /// <param name="companyID">The company ID.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        IEnumerable<TaskListCompanySummary> GetTaskListCompanySummary(int? companyID, Dictionary<string, object> parameters);
    }
}
