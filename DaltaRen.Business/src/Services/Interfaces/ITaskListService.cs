/*
 * Extends the TaskListTask service with parameter-dictionary queries for an outstanding task
 * count, task and client progress, and summaries overall or per company.
 */
using System.Collections.Generic;
using DaltaRen.Business.Services.Base;
using DaltaRen.Data.Models;

namespace DaltaRen.Business.Services.Interfaces
{
	public interface ITaskListService : IBaseService<TaskListTask>
	{
		int GetOutstandingTaskCount(Dictionary<string, object> parameters);

		/// <summary>
		/// Both counts come back through the ref arguments rather than a return value, so callers
		/// must pass assigned variables.
		/// </summary>
		void GetTaskProgress(ref int totalNoOfTasks, ref int noOfTasksComplete, Dictionary<string, object> parameters);
		void GetClientProgress(ref int totalNoOfClients, ref int noOfClientsComplete, Dictionary<string, object> parameters);
		IEnumerable<TaskListSummary> GetTaskListSummary(Dictionary<string, object> parameters);
		IEnumerable<TaskListCompanySummary> GetTaskListCompanySummary(int? companyID, Dictionary<string, object> parameters);
	}
}
