// Starts the EVC replacement server (see EvcServer.cs) as a program.
using System;

namespace EvcServer
{
    internal static class Program
    {
        /// <summary>EvcServer.exe [port] [clientId] [clientSecret] [dataFile] [--down]</summary>
        private static int Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 58002;
            var id = args.Length > 1 ? args[1] : "evc-test-client";
            var secret = args.Length > 2 ? args[2] : "evc-test-secret";
            var dataFile = args.Length > 3 && args[3] != "--down" ? args[3] : "evc-server-store.json";
            using (new EvcServer(port, id, secret, dataFile) { Down = Array.IndexOf(args, "--down") >= 0, Log = Console.Out }.Start())
            {
                Console.WriteLine($"EVC server on http://127.0.0.1:{port}/ (store {dataFile}); press Enter to stop.");
                if (Console.ReadLine() == null) System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            return 0;
        }
    }
}
