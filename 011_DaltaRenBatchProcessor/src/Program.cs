using System;

namespace DaltaRen.BatchProcessor
{
	/// <summary>
	/// Started by BaseController.LaunchBatchProcessor as
	/// DaltaRen.BatchProcessor.exe runBatchID /year /freq /period /userID /linkedApp /branding /provider /"name" [/"connstr"].
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			BatchProcessManager manager = new BatchProcessManager();
			foreach (string arg in args)
				manager.AddBatchParameter(arg.TrimStart('/'));
			// Access runs pass no connection string.
			if (args.Length == 9)
				manager.AddBatchParameter("");
			manager.RunBatch();
		}
	}
}
