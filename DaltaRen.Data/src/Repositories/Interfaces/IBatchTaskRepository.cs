using System.Collections.Generic;

namespace DaltaRen.Data.Repositories.Interfaces
{
	using DaltaRen.Data.Models;
	using DaltaRen.Data.Repositories.Base;

	/// <summary>
	/// Repository for BatchTask
	/// </summary>
	public interface IBatchTaskRepository : IBaseRepository<BatchTask>
	{
        /// <summary>
        /// Gets the items with batch ID.
        /// </summary>
        /// <param name="batchID">The batch ID.</param>
        /// <returns>List of BatchTasks</returns>
        IEnumerable<BatchTask> GetItemsWithBatchID(int batchID);
	}
}
