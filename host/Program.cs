/*
 * Entry point that maps the first command-line word to a handler and passes it the remaining
 * arguments. Handlers live in the static command classes and return the process exit code; the
 * table pairs each one with the usage line printed when its input is missing. An absent or unknown
 * command, or a UsageException thrown from Arg inside a handler, prints every usage line to
 * standard error and exits with 1, while other exceptions are not caught here.
 */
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
        /// <summary>
        /// One table entry: the usage text shown by Usage and the handler that gets the arguments
        /// after the command name.
        /// </summary>
        private class Command
        {
            public string Usage;
            public Func<string[], int> Run;
        }

        /// <summary>
        /// Keyed by the exact command word with the default case-sensitive string comparer, so
        /// "Report" is not found and gives usage.
        /// </summary>
        private static readonly Dictionary<string, Command> Commands = new Dictionary<string, Command>
        {
            { "arw-encrypt", new Command { Usage = "arw-encrypt <folder> [--keep]", Run = ReportCommands.ArwEncrypt } },
            { "arw-decrypt", new Command { Usage = "arw-decrypt <folder>", Run = ReportCommands.ArwDecrypt } },
            { "pdf-password", new Command { Usage = "pdf-password <pdf> <password> <product>", Run = ReportCommands.PdfPassword } },
            { "report", new Command { Usage = "report <report.xml>", Run = ReportCommands.Report } },
            { "zip-control", new Command { Usage = "zip-control <zip file> <item list> [action]", Run = ZipCommands.ZipControl } },
            { "pension-addins", new Command { Usage = "pension-addins [pipeline folder]", Run = PensionCommands.AddIns } },
            { "pension-export", new Command { Usage = "pension-export <export.xml>", Run = PensionCommands.Export } },
            { "pension-errors", new Command { Usage = "pension-errors <errors.xml>", Run = PensionCommands.Errors } },
            { "modulr-login", new Command { Usage = "modulr-login <login.json>", Run = ModulrCommands.Login } },
            { "modulr-publish", new Command { Usage = "modulr-publish <publish.json>", Run = ModulrCommands.Publish } },
            { "modulr-audit", new Command { Usage = "modulr-audit <audit.json>", Run = ModulrCommands.Audit } },
            { "modulr-encrypt", new Command { Usage = "modulr-encrypt <value>", Run = ModulrCommands.Encrypt } },
            { "mepw-publish", new Command { Usage = "mepw-publish <publish.json>", Run = MepwCommands.Publish } },
            { "mepw-login", new Command { Usage = "mepw-login <login.json>", Run = MepwCommands.Login } },
            { "mepw-errors", new Command { Usage = "mepw-errors <errors.json>", Run = MepwCommands.Errors } },
            { "rpe-send", new Command { Usage = "rpe-send <send.json> [taxYear period]", Run = RpeCommands.Send } },
            { "rpe-get", new Command { Usage = "rpe-get <get.json>", Run = RpeCommands.Get } },
            { "rpe-unlock", new Command { Usage = "rpe-unlock <unlock.json> [taxYear period]", Run = RpeCommands.Unlock } },
            { "rpe-users", new Command { Usage = "rpe-users <users.json>", Run = RpeCommands.Users } },
            { "rpe-hr", new Command { Usage = "rpe-hr <hr.json>", Run = RpeCommands.HR } },
            { "rpe-files", new Command { Usage = "rpe-files <files.json>", Run = RpeCommands.Files } },
            { "rpe-read", new Command { Usage = "rpe-read <read.json>", Run = RpeCommands.Read } },
            { "rpe-hrfiles", new Command { Usage = "rpe-hrfiles <hrfiles.json>", Run = RpeCommands.HRFiles } },
            { "rpe-app", new Command { Usage = "rpe-app <app.json>", Run = RpeScreensCommands.App } },
            { "rpe-view", new Command { Usage = "rpe-view <view.json>", Run = RpeScreensCommands.ViewPayroll } },
            { "rpe-provision", new Command { Usage = "rpe-provision <provision.json>", Run = RpeScreensCommands.Provision } },
            { "rpe-tsconfig", new Command { Usage = "rpe-tsconfig <tsconfig.json>", Run = RpeScreensCommands.TimesheetConfig } },
            { "rpe-passphrase", new Command { Usage = "rpe-passphrase <passphrase.json>", Run = RpeScreensCommands.PassPhrase } },
            { "rpe-picker", new Command { Usage = "rpe-picker <picker.json>", Run = RpeScreensCommands.Picker } },
            { "openspace-login", new Command { Usage = "openspace-login <input.xml>", Run = OpenSpaceCommands.Login } },
            { "openspace-clients", new Command { Usage = "openspace-clients <input.xml>", Run = OpenSpaceCommands.Clients } },
            { "openspace-upload", new Command { Usage = "openspace-upload <input.xml>", Run = OpenSpaceCommands.Upload } },
            { "openspace-download", new Command { Usage = "openspace-download <input.xml>", Run = OpenSpaceCommands.Download } },
            { "openspace-delete", new Command { Usage = "openspace-delete <input.xml>", Run = OpenSpaceCommands.Delete } },
            { "openspace-list", new Command { Usage = "openspace-list <input.xml>", Run = OpenSpaceCommands.List } },
            { "dashboard", new Command { Usage = "dashboard <dashboard.json>", Run = DashboardCommands.Dashboard } },
            { "batch", new Command { Usage = "batch <batch.json>", Run = DashboardCommands.Batch } },
            { "evc-submit", new Command { Usage = "evc-submit <input.json> [--server-down]", Run = EvcCommands.Submit } },
            { "evc-optin", new Command { Usage = "evc-optin <input.json>", Run = EvcCommands.OptIn } },
            { "evc-delete", new Command { Usage = "evc-delete <input.json>", Run = EvcCommands.Delete } },
            { "evc-sar", new Command { Usage = "evc-sar <input.json>", Run = EvcCommands.Sar } },
            { "evc-encrypt", new Command { Usage = "evc-encrypt <value> [--decrypt]", Run = EvcCommands.Encrypt } },
        };

        /// <summary>
        /// The main thread runs in a single-threaded COM apartment.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            Command command;
            // Both a missing and an unrecognised command word fall to usage before any handler
            // runs.
            if (args.Length == 0 || !Commands.TryGetValue(args[0], out command))
                return Usage();
            try
            {
                // The command word is dropped, so handlers index their own arguments from 0: for
                // "report r.xml" the handler receives ["r.xml"].
                return command.Run(args.Skip(1).ToArray());
            }
            catch (UsageException)
            {
                // Only UsageException becomes the usage text and exit code 1; any other exception
                // escapes Main.
                return Usage();
            }
        }

        private static int Usage()
        {
            // Usage goes to standard error, keeping it apart from the results the commands print
            // on standard output.
            Console.Error.WriteLine("usage: Host.exe <command> <input>");
            foreach (var c in Commands.Values)
                Console.Error.WriteLine("  " + c.Usage);
            // Exit code 1 marks usage, distinct from the 0 and 2 that the command handlers return.
            return 1;
        }

        /// <summary>The argument at <paramref name="index"/>, or usage when it is missing.</summary>
        internal static string Arg(string[] args, int index)
        {
            // An empty string counts as missing, so "" given as the input path also gives usage.
            if (index >= args.Length || string.IsNullOrEmpty(args[index]))
                throw new UsageException();
            return args[index];
        }
    }

    /// <summary>
    /// Carries no data; Arg throws it and Main catches it to print usage.
    /// </summary>
    internal class UsageException : Exception
    {
    }
}
