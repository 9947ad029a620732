/*
 * Extends the RunBatch service with RunBatchExtended lookups, singly by ID or all together, and
 * SetRunBatches, which takes a Batch and returns an int.
 */
using System.Collections.Generic;
using DaltaRen.Business.Models;
using DaltaRen.Business.Services.Base;
using DaltaRen.Data.Models;

namespace DaltaRen.Business.Services.Interfaces
{
	public interface IRunBatchService : IBaseService<RunBatch>
	{
		RunBatchExtended GetRunBatchExtended(int id);
		IEnumerable<RunBatchExtended> GetRunBatchesExtended();
		int SetRunBatches(Batch batch);
	}
}
