using System.Threading;
using System.Threading.Tasks;
using DaltaRen.Business.Models;

namespace DaltaRen.Business.BatchProcessing.Interfaces
{
	/// <summary>
	/// IBatchService provides the interface for any class that wishes to be used in batch processing 
	/// </summary>
	public interface IBatchProcessor
	{
		/// <summary>
		/// Returns a Task so the run can be awaited. The token lets the caller stop the run, and
		/// CancelRunningBatch offers another way to do so.
		/// </summary>
		Task ExecuteRunBatchExtended(RunBatchExtended runBatchExtended, int year, string frequency, int period, string path, string operatordID, CancellationToken token, string operatorName);
		void CancelRunningBatch();
	}
}
