namespace DaltaRen.Business.BatchProcessing.Interfaces
{
	/// <summary>
	/// IBatchProgressManager provides the interface for any class that wishes to be updated  
	/// with the progress of any batch processing
	/// </summary>
	public interface IBatchProgressManager
	{
		void SetCurrentCompany(int value);
		void SetTotalCompany(int value);
		void SetCurrentTask(int value);
		void SetTotalTask(int value);
		void SetWarnings(int value);
		void SetErrors(int value);
		void SetActiveCompanyName(string name);
		void OnTaskComplete();
	}
}
