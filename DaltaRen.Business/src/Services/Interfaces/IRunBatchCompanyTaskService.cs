/*
 * Adds to the RunBatchCompanyTask service two setters: one for a batch ID with company IDs, one
 * for a dictionary mapping ints to company ID lists.
 */
using System.Collections.Generic;
using DaltaRen.Business.Services.Base;
using DaltaRen.Data.Models;

namespace DaltaRen.Business.Services.Interfaces
{
	public interface IRunBatchCompanyTaskService : IBaseService<RunBatchCompanyTask>
	{
		void SetRunBatchCompanyTasks(int batchID, List<int> companyIDs);
		void SetRunBatchCompanyTasksForTaskLists(Dictionary<int, List<int>> taskPairCompany);
	}
}
