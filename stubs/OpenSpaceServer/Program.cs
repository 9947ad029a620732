// Replacement OpenSpace file service (stands in for the remote DF file service the MELRIRIA
// controller calls): serves IDFFileService over basicHttpBinding and the file PUT/GET endpoints.
using System;
using System.Collections.Generic;
using System.Threading;

namespace OpenSpaceServer
{
    internal static class Program
    {
        /// <summary>OpenSpaceServer.exe &lt;base address, e.g. http://127.0.0.1:8731/&gt; &lt;user:password&gt;...</summary>
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: OpenSpaceServer.exe <http://127.0.0.1:port/> <user:password>...");
                return 1;
            }
            var accounts = new Dictionary<string, string>();
            for (int i = 1; i < args.Length; i++)
            {
                int colon = args[i].IndexOf(':');
                accounts[args[i].Substring(0, colon)] = args[i].Substring(colon + 1);
            }
            using (var server = new Server(args[0], accounts))
            {
                server.Start();
                Console.WriteLine("OpenSpace file service: " + server.ServiceAddress);
                Console.WriteLine("File endpoints: " + server.FilesAddress);
                new ManualResetEvent(false).WaitOne();
            }
            return 0;
        }
    }
}
