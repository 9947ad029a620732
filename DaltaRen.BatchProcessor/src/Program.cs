using System;
using System.IO;
using System.Reflection;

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
			// Started through a path with Windows separators, Mono takes the folder above this exe
			// as the application base: the assemblies beside this exe are then loaded from there.
			AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
			{
				string path = Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), new AssemblyName(e.Name).Name + ".dll");
				return File.Exists(path) ? Assembly.LoadFrom(path) : null;
			};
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
