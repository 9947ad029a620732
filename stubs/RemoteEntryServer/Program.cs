// Starts the replacement remote entry / HR server for host runs:
//   RemoteEntryServer.exe <settings.json>
// settings: { "Port": 5080, "SignInKey": "...", "PageSize": 50, "HRUser": "...", "HRPassword": "...",
//             "HRCompanies": [ { "ID": 1, "Name": "..." } ], "Settings": [ PayrollPeriodSettings (the schemas it holds) ] }
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace RemoteEntryServer
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: RemoteEntryServer.exe <settings.json>");
                return 1;
            }
            var settings = JObject.Parse(File.ReadAllText(args[0]));
            var server = new Server((int)settings["Port"], (string)settings["SignInKey"], (int)settings["PageSize"])
            {
                HRUser = (string)settings["HRUser"],
                HRPassword = (string)settings["HRPassword"],
                Log = Console.WriteLine
            };
            foreach (JObject company in (JArray)settings["HRCompanies"] ?? new JArray())
                server.HRCompanies.Add(company);
            foreach (JObject schema in (JArray)settings["Settings"] ?? new JArray())
                server.Collection("settings").Add(schema);
            server.Start();
            Console.WriteLine("listening on " + server.BaseUrl);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            return 0;
        }
    }
}
