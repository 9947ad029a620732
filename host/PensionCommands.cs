/*
 * Drives the LorvaTro pension Controller from the command line: lists the add-ins found in a
 * pipeline folder, runs a contributions export described by an XML input, and writes an error
 * report from listed errors. Export fills the controller's Configuration, Header and each Detail
 * from the input XML through the reflection-based Fill. It then posts the data and runs the
 * controller's event handlers on the main thread through the private Pump context until a progress
 * message reports completion. Each command returns 0 on success and 2 when initialisation or the
 * output-file check fails.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using LorvaTro;

namespace Host
{
    /// <summary>
    /// Pension export add-ins (LorvaTro with its add-in pipeline under Pipeline\ next to
    /// Host.exe): list the provider add-ins, write a contributions file, print the error report.
    /// </summary>
    internal static class PensionCommands
    {
        /// <summary>
        /// Resolved against the application base directory, not the current directory, so the
        /// pipeline is found wherever the host is started from.
        /// </summary>
        private static string PipelineFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Pipeline"); }
        }

        /// <summary>pension-addins [pipeline folder]: GetAvailableAddIns.</summary>
        public static int AddIns(string[] args)
        {
            var addIns = new Controller().GetAvailableAddIns(args.Length > 0 ? args[0] : PipelineFolder);
            Console.WriteLine("{0} add-in(s)", addIns.Count);
            foreach (AddInDetail a in addIns)
            {
                Console.WriteLine("ID {0}: {1} - {2} (version {3}, {4}.dll)", a.AddInId, a.Provider, a.Description, a.Version, a.AssemblyName);
                Console.WriteLine("  FileOutputEnabled={0} FileExtension={1} WebEnabled={2} ewEnabled={3} ucEnabled={4} LeaversEnabled={5} checkStatusEnabled={6} RetrieveServiceEnabled={7} IsBespoke={8}",
                    a.FileOutputEnabled, a.FileExtensionType, a.WebEnabled, a.ewEnabled, a.ucEnabled, a.LeaversEnabled, a.checkStatusEnabled, a.RetrieveServiceEnabled, a.IsBespoke);
                foreach (AddInReason r in a.ReasonForReducedPayments)
                    Console.WriteLine("  reduced payment reason {0}: {1}", r.ReasonId, r.Description);
                foreach (AddInReason r in a.ReasonForLeavers)
                    Console.WriteLine("  leaver reason {0}: {1}", r.ReasonId, r.Description);
            }
            return 0;
        }

        /// <summary>
        /// pension-export input.xml: Initialise, Configuration, credentials and destination, Header,
        /// a Detail per member, PostData; prints the events as they arrive and the file written.
        /// </summary>
        public static int Export(string[] args)
        {
            var input = XElement.Load(Program.Arg(args, 0));
            var controller = new Controller();
            // The root's AddInId attribute picks the add-in; the int cast throws if it is absent,
            // while a missing Product or Version comes through as null.
            var id = (int)input.Attribute("AddInId");
            var ok = controller.Initialise(id, (string)input.Attribute("Product"), (string)input.Attribute("Version"), PipelineFolder);
            Console.WriteLine("Initialise({0}): {1}", id, ok);
            if (!ok)
                return 2;
            var pump = new Pump();
            var completed = false;
            controller.ProgressChangedEvent += m =>
            {
                Console.WriteLine("Progress: {0} (percent {1}, increment {2}{3}{4})", m.Message, m.Percent, m.Increment, m.Cancelling ? ", cancelling" : "", m.Completed ? ", completed" : "");
                // Sticky flag: once any progress message reports Completed it stays true, and
                // Pump.Run uses it as its stop test.
                completed |= m.Completed;
            };
            controller.MessageEvent += m => Console.WriteLine("Message [{0}]: {1}{2}", m.Severity, m.Description, string.IsNullOrEmpty(m.Detail) ? "" : " - " + m.Detail);
            controller.AuditFileEvent += f => Console.WriteLine("Audit file: " + f.XDoc);
            // The configuration is read, filled and assigned back through the setter; the same
            // object is kept to find the output file after Shutdown.
            var configuration = controller.Configuration;
            Fill(configuration, input.Element("Configuration"));
            controller.Configuration = configuration;
            controller.SetCredentials((string)input.Attribute("Username"), (string)input.Attribute("Password"));
            controller.SetDestination(WebService.updateContributions, (string)input.Attribute("Url"));
            // Header is filled in place; each Detail element is filled into controller.Detail and
            // followed by AddDetail, so members are added in document order, and Fill does not
            // clear values a later element omits.
            Fill(controller.Header, input.Element("Header"));
            foreach (var detail in input.Elements("Detail"))
            {
                Fill(controller.Detail, detail);
                controller.AddDetail();
            }
            // The pump becomes the main thread's synchronization context just before PostData, so
            // work posted through SynchronizationContext.Current during the export is queued and
            // then run by Run on this thread.
            SynchronizationContext.SetSynchronizationContext(pump);
            controller.PostData();
            // Blocks until the completed flag is set and a second passes with nothing posted, or a
            // minute runs out; the result is then judged only by whether the output file exists.
            pump.Run(() => completed);
            controller.Shutdown();
            var output = Path.GetFullPath(configuration.FileNameAndLocations.FileOutputLocation);
            if (!File.Exists(output))
            {
                Console.WriteLine("No file written at " + output);
                return 2;
            }
            Console.WriteLine("Written: " + output);
            foreach (var line in File.ReadAllLines(output))
                Console.WriteLine("  " + line);
            return 0;
        }

        /// <summary>pension-errors input.xml: AddXMLError per error, then PrintXMLErrors.</summary>
        public static int Errors(string[] args)
        {
            var input = XElement.Load(Program.Arg(args, 0));
            var controller = new Controller();
            foreach (var e in input.Elements("Error"))
                controller.AddXMLError((string)e.Attribute("Code"), (string)e.Attribute("Name"), (string)e.Attribute("Error"));
            // The folder defaults to the base directory; TrimEnd strips trailing forward slashes
            // only.
            var folder = Path.GetFullPath((string)input.Attribute("Folder") ?? AppDomain.CurrentDomain.BaseDirectory).TrimEnd('/');
            var htm = controller.PrintXMLErrors(folder, (string)input.Attribute("Company"), (string)input.Attribute("CompanyNumber"), (string)input.Attribute("Title"));
            // The XML report's name is derived from the returned path, e.g. out\errors.htm gives
            // out\errors.xml; Replace changes every occurrence of .htm in the path.
            foreach (var file in new[] { htm.Replace(".htm", ".xml"), htm })
                Console.WriteLine("{0}: {1}", file, File.Exists(file) ? new FileInfo(file).Length + " bytes" : "not written");
            return File.Exists(htm) ? 0 : 2;
        }

        /// <summary>Sets the target's properties from the element's attributes, nested objects from child elements.</summary>
        private static void Fill(object target, XElement element)
        {
            // A missing element leaves the target unchanged, so every section of the input is
            // optional.
            if (element == null)
                return;
            foreach (var a in element.Attributes())
            {
                // Each attribute and child name must match a public property by exact name; with
                // no match GetProperty returns null and the next line throws.
                var property = target.GetType().GetProperty(a.Name.LocalName);
                // Nullable properties convert to their underlying type, so Count="3" on an int?
                // gives 3; enums take a member name, and the invariant culture makes decimals use
                // a dot.
                var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                property.SetValue(target, type.IsEnum ? Enum.Parse(type, a.Value) : Convert.ChangeType(a.Value, type, CultureInfo.InvariantCulture));
            }
            foreach (var child in element.Elements())
                Fill(target.GetType().GetProperty(child.Name.LocalName).GetValue(target), child);
        }

        /// <summary>The host's UI thread: runs the posted event handlers in order, here on the main thread.</summary>
        private class Pump : SynchronizationContext
        {
            private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();

            /// <summary>
            /// Post only queues; Send is not overridden, so synchronous sends still run on the
            /// caller's thread.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                _queue.Add(() => d(state));
            }

            /// <summary>Runs handlers until done and nothing more arrives for a second (at most a minute).</summary>
            public void Run(Func<bool> done)
            {
                var end = DateTime.Now.AddMinutes(1);
                Action action;
                while (DateTime.Now < end)
                {
                    // The one-second wait lets late handlers arrive; done is asked only when a
                    // wait times out, so a queue that keeps receiving work runs until the minute
                    // ends.
                    if (_queue.TryTake(out action, 1000))
                        action();
                    else if (done())
                        break;
                }
            }
        }
    }
}
