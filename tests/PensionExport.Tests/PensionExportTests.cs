/*
 * Drives the pension export Controller against the add-in pipeline folder copied next to the test
 * binaries. Each test gets its own temporary folder, which Dispose deletes. The tests cover
 * listing add-ins, initialising one by id, configuring a file-only job, filling Detail and adding
 * it once per member, then posting and waiting for the completion progress event before shutting
 * down. Other tests cover the error report, settings files that override add-in data, and the
 * host-side and add-in-side adapters wrapping one Detail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using AddInSideAdapter;
using HostSideAdapter;
using LorvaTro;
using Xunit;

namespace PensionExport.Tests
{
    public class PensionExportTests : IDisposable
    {
        private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string Pipeline = Path.Combine(Bin, "Pipeline");
        /// <summary>
        /// A GUID makes each test's folder unique, so output files and copied pipelines never
        /// clash.
        /// </summary>
        private readonly string _temp = Path.Combine(Path.GetTempPath(), "pension-" + Guid.NewGuid().ToString("N"));

        public PensionExportTests()
        {
            Directory.CreateDirectory(_temp);
        }

        public void Dispose()
        {
            Directory.Delete(_temp, true);
        }

        private static List<AddInDetail> AddIns(string pipeline)
        {
            // The pipeline as shipped holds exactly one add-in, id 2, which writes CSV files.
            return new Controller().GetAvailableAddIns(pipeline).Cast<AddInDetail>().ToList();
        }

        [Fact]
        public void ListsScottishWidowsAddIn()
        {
            var addIn = Assert.Single(AddIns(Pipeline));
            Assert.Equal(2, addIn.AddInId);
            Assert.Equal("Scottish Widows", addIn.Provider);
            Assert.Equal("Scottish Widows Contributions", addIn.Description);
            Assert.Equal("1.1.0.0", addIn.Version);
            Assert.True(addIn.FileOutputEnabled && addIn.ucEnabled);
            Assert.False(addIn.WebEnabled || addIn.ewEnabled);
            Assert.Equal("CSV", addIn.FileExtensionType);
        }

        [Fact]
        public void WritesContributionsCsvForTwoMembers()
        {
            var controller = new Controller();
            // An id with no add-in makes Initialise return false. Id 2 succeeds.
            Assert.False(controller.Initialise(99, "Payroll", "1.0", Pipeline));
            Assert.True(controller.Initialise(2, "Payroll", "1.0", Pipeline));
            var done = new ManualResetEventSlim();
            var messages = new List<string>();
            // Events may arrive on another thread, so the message list is locked when written and
            // when checked.
            controller.MessageEvent += m => { lock (messages) messages.Add(m.Description); };
            controller.ProgressChangedEvent += m => { if (m.Message == "File Creation Complete.") done.Set(); };
            // The configuration is read, changed and assigned back through the setter before the
            // destination is set.
            var configuration = controller.Configuration;
            configuration.Mode = ModeType.fileOnly;
            configuration.LogMethod = LogMethodType.publish;
            configuration.FileNameAndLocations.FileOutputLocation = Path.Combine(_temp, "SW.csv");
            controller.Configuration = configuration;
            controller.SetDestination(WebService.updateContributions, "");
            // The same Detail object is refilled for each member and added with AddDetail. The
            // second member's DateOfBirth of DateTime.MinValue is written as an empty date column.
            foreach (var m in new[] { new { Id = "E001", Surname = "Smith", Born = new DateTime(1980, 2, 1), Pay = 2500.0 }, new { Id = "E002", Surname = "Jones", Born = DateTime.MinValue, Pay = 3100.5 } })
            {
                controller.Detail.Member.UniqueRecordIdentifier = m.Id;
                controller.Detail.Member.Surname = m.Surname;
                controller.Detail.Member.DateOfBirth = m.Born;
                controller.Detail.Schedule.PensionableEarnings = m.Pay;
                controller.AddDetail();
            }
            controller.PostData();
            // PostData completes asynchronously, so the test waits up to 30 seconds for the "File
            // Creation Complete." progress message.
            Assert.True(done.Wait(30000));
            controller.Shutdown();
            var lines = File.ReadAllLines(Path.Combine(_temp, "SW.csv"));
            Assert.Equal(3, lines.Length);
            // A byte order mark may lead the first line, so it is trimmed before the header is
            // checked.
            Assert.StartsWith("Member ID,", lines[0].TrimStart('\uFEFF'));
            // Dates are written day first, as 01/02/1980 for 1 February. Pay is written with two
            // decimals, as 2500.00.
            Assert.StartsWith("E001,,,,Smith,01/02/1980,,2500.00,", lines[1]);
            Assert.StartsWith("E002,,,,Jones,,,3100.50,", lines[2]);
            lock (messages) Assert.Contains("Building CSV file completed for 2 employees.", messages);
        }

        /// <summary>Runs a one-member file job and tells whether its completion event arrived.</summary>
        private bool FileJobCompletes(Controller controller)
        {
            var done = new ManualResetEventSlim();
            controller.ProgressChangedEvent += m => { if (m.Message == "File Creation Complete.") done.Set(); };
            var configuration = controller.Configuration;
            configuration.Mode = ModeType.fileOnly;
            configuration.FileNameAndLocations.FileOutputLocation = Path.Combine(_temp, "SW.csv");
            controller.Configuration = configuration;
            controller.SetDestination(WebService.updateContributions, "");
            controller.Detail.Member.UniqueRecordIdentifier = "E001";
            controller.AddDetail();
            controller.PostData();
            // Shutdown runs whether or not the completion event arrived within 10 seconds, so a
            // failed wait does not leave the controller running.
            var completed = done.Wait(10000);
            controller.Shutdown();
            return completed;
        }

        [Fact]
        public void EventsArriveAfterInitialiseAgain()
        {
            var controller = new Controller();
            Assert.True(controller.Initialise(2, "Payroll", "1.0", Pipeline));
            // Initialising twice must not lose the event wiring, so the completion event still
            // arrives.
            Assert.True(controller.Initialise(2, "Payroll", "1.0", Pipeline));
            Assert.True(FileJobCompletes(controller));
        }

        [Fact]
        public void EventsArriveForAJobAfterACancel()
        {
            var controller = new Controller();
            Assert.True(controller.Initialise(2, "Payroll", "1.0", Pipeline));
            // Cancelling with no job running must leave the controller able to complete the next
            // job and raise its events.
            controller.CancelAllTasks();
            Assert.True(FileJobCompletes(controller));
        }

        [Fact]
        public void WritesColumnsMappedByBareNames()
        {
            var mapping = Path.Combine(Pipeline, "AddIns", "ScottishWidows", "ScottishWidowsContributions.xml");
            var original = File.ReadAllText(mapping);
            // The shipped mapping file is edited to use field names without their Member. or
            // Schedule. prefix. It is restored in finally, because the other tests read the same
            // pipeline folder.
            File.WriteAllText(mapping, original.Replace("Member.Surname", "Surname").Replace("Schedule.PensionableEarnings", "PensionableEarnings"));
            try
            {
                var controller = new Controller();
                Assert.True(controller.Initialise(2, "Payroll", "1.0", Pipeline));
                controller.Detail.Member.Surname = "Smith";
                controller.Detail.Schedule.PensionableEarnings = 2500;
                Assert.True(FileJobCompletes(controller));
            }
            finally
            {
                File.WriteAllText(mapping, original);
            }
            // The output stays in the test's own folder, so it can be checked after the mapping
            // has been restored.
            Assert.StartsWith("E001,,,,Smith,,,2500.00,", File.ReadAllLines(Path.Combine(_temp, "SW.csv"))[1]);
        }

        [Fact]
        public void WritesCsvWhileMappingAndFormatFilesAreOpenForReading()
        {
            var controller = new Controller();
            Assert.True(controller.Initialise(2, "Payroll", "1.0", Pipeline));
            var folder = Path.Combine(Pipeline, "AddIns", "ScottishWidows");
            // The mapping and format files are held open for reading while the job runs, so the
            // controller must read them in a way that allows other readers.
            using (File.OpenRead(Path.Combine(folder, "ScottishWidowsContributions.xml")))
            using (File.OpenRead(Path.Combine(folder, "SCOTTISHWIDOWSCONTRIBUTIONS.FORMAT")))
                Assert.True(FileJobCompletes(controller));
            // Only the record id was set, so every other column is empty or 0.00.
            Assert.Equal("E001,,,,,,,0.00,0.00,0.00", File.ReadAllLines(Path.Combine(_temp, "SW.csv"))[1]);
        }

        [Fact]
        public void PrintsErrorReportAndClearsErrors()
        {
            // The XSL file is copied under the output folder passed to PrintXMLErrors, which
            // transforms the errors to HTML with it.
            Directory.CreateDirectory(Path.Combine(_temp, "XSL"));
            File.Copy(Path.Combine(Bin, "XSL", "PenComms_Errors.xsl"), Path.Combine(_temp, "XSL", "PenComms_Errors.xsl"));
            var controller = new Controller();
            controller.AddXMLError("E001", "John Smith", "NI number missing");
            controller.AddXMLError("E002", "Jane Jones", "Date of birth missing");
            var htm = controller.PrintXMLErrors(_temp, "Acme Ltd", "123", "Pension errors");
            // The returned .htm path has a .xml file of the same name beside it that holds the raw
            // errors.
            var xml = File.ReadAllText(htm.Replace(".htm", ".xml"));
            Assert.Contains("<Company>Acme Ltd</Company>", xml);
            var html = File.ReadAllText(htm);
            Assert.Contains("<td>NI number missing</td>", html);
            Assert.Contains("<td>Jane Jones</td>", html);
            // Printing clears the collected errors, so a second print has no error entries.
            htm = controller.PrintXMLErrors(_temp, "Acme Ltd", "123", "Pension errors");
            Assert.DoesNotContain("<ErrorEntity>", File.ReadAllText(htm.Replace(".htm", ".xml")));
        }

        /// <summary>A copy of the pipeline with the test add-ins below added as an add-in folder.</summary>
        private string PipelineWithTestAddIns()
        {
            foreach (var file in Directory.GetFiles(Pipeline, "*", SearchOption.AllDirectories))
            {
                // The path below the pipeline root is kept, so the copy has the same layout inside
                // the temporary folder.
                var target = Path.Combine(_temp, file.Substring(Pipeline.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            Directory.CreateDirectory(Path.Combine(_temp, "AddIns", "Test"));
            // The test assembly is copied in as an extra add-in folder, so the pipeline also lists
            // the add-in types this assembly holds.
            File.Copy(typeof(PensionExportTests).Assembly.Location, Path.Combine(_temp, "AddIns", "Test", "PensionExport.Tests.dll"));
            return _temp;
        }

        [Fact]
        public void KeepsHighestVersionPerProvider()
        {
            var addIns = AddIns(PipelineWithTestAddIns());
            Assert.Equal(new[] { 2, 91, 92 }, addIns.Select(a => a.AddInId).OrderBy(i => i));
            Assert.Equal("2.0.0.0", addIns.Single(a => a.AddInId == 91).Version);
        }

        [Fact]
        public void SettingsFilesOverrideQualificationData()
        {
            var pipeline = PipelineWithTestAddIns();
            // The root settings file gives add-in 2 a description and reasons written as
            // id|description, and disables add-in 92. The leaver reason "x|Bad" has no numeric id.
            File.WriteAllText(Path.Combine(pipeline, "LorvaTroAddInSettings.xml"),
                "<Settings><AddInSetting><Id>2</Id><Description>Root</Description><ReducedReason>1|Sickness</ReducedReason><LeaverReason>x|Bad</LeaverReason></AddInSetting>" +
                "<AddInSetting><Id>92</Id><Disabled>true</Disabled></AddInSetting></Settings>");
            Directory.CreateDirectory(Path.Combine(pipeline, "AddIns", "V1"));
            // A settings file in the AddIns/V1 folder overrides the root file's description for
            // add-in 2.
            File.WriteAllText(Path.Combine(pipeline, "AddIns", "V1", "LorvaTroAddInSettings.xml"),
                "<Settings><AddInSetting><Id>2</Id><Description>V1</Description></AddInSetting></Settings>");
            var addIns = AddIns(pipeline);
            // The add-in disabled in settings is left out of the list.
            Assert.DoesNotContain(addIns, a => a.AddInId == 92);
            var sw = addIns.Single(a => a.AddInId == 2);
            Assert.Equal("V1", sw.Description);
            // The reduced-payment reason "1|Sickness" is split into id 1 and its description. The
            // leaver reason with a non-numeric id is dropped, leaving the list empty.
            var reason = Assert.Single(sw.ReasonForReducedPayments.Cast<AddInReason>());
            Assert.Equal(1, reason.ReasonId);
            Assert.Equal("Sickness", reason.Description);
            Assert.Empty(sw.ReasonForLeavers);
        }

        [Fact]
        public void DetailRoundTripsThroughBothAdapters()
        {
            var hostDetail = new Detail();
            hostDetail.Member.Surname = "Smith";
            hostDetail.Member.WorkerStatus = WorkerStatus.enmEntitledWorker;
            hostDetail.Member.PensionRefDetails.SchemeRef = "SW1";
            hostDetail.Schedule.EmployerContribution = 75;
            hostDetail.ContributionReasonsRelatedFields.Group.GroupName = "G1";

            // The host Detail is wrapped by the host-side view-to-contract adapter, and that in
            // turn by the add-in contract-to-view adapter. On the add-in side WorkerStatus appears
            // as an int.
            var addInDetail = new DetailContractToViewAddInAdapter(new DetailViewToContractHostSideAdapter(hostDetail));
            Assert.Equal("Smith", addInDetail.Member.Surname);
            Assert.Equal((int)WorkerStatus.enmEntitledWorker, addInDetail.Member.WorkerStatus);
            Assert.Equal("SW1", addInDetail.Member.PensionRefDetails.SchemeRef);
            Assert.Equal(75, addInDetail.Schedule.EmployerContribution);
            Assert.Equal("G1", addInDetail.ContributionReasonsRelatedFields.Group.GroupName);

            // Wrapping back to the host side restores the enum. Setting a value through it changes
            // hostDetail, which shows the adapters pass through to the one Detail rather than
            // copying it.
            var back = new DetailContractToViewHostSideAdapter(new DetailViewToContractAddInAdapter(addInDetail));
            Assert.Equal(WorkerStatus.enmEntitledWorker, back.Member.WorkerStatus);
            back.Member.WorkerStatus = WorkerStatus.enmExcludedFromAutoEnrolment;
            Assert.Equal(WorkerStatus.enmExcludedFromAutoEnrolment, hostDetail.Member.WorkerStatus);
        }
    }
}
