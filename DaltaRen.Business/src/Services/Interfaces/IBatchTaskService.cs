/*
 * Extends the common service contract for BatchTask items with a lookup of tasks keyed by batch
 * ID.
 */
using System.Collections.Generic;
using DaltaRen.Business.Services.Base;
using DaltaRen.Data.Models;

namespace DaltaRen.Business.Services.Interfaces
{
	public interface IBatchTaskService : IBaseService<BatchTask>
	{
		IEnumerable<BatchTask> GetItemsWithBatchID(int batchID);
	}
}
