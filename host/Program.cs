using System;
using System.Collections.Generic;
using System.Linq;

namespace Host
{
    /// <summary>
    /// The start: does the absent host payroll application's part. Each command creates a part's
    /// entry classes as that application would, fills them from the input on the command line,
    /// calls them in their documented order and prints what comes back.
    /// </summary>
    internal static class Program
    {
        private class Command
        {
            public string Usage;
            public Func<string[], int> Run;
        }

        private static readonly Dictionary<string, Command> Commands = new Dictionary<string, Command>
        {
            { "arw-encrypt", new Command { Usage = "arw-encrypt <folder> [--keep]", Run = ReportCommands.ArwEncrypt } },
            { "arw-decrypt", new Command { Usage = "arw-decrypt <folder>", Run = ReportCommands.ArwDecrypt } },
            { "pdf-password", new Command { Usage = "pdf-password <pdf> <password> <product>", Run = ReportCommands.PdfPassword } },
            { "zip-control", new Command { Usage = "zip-control <zip file> <item list> [action]", Run = ZipCommands.ZipControl } },
        };

        [STAThread]
        private static int Main(string[] args)
        {
            Command command;
            if (args.Length == 0 || !Commands.TryGetValue(args[0], out command))
                return Usage();
            try
            {
                return command.Run(args.Skip(1).ToArray());
            }
            catch (UsageException)
            {
                return Usage();
            }
        }

        private static int Usage()
        {
            Console.Error.WriteLine("usage: Host.exe <command> <input>");
            foreach (var c in Commands.Values)
                Console.Error.WriteLine("  " + c.Usage);
            return 1;
        }

        /// <summary>The argument at <paramref name="index"/>, or usage when it is missing.</summary>
        internal static string Arg(string[] args, int index)
        {
            if (index >= args.Length || string.IsNullOrEmpty(args[index]))
                throw new UsageException();
            return args[index];
        }
    }

    internal class UsageException : Exception
    {
    }
}
