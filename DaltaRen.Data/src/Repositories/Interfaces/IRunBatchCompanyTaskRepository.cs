using System.Collections.Generic;

namespace DaltaRen.Data.Repositories.Interfaces
{
	using DaltaRen.Data.Models;
	using DaltaRen.Data.Repositories.Base;

	/// <summary>
	/// Repository for RunBatchCompanyTask
	/// </summary>
	public interface IRunBatchCompanyTaskRepository : IBaseRepository<RunBatchCompanyTask>
	{
		/// <summary>
		/// Gets the run batch company tasks.
		/// </summary>
		/// <param name="runBatchCompanyID">The run batch company ID.</param>
		/// <returns></returns>
		IEnumerable<RunBatchCompanyTask> GetRunBatchCompanyTasks(int runBatchCompanyID);
	}
}
