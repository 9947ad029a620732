using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MELRIRIA.OpenSpace;
using MELRIRIA.OpenSpaceService;

namespace Host
{
    /// <summary>
    /// The OpenSpace document portal jobs, as the payroll application runs them through
    /// MELRIRIA.OpenSpace.Controller, against the replacement file service (stubs/OpenSpaceServer).
    /// The service is started in-process at the input's WebAddress, keeping its store in
    /// openspace-server-store.xml, unless one is running there already. Input: an XML file (see
    /// host/examples/openspace); the endpoint binding is Bindings.xml beside Host.exe, and the
    /// config's client endpoint (Host.exe.config) serves the calls made without it. A job stops at
    /// the first call that fails, prints the messages MELRIRIA collected and exits 2.
    /// </summary>
    public static class OpenSpaceCommands
    {
        private const string StoreFile = "openspace-server-store.xml";

        /// <summary>openspace-login &lt;input.xml&gt;: connection check, log-in test and site status.</summary>
        public static int Login(string[] args)
        {
            var input = XElement.Load(Program.Arg(args, 0));
            using (StartServer(input))
            {
                var controller = Create(input, false);
                if (controller == null)
                    return 2;
                Console.WriteLine("Connected: " + controller.Connected());
                var login = controller.LoginTest();
                Console.WriteLine("LoginTest: " + login);
                if (!login)
                    return 2;
                var site = controller.CheckSiteStatus();
                Console.WriteLine("Site status: {0} ({1})", site.Status, site.StatusDescription);
                Console.WriteLine("Site reachable: " + controller.OpenSpaceSiteReachable());
                return PrintErrors(input);
            }
        }

        /// <summary>openspace-clients &lt;input.xml&gt;: create the client, add its users, list clients and users, delete the users marked Delete.</summary>
        public static int Clients(string[] args)
        {
            var input = XElement.Load(Program.Arg(args, 0));
            using (StartServer(input))
            {
                var controller = Create(input, true);
                if (controller == null)
                    return 2;
                var client = (Client)controller.OpenSpaceAccount.Clients[0];
                var companyId = controller.CreateClient(client.ClientInternalID);
                Console.WriteLine("CreateClient {0}: {1}", client.ClientVisibleID, companyId == "" ? "(failed)" : companyId);
                if (companyId == "")
                    return 2;
                var users = input.Element("Client").Elements("User").Select(u => new ClientUser
                {
                    Forename = (string)u.Attribute("Forename"), Surname = (string)u.Attribute("Surname"), Email = (string)u.Attribute("Email"),
                    ReceiveNotifications = (bool?)u.Attribute("ReceiveNotifications") ?? false
                }).ToList();
                controller.AddClientUser(new ArrayList(users), client.ClientInternalID);
                if (PrintErrors(input) != 0)
                    return 2;
                Console.WriteLine("Clients:");
                foreach (Client c in controller.GetClientInfo() ?? new ArrayList())
                    Console.WriteLine("  {0} {1} internal {2} company {3} consent {4}", c.ClientVisibleID, c.ClientName, c.ClientInternalID, c.ClientCompanyIdentifier, c.ClientConsentGiven);
                var listed = PrintUsers(controller, client.ClientVisibleID);
                var delete = input.Element("Client").Elements("User").Where(u => (bool?)u.Attribute("Delete") == true).Select(u => (string)u.Attribute("Email")).ToList();
                if (delete.Count > 0)
                {
                    var gone = listed.Where(u => delete.Contains(u.Email)).Select(u => new ClientUser { ID = u.Id.ToString(), Email = u.Email }).ToList();
                    controller.DeleteClientUser(new ArrayList(gone), client.ClientInternalID);
                    Console.WriteLine("Deleted: " + string.Join(", ", gone.Select(u => u.Email)));
                    PrintUsers(controller, client.ClientVisibleID);
                }
                return PrintErrors(input);
            }
        }

        /// <summary>
        /// openspace-upload &lt;input.xml&gt;: upload the client's documents (as e-approval ones to
        /// the Approver users, when asked), then list its files. Silent hides the progress window,
        /// UseDocumentName names the files by the documents' names, CancelAfter clicks the progress
        /// window's Cancel after that many documents.
        /// </summary>
        public static int Upload(string[] args)
        {
            var input = XElement.Load(Program.Arg(args, 0));
            using (StartServer(input))
            {
                var controller = Create(input, true);
                if (controller == null)
                    return 2;
                var client = (Client)controller.OpenSpaceAccount.Clients[0];
                var approvers = input.Element("Client").Elements("Approver").Select(a => (string)a.Attribute("Email")).ToList();
                if (approvers.Count > 0)
                    foreach (var user in (controller.GetClientUserInfo(client.ClientVisibleID) ?? new ArrayList()).Cast<UserInfo>().Where(u => approvers.Contains(u.Email)))
                    {
                        user.CanApprove = true;
                        client.AddEApprovalUser(user);
                        Console.WriteLine("Approver: {0} <{1}>", user.Id, user.Email);
                    }
                if (PrintErrors(input) != 0)
                    return 2;
                var cancelAfter = (int?)input.Element("CancelAfter");
                int sent = 0;
                controller.OpenSpaceProgressEvent += percentage =>
                {
                    Console.WriteLine("Progress: {0}%", percentage);
                    if (++sent == cancelAfter)
                        foreach (var progress in System.Windows.Forms.Application.OpenForms.OfType<Progress>().ToList())
                        {
                            Console.WriteLine("Cancel clicked in \"{0}\"", progress.Message);
                            progress.Controls.OfType<System.Windows.Forms.Button>().First(b => b.Text == "Cancel").PerformClick();
                        }
                };
                controller.OpenSpaceDocumentUploadedEvent += document => Console.WriteLine("Uploaded: {0} as {1}", document.DocumentName, document.Guid);
                var uploaded = controller.UploadFile(client.ClientInternalID, (bool?)input.Element("Silent") ?? false, (bool?)input.Element("UseDocumentName") ?? false);
                Console.WriteLine("UploadFile: " + uploaded);
                if (!uploaded)
                {
                    Console.WriteLine("UploadErrorReason: " + controller.UploadErrorReason());
                    foreach (MELRIRIA.Validation.ValidationError error in controller.ValidationsErrors)
                        Console.WriteLine("Validation: {0} {1}", error.Level, error.Message);
                }
                else
                    PrintFiles(controller, client);
                return PrintErrors(input) == 0 && uploaded ? 0 : 2;
            }
        }

        /// <summary>openspace-download &lt;input.xml&gt;: download the client's files of the From..To range to the DownloadFolder.</summary>
        public static int Download(string[] args)
        {
            var input = XElement.Load(Program.Arg(args, 0));
            using (StartServer(input))
            {
                var controller = Create(input, false);
                if (controller == null)
                    return 2;
                var client = (Client)controller.OpenSpaceAccount.Clients[0];
                var folder = Path.GetFullPath((string)input.Element("DownloadFolder"));
                controller.DownloadFile(client.ClientInternalID, (DateTime)input.Element("From"), (DateTime)input.Element("To"), folder);
                foreach (var file in Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0])
                    Console.WriteLine("{0} ({1} bytes)", file, new FileInfo(file).Length);
                return PrintErrors(input);
            }
        }

        /// <summary>openspace-delete &lt;input.xml&gt;: delete the client's files named in Delete elements, then list its files.</summary>
        public static int Delete(string[] args)
        {
            var input = XElement.Load(Program.Arg(args, 0));
            using (StartServer(input))
            {
                var controller = Create(input, false, true);
                if (controller == null)
                    return 2;
                var client = (Client)controller.OpenSpaceAccount.Clients[0];
                var names = input.Elements("Delete").Select(d => (string)d).ToList();
                foreach (var document in PrintFiles(controller, client).Where(d => names.Contains(d.DocumentName)))
                {
                    var deleted = controller.Delete(0, document.Guid);
                    Console.WriteLine("Delete {0}: {1}", document.DocumentName, deleted);
                    if (!deleted)
                    {
                        PrintErrors(input);
                        return 2;
                    }
                }
                PrintFiles(controller, client);
                return PrintErrors(input);
            }
        }

        /// <summary>openspace-list &lt;input.xml&gt;: the client as OpenSpace keeps it: consent, users (notifications, approvers), files (e-approval).</summary>
        public static int List(string[] args)
        {
            var input = XElement.Load(Program.Arg(args, 0));
            using (StartServer(input))
            {
                var controller = Create(input, false, true);
                if (controller == null)
                    return 2;
                var client = (Client)controller.OpenSpaceAccount.Clients[0];
                foreach (Client c in controller.GetClientGUID(client.ClientVisibleID) ?? new ArrayList())
                    Console.WriteLine("Client {0} {1} company {2} consent {3}", c.ClientVisibleID, c.ClientName, c.ClientCompanyIdentifier, c.ClientConsentGiven);
                PrintUsers(controller, client.ClientVisibleID);
                PrintFiles(controller, client);
                return PrintErrors(input);
            }
        }

        /// <summary>
        /// The controller as the payroll application sets it up: configuration, binding file, and
        /// the account with its client (and, with documents, the client's documents), then the
        /// client's notification and consent settings; null, with MELRIRIA's messages printed, when a
        /// step is refused (when lookupRequired, also when the company id lookup is).
        /// </summary>
        private static Controller Create(XElement input, bool withDocuments, bool lookupRequired = false)
        {
            // Mono's HttpWebRequest continues on the caller's synchronization context: with the
            // WinForms one the upload's Progress window would install, a service call waits on itself.
            System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;
            var controller = new Controller();
            var errorFile = Path.GetFullPath((string)input.Element("ErrorFile") ?? "OpenSpace_Errors.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(errorFile));
            File.Delete(errorFile);
            controller.OSConfiguration = new Configuration { WebAddress = (string)input.Element("WebAddress"), BindgingFile = "Bindings.xml", ErrorFile = errorFile };
            controller.EndPointBinding.BindingConfigFilePath = AppDomain.CurrentDomain.BaseDirectory;
            var account = new Account { OpenSpaceUserName = (string)input.Element("UserName"), OpenSpacePassword = (string)input.Element("Password") };
            var clientElement = input.Element("Client");
            var client = new Client
            {
                ClientInternalID = (string)clientElement.Attribute("InternalID"), ClientVisibleID = (string)clientElement.Attribute("VisibleID"), ClientReference = (string)clientElement.Attribute("VisibleID"),
                ClientName = (string)clientElement.Attribute("Name"), ClientType = (int?)clientElement.Attribute("Type") ?? 0, ClientEmail = (string)clientElement.Attribute("Email"),
                ClientUserFirstName = (string)clientElement.Attribute("FirstName"), ClientUserlastName = (string)clientElement.Attribute("LastName"),
                CreateClientIfNotExist = (bool?)clientElement.Attribute("CreateIfNotExist") ?? false, ClientCompanyIdentifier = (string)clientElement.Attribute("CompanyID")
            };
            if (withDocuments)
                foreach (var documentElement in clientElement.Elements("Document"))
                    if (!client.AddDocument(new Document
                    {
                        FilePath = Path.GetFullPath((string)documentElement.Attribute("Path")), DocumentName = (string)documentElement.Attribute("Name"), Description = (string)documentElement.Attribute("Description"),
                        IsEApproval = (bool?)documentElement.Attribute("EApproval") ?? false, ApprovalMessage = (string)documentElement.Attribute("ApprovalMessage")
                    }))
                        return Refused(client.ValidationsErrors);
            if (!account.AddClient(client))
                return Refused(account.ValidationsErrors);
            if (!controller.AddOpenSpaceAccount(account))
                return Refused(controller.ValidationsErrors);
            controller.OpenSpaceAccount.SetClientNotifications(client.ClientVisibleID, (bool?)clientElement.Attribute("Notifications") ?? false);
            controller.OpenSpaceAccount.SetClientConsent(client.ClientVisibleID, (bool?)clientElement.Attribute("Consent") ?? false);
            controller.OpenSpaceAccount.GetClient(client.ClientInternalID).RequireEApprovalAllUsers = (bool?)clientElement.Attribute("RequireEApprovalAllUsers") ?? false;
            // The payroll application keeps the company id OpenSpace gave the client; here it is looked up.
            var stored = controller.OpenSpaceAccount.GetClient(client.ClientInternalID);
            if (stored != null && stored.ClientCompanyIdentifier == null)
            {
                var clients = controller.GetClientGUID(client.ClientVisibleID);
                if (clients == null && lookupRequired)
                {
                    Console.WriteLine("GetClientGUID {0}: (refused)", client.ClientVisibleID);
                    return null;
                }
                foreach (Client found in clients ?? new ArrayList())
                    stored.ClientCompanyIdentifier = found.ClientCompanyIdentifier;
            }
            return controller;
        }

        /// <summary>Prints the validation errors MELRIRIA collected for a refused step; null, as no controller is set up.</summary>
        private static Controller Refused(ArrayList errors)
        {
            foreach (MELRIRIA.Validation.ValidationError error in errors)
                Console.WriteLine("Validation: {0} {1}", error.Level, error.Message);
            return null;
        }

        private static List<UserInfo> PrintUsers(Controller controller, string visibleId)
        {
            var users = (controller.GetClientUserInfo(visibleId) ?? new ArrayList()).Cast<UserInfo>().ToList();
            Console.WriteLine("Users of {0}:", visibleId);
            foreach (var u in users)
                Console.WriteLine("  {0} {1} {2} <{3}> notifications {4} approver {5}", u.Id, u.FirstName, u.LastName, u.Email, u.ReceiveNotifications, u.CanApprove);
            return users;
        }

        private static List<Document> PrintFiles(Controller controller, Client client)
        {
            var files = client.ClientCompanyIdentifier == null ? new List<Document>() : controller.GetFileListInfo(client.ClientInternalID).Cast<Document>().ToList();
            Console.WriteLine("Files of {0}:", client.ClientVisibleID);
            foreach (var d in files)
                Console.WriteLine("  {0} {1} \"{2}\" uploaded {3:u} by {4}{5}", d.DocumentID, d.DocumentName, d.Description, d.UploadDate, d.UploadedBy, d.IsEApproval ? " e-approval" : "");
            return files;
        }

        /// <summary>Prints the controller's error log entry, if the job wrote one.</summary>
        private static int PrintErrors(XElement input)
        {
            var errorFile = Path.GetFullPath((string)input.Element("ErrorFile") ?? "OpenSpace_Errors.xml");
            if (!File.Exists(errorFile))
                return 0;
            Console.WriteLine("Error: " + XElement.Load(errorFile).Element("Entry")?.Value + " (" + errorFile + ")");
            return 2;
        }

        /// <summary>The replacement file service at the input's WebAddress, unless one runs there already.</summary>
        private static IDisposable StartServer(XElement input)
        {
            var uri = new Uri((string)input.Element("WebAddress"));
            var accounts = input.Elements("ServerAccount").ToDictionary(a => (string)a.Attribute("UserName"), a => (string)a.Attribute("Password"));
            var server = new OpenSpaceServer.Server(uri.GetLeftPart(UriPartial.Authority) + "/", accounts, Path.GetFullPath(StoreFile));
            try
            {
                server.Start();
                return server;
            }
            catch (Exception)
            {
                server.Dispose();
                return null;
            }
        }
    }
}
