/*
 * End-to-end tests of the OpenSpace Controller against an in-process file service. ServiceFixture
 * starts that service once for the whole test class on a free loopback port. It points the first
 * configured client endpoint at the service and owns a temporary folder for test files. Each test
 * builds a Controller through Create, which registers one account holding one client and writes
 * that client's documents into the folder. The test then drives login, client and user management,
 * upload, download, delete and validation through that Controller. The fixture and its server are
 * shared by every test in the class, so each test uses its own client id to keep its data apart on
 * the service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.Configuration;
using MELRIRIA.OpenSpace;
using MELRIRIA.OpenSpaceService;
using MELRIRIA.Utilities.Enums;
using Xunit;

namespace OpenSpace.Tests
{
    /// <summary>The replacement file service on a free 127.0.0.1 port, with the config's endpoint pointed at it.</summary>
    public sealed class ServiceFixture : IDisposable
    {
        /// <summary>
        /// Started in the constructor and disposed with the fixture. Its ServiceAddress is what
        /// both the config endpoint and each Controller's WebAddress point to.
        /// </summary>
        public readonly OpenSpaceServer.Server Server;
        /// <summary>
        /// Unique for each fixture instance, so repeated runs never share files. Dispose removes it
        /// recursively, together with any download folders the tests create inside it.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "openspace-tests-" + Guid.NewGuid().ToString("N"));

        public ServiceFixture()
        {
            // Stops Windows Forms from installing its synchronization context on the test thread
            // when a control, such as the upload Progress form, is created.
            System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;
            Directory.CreateDirectory(Folder);
            // Binding port 0 makes the OS pick a free port. The listener is stopped straight away
            // so the service can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The credential dictionary holds the only account the service accepts. The
            // wrong-password test relies on any other password being refused.
            Server = new OpenSpaceServer.Server("http://127.0.0.1:" + port + "/", new Dictionary<string, string> { { "bureau", "Op3nSpace!" } });
            Server.Start();
            // Rewrites the first client endpoint of the loaded configuration in memory, so service
            // proxies created from config reach this local server instead of the configured
            // address.
            var client = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            client.Endpoints[0].Address = new Uri(Server.ServiceAddress);
        }

        public void Dispose()
        {
            Server.Dispose();
            // The recursive delete also removes the generated documents and the download folders.
            Directory.Delete(Folder, true);
        }
    }

    public class OpenSpaceTests : IClassFixture<ServiceFixture>
    {
        private readonly ServiceFixture m_Service;

        public OpenSpaceTests(ServiceFixture service)
        {
            m_Service = service;
        }

        /// <summary>
        /// The error log that the Controller writes service faults to. Create sets it, and the
        /// wrong-password test reads it back.
        /// </summary>
        private string ErrorFile => Path.Combine(m_Service.Folder, "OpenSpace_Errors.xml");

        /// <summary>The controller as the payroll application sets it up, with one client and its documents.</summary>
        private Controller Create(string clientId, string password = "Op3nSpace!", params string[] documents)
        {
            var controller = new Controller();
            controller.OSConfiguration = new MELRIRIA.OpenSpace.Configuration { WebAddress = m_Service.Server.ServiceAddress, BindgingFile = "Bindings.xml", ErrorFile = ErrorFile };
            // Makes GetBinding look for Bindings.xml in the test output directory.
            controller.EndPointBinding.BindingConfigFilePath = AppDomain.CurrentDomain.BaseDirectory;
            var account = new Account { OpenSpaceUserName = "bureau", OpenSpacePassword = password };
            var client = new Client { ClientInternalID = clientId, ClientVisibleID = "V" + clientId, ClientReference = "V" + clientId, ClientName = "Client " + clientId, ClientType = 1 };
            foreach (var name in documents)
            {
                var path = Path.Combine(m_Service.Folder, name);
                // A fresh Guid in each file's content makes every upload distinct, so the download
                // test proves the bytes came back from this run.
                File.WriteAllText(path, "content of " + name + " " + Guid.NewGuid());
                // AddDocument reports validation failures by returning false. Asserting here fails
                // the test during setup instead of later at upload.
                Assert.True(client.AddDocument(new Document { FilePath = path, DocumentName = name, Description = "About " + name }));
            }
            account.AddClient(client);
            Assert.True(controller.AddOpenSpaceAccount(account));
            return controller;
        }

        /// <summary>
        /// Clients holds untyped entries, so the first one is cast back to Client.
        /// </summary>
        private static Client Client(Controller controller) => (Client)controller.OpenSpaceAccount.Clients[0];

        [Fact]
        public void LoginTestAndSiteStatus()
        {
            var controller = Create("10");
            Assert.True(controller.LoginTest());
            Assert.Equal(SiteStatus.Open, controller.CheckSiteStatus().Status);
            Assert.True(controller.OpenSpaceSiteReachable());
        }

        [Fact]
        public void ClientAndClientUsers()
        {
            var controller = Create("20");
            // CreateClient takes the internal id and returns the company identifier the service
            // assigned. The client listing below must report that same identifier.
            var companyId = controller.CreateClient("20");
            Assert.NotEqual("", companyId);
            controller.AddClientUser(new ArrayList
            {
                new ClientUser { Forename = "Ann", Surname = "Baker", Email = "ann@acme.example", ReceiveNotifications = true },
                new ClientUser { Forename = "Carl", Surname = "Dunn", Email = "carl@acme.example" }
            }, "20");
            Assert.Contains(controller.GetClientInfo().Cast<Client>(), c => c.ClientVisibleID == "V20" && c.ClientCompanyIdentifier == companyId);
            // Users are read back by the visible id, while AddClientUser and DeleteClientUser take
            // the internal id. The service returns users in the order they were added.
            var users = controller.GetClientUserInfo("V20").Cast<UserInfo>().ToList();
            Assert.Equal(new[] { "Ann", "Carl" }, users.Select(u => u.FirstName));
            // Deletion goes by the service-assigned Id of the second user, so only the first
            // user's email is left.
            controller.DeleteClientUser(new ArrayList { new ClientUser { ID = users[1].Id.ToString() } }, "20");
            Assert.Equal(new[] { "ann@acme.example" }, controller.GetClientUserInfo("V20").Cast<UserInfo>().Select(u => u.Email));
        }

        [Fact]
        public void UploadRaisesEventsAndListsTheFiles()
        {
            var controller = Create("30", "Op3nSpace!", "a.txt", "b.txt");
            var uploaded = new List<string>();
            var progress = new List<int>();
            // The uploaded event fires once per document, in the order the documents were added.
            controller.OpenSpaceDocumentUploadedEvent += d => uploaded.Add(d.DocumentName);
            controller.OpenSpaceProgressEvent += p => progress.Add(p);
            Assert.True(controller.UploadFile("30", true));
            Assert.Equal(new[] { "a.txt", "b.txt" }, uploaded);
            // Progress is the percentage of documents done after each one is sent. With two
            // documents, 1 of 2 gives 50 and 2 of 2 gives 100.
            Assert.Equal(new[] { 50, 100 }, progress);
            var files = controller.GetFileListInfo("30").Cast<Document>().ToList();
            Assert.Equal(new[] { "a.txt", "b.txt" }, files.Select(f => f.DocumentName));
            // The description given to AddDocument is stored with the file and comes back in the
            // listing.
            Assert.Equal("About a.txt", files[0].Description);
        }

        [Fact]
        public void NotificationsAndConsentReachTheService()
        {
            var controller = Create("31", "Op3nSpace!", "g.txt");
            var client = controller.OpenSpaceAccount.GetClient("31");
            client.ClientEmail = "eve@acme.example";
            // With CreateClientIfNotExist set, the upload itself creates the client on the
            // service, so no CreateClient call comes first.
            client.CreateClientIfNotExist = true;
            // Notifications and consent are set by the visible id. The upload carries them and the
            // client email to the service, which turns the email into a client user who receives
            // notifications.
            controller.OpenSpaceAccount.SetClientNotifications("V31", true);
            controller.OpenSpaceAccount.SetClientConsent("V31", true);
            Assert.True(controller.UploadFile("31", true));
            var found = Assert.Single(controller.GetClientGUID("V31").Cast<Client>());
            Assert.True(found.ClientConsentGiven);
            Assert.Equal("Active", found.ClientStatus);
            var user = Assert.Single(controller.GetClientUserInfo("V31").Cast<UserInfo>());
            Assert.Equal("eve@acme.example", user.Email);
            Assert.True(user.ReceiveNotifications);
        }

        [Fact]
        public void EApprovalUploadIsListedWithItsFlagAndApprover()
        {
            var controller = Create("32");
            // The client must exist on the service before a user can be added and read back to be
            // named as approver.
            controller.CreateClient("32");
            controller.AddClientUser(new ArrayList { new ClientUser { Forename = "Fay", Surname = "Grant", Email = "fay@acme.example" } }, "32");
            var client = controller.OpenSpaceAccount.GetClient("32");
            Assert.Equal("V32", client.ClientReference);
            var path = Path.Combine(m_Service.Folder, "h.txt");
            File.WriteAllText(path, "to approve");
            Assert.True(client.AddDocument(new Document { FilePath = path, DocumentName = "h.txt", Description = "Approve h", IsEApproval = true, ApprovalMessage = "Please approve" }));
            // The approver is the user as the service returned it, so its Id is the one later held
            // in ApprovalUserArray.
            var user = (UserInfo)controller.GetClientUserInfo("V32")[0];
            user.CanApprove = true;
            client.AddEApprovalUser(user);
            client.RequireEApprovalAllUsers = true;
            client.ClientUserJobTitle = "Director";
            Assert.True(controller.UploadFile("32", true));
            Assert.True(Assert.Single(controller.GetFileListInfo("32").Cast<Document>()).IsEApproval);
            Assert.True(((UserInfo)controller.GetClientUserInfo("V32")[0]).CanApprove);
            // Adding the same client to a fresh Account and reading it back checks that the
            // approver, the all-users flag and the job title survive that round trip.
            var account = new Account();
            Assert.True(account.AddClient(client));
            var copy = account.GetClient("32");
            Assert.Equal(new[] { user.Id }, copy.ApprovalUserArray.Select(a => a.PersonId));
            Assert.True(copy.RequireEApprovalAllUsers);
            Assert.Equal("Director", copy.ClientUserJobTitle);
        }

        [Fact]
        public void UploadUnderTheDocumentName()
        {
            var controller = Create("33");
            var path = Path.Combine(m_Service.Folder, "k.txt");
            File.WriteAllText(path, "payslips");
            Assert.True(controller.OpenSpaceAccount.GetClient("33").AddDocument(new Document { FilePath = path, DocumentName = "March payslips", Description = "Payslips" }));
            // The third argument makes the file listed under its DocumentName instead of the file
            // name k.txt.
            Assert.True(controller.UploadFile("33", true, true));
            Assert.Equal("March payslips", Assert.Single(controller.GetFileListInfo("33").Cast<Document>()).DocumentName);
        }

        [Fact]
        public void CancelInTheProgressWindowStopsTheUpload()
        {
            var controller = Create("34", "Op3nSpace!", "i.txt", "j.txt");
            // Called with only the client id, UploadFile shows the Progress form. Clicking its
            // single button from the first progress event cancels the upload.
            controller.OpenSpaceProgressEvent += p =>
                System.Windows.Forms.Application.OpenForms.OfType<Progress>().Single().Controls.OfType<System.Windows.Forms.Button>().Single().PerformClick();
            Assert.False(controller.UploadFile("34"));
            // Progress is raised after a document is sent, so the first file is already stored
            // when the cancel lands and only the second is skipped.
            Assert.Equal(new[] { "i.txt" }, controller.GetFileListInfo("34").Cast<Document>().Select(d => d.DocumentName));
        }

        [Fact]
        public void DownloadWritesTheFilesByteForByte()
        {
            var controller = Create("40", "Op3nSpace!", "c.txt", "d.txt");
            Assert.True(controller.UploadFile("40", true));
            var folder = Path.Combine(m_Service.Folder, "download40");
            // A window of one hour on either side of now covers the files just uploaded.
            controller.DownloadFile("40", DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1), folder);
            foreach (var name in new[] { "c.txt", "d.txt" })
                Assert.Equal(File.ReadAllBytes(Path.Combine(m_Service.Folder, name)), File.ReadAllBytes(Path.Combine(folder, name)));
            // A window from three days back to two days back matches nothing, and the target
            // folder is then not created at all.
            controller.DownloadFile("40", DateTime.Now.AddDays(-3), DateTime.Now.AddDays(-2), Path.Combine(m_Service.Folder, "none40"));
            Assert.False(Directory.Exists(Path.Combine(m_Service.Folder, "none40")));
        }

        [Fact]
        public void DeletedFileLeavesTheList()
        {
            var controller = Create("50", "Op3nSpace!", "e.txt", "f.txt");
            Assert.True(controller.UploadFile("50", true));
            var file = controller.GetFileListInfo("50").Cast<Document>().First(d => d.DocumentName == "e.txt");
            // The file is picked by the Guid that the listing reported.
            Assert.True(controller.Delete(0, file.Guid));
            Assert.Equal(new[] { "f.txt" }, controller.GetFileListInfo("50").Cast<Document>().Select(d => d.DocumentName));
            // Deleting the same Guid again returns false instead of throwing.
            Assert.False(controller.Delete(0, file.Guid));
        }

        [Fact]
        public void WrongPasswordIsRefusedWithTheServiceFault()
        {
            var controller = Create("60", "wrong");
            Assert.False(controller.LoginTest());
            // Removing the log first means the assertion sees only what GetClientInfo writes.
            // File.Delete does nothing if the file is absent.
            File.Delete(ErrorFile);
            // GetClientInfo does not throw when the login is refused. The service's fault message
            // goes into the error file instead.
            controller.GetClientInfo();
            Assert.Contains("Invalid user name or password", File.ReadAllText(ErrorFile));
        }

        [Fact]
        public void GetMetadata2BuildsTheFiveEntries()
        {
            // The five entries come back in a fixed order: name, description, visible id, internal
            // id, client name.
            var metadata = new Controller().GetMetadata2("doc.pdf", "Payslips", "V1", "1", "Acme");
            Assert.Equal(new[] { "name=doc.pdf", "description=Payslips", "client-visible-id=V1", "client-internal-id=1", "client-name=Acme" },
                metadata.Select(m => m.key + "=" + m.value));
        }

        [Fact]
        public void BadUploadCollectsValidationErrors()
        {
            var client = new Client();
            // An empty Document fails on all three required fields, and the messages are collected
            // in that order.
            Assert.False(client.AddDocument(new Document()));
            Assert.Equal(new[] { "Document has no file path", "Document has no name", "Document has no description" },
                client.ValidationsErrors.Cast<MELRIRIA.Validation.ValidationError>().Select(e => e.Message));
            var account = new Account();
            // A name made only of whitespace counts as missing.
            Assert.False(account.AddClient(new Client { ClientInternalID = "1", ClientVisibleID = "V1", ClientName = " " }));
            Assert.Equal("Client name is not present", Assert.Single(account.ValidationsErrors.Cast<MELRIRIA.Validation.ValidationError>()).Message);
            var controller = Create("70");
            // A client with no documents is refused before anything is sent. It gets a single
            // Controller-level error that names the client's internal id.
            Assert.False(controller.UploadFile("70", true));
            var error = Assert.Single(controller.ValidationsErrors.Cast<MELRIRIA.Validation.ValidationError>());
            Assert.Equal(ValidationLevel.Controller, error.Level);
            Assert.Equal("No documents created for client 70", error.Message);
        }

        [Fact]
        public void BindingReadsBindingsXml()
        {
            var binding = new MELRIRIA.Binding { BindingFileName = "Bindings.xml" };
            binding.BindingConfigFilePath = m_Service.Folder;
            // With no Bindings.xml in the folder yet, GetBinding falls back to a binding that uses
            // Transport security.
            Assert.Equal(System.ServiceModel.BasicHttpSecurityMode.Transport, binding.GetBinding().Security.Mode);
            File.WriteAllText(Path.Combine(m_Service.Folder, "Bindings.xml"),
                "<Bindings><Name>B</Name><OpenTimeout>0.5</OpenTimeout><SendTimeout>2</SendTimeout><MaxBufferSize>2048</MaxBufferSize><TransferMode>1</TransferMode><SecurityMode>0</SecurityMode></Bindings>");
            var fromXml = binding.GetBinding();
            Assert.Equal("B", fromXml.Name);
            Assert.Equal(TimeSpan.FromSeconds(30), fromXml.OpenTimeout);
            Assert.Equal(TimeSpan.FromMinutes(2), fromXml.SendTimeout);
            Assert.Equal(2048, fromXml.MaxReceivedMessageSize);
            Assert.Equal(System.ServiceModel.TransferMode.Streamed, fromXml.TransferMode);
            Assert.Equal(System.ServiceModel.BasicHttpSecurityMode.None, fromXml.Security.Mode);
            string message = null;
            binding.OEBindingEvent += m => message = m;
            File.WriteAllText(Path.Combine(m_Service.Folder, "Bindings.xml"), "<Bindings><SendTimeout>soon</SendTimeout></Bindings>");
            // A value that does not parse makes GetBinding return null and report the problem
            // through OEBindingEvent instead of throwing.
            Assert.Null(binding.GetBinding());
            Assert.NotNull(message);
        }
    }
}
