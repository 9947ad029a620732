// Replacement OpenSpace file service: the IDFFileService operations the MELRIRIA controller calls.
// Keeps the clients (notifications, consent), client users (notifications, approvers) and files
// (metadata, e-approval flags and approvers) it is sent, per account; checks the user name and
// password of each request and answers the contract's faults.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using MELRIRIA.OpenSpaceService;

namespace OpenSpaceServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public partial class FileService : IDFFileService
    {
        public class StoredClient
        {
            public string CompanyId, Name, VisibleId, InternalId, ClientType;
            public bool Notifications, Consent;
            public List<StoredUser> Users = new List<StoredUser>();
            public List<StoredFile> Files = new List<StoredFile>();
        }

        public class StoredUser
        {
            public int Id;
            public string FirstName, LastName, Email, JobTitle;
            public bool ReceiveNotifications, CanApprove;
        }

        public class StoredFile
        {
            public string Id, Name, Description, PartnerReference, UploadedBy, ApprovalType, ApprovalMessage;
            public long Length;
            public bool EApproval, RequireEApprovalAllUsers, Complete;
            public List<int> Approvers = new List<int>();
            public DateTime Uploaded;
            public DFMetadata[] Metadata;
            public byte[] Content;
        }

        private readonly object m_Lock = new object();
        private readonly IDictionary<string, string> m_Passwords;
        private Dictionary<string, List<StoredClient>> m_Clients = new Dictionary<string, List<StoredClient>>();
        private readonly string m_FilesAddress;
        private int m_NextUserId = 1;

        /// <summary>When set, GetSiteStatus answers the ServiceDownFault.</summary>
        public bool SiteDown { get; set; }

        public FileService(IDictionary<string, string> passwords, string filesAddress)
        {
            m_Passwords = passwords;
            m_FilesAddress = filesAddress;
        }

        public class StoredAccount
        {
            public string UserName;
            public List<StoredClient> Clients;
        }

        /// <summary>Writes what the service keeps to an XML file.</summary>
        public void Save(string path)
        {
            lock (m_Lock)
                using (var stream = System.IO.File.Create(path))
                    new System.Xml.Serialization.XmlSerializer(typeof(List<StoredAccount>)).Serialize(stream, m_Clients.Select(a => new StoredAccount { UserName = a.Key, Clients = a.Value }).ToList());
        }

        /// <summary>Reads back what Save wrote.</summary>
        public void Load(string path)
        {
            lock (m_Lock)
                using (var stream = System.IO.File.OpenRead(path))
                {
                    var accounts = (List<StoredAccount>)new System.Xml.Serialization.XmlSerializer(typeof(List<StoredAccount>)).Deserialize(stream);
                    m_Clients = accounts.ToDictionary(a => a.UserName, a => a.Clients);
                    m_NextUserId = 1 + accounts.SelectMany(a => a.Clients).SelectMany(c => c.Users).Select(u => u.Id).DefaultIfEmpty().Max();
                }
        }

        private List<StoredClient> Account(string username, string password, bool userInvalidFault = true)
        {
            string stored;
            if (username == null || !m_Passwords.TryGetValue(username, out stored) || stored != password)
            {
                if (userInvalidFault)
                    throw new FaultException<DFUserInvalid>(new DFUserInvalid(), "Invalid user name or password");
                throw new FaultException("Invalid user name or password");
            }
            List<StoredClient> clients;
            if (!m_Clients.TryGetValue(username, out clients))
                m_Clients[username] = clients = new List<StoredClient>();
            return clients;
        }

        /// <summary>The client matching the first given key that matches: company id, internal id, visible id.</summary>
        private static StoredClient FindClient(List<StoredClient> clients, string companyId, string internalId, string visibleId)
        {
            StoredClient client = null;
            if (!string.IsNullOrEmpty(companyId))
                client = clients.Find(c => c.CompanyId == companyId);
            if (client == null && !string.IsNullOrEmpty(internalId))
                client = clients.Find(c => c.InternalId == internalId);
            if (client == null && !string.IsNullOrEmpty(visibleId))
                client = clients.Find(c => string.Equals(c.VisibleId, visibleId, StringComparison.OrdinalIgnoreCase));
            if (client != null && client.InternalId == null && !string.IsNullOrEmpty(internalId))
                client.InternalId = internalId;
            return client;
        }

        private static StoredClient ClientOrFault(List<StoredClient> clients, string companyId, string internalId, string visibleId)
        {
            var client = FindClient(clients, companyId, internalId, visibleId);
            if (client == null)
                throw new FaultException<DFClientNotExist>(new DFClientNotExist(), "Client does not exist: " + (visibleId ?? internalId ?? companyId));
            return client;
        }

        private static StoredFile FileOrFault(List<StoredClient> clients, string fileId, out StoredClient owner)
        {
            foreach (var client in clients)
                foreach (var file in client.Files)
                    if (file.Complete && file.Id == fileId)
                    {
                        owner = client;
                        return file;
                    }
            throw new FaultException<DFFileNotLinkedToAccount>(new DFFileNotLinkedToAccount(), "File not found for this account: " + fileId);
        }

        private static ClientInfo Info(StoredClient c)
        {
            return new ClientInfo
            {
                ClientCompanyIdentifier = c.CompanyId, ClientName = c.Name, ClientStatus = "Active", BrarozoVisibleId = c.VisibleId,
                BrarozoInternalId = c.InternalId, BrarozoClientType = c.ClientType, eApprovalClientConsentGiven = c.Consent
            };
        }

        private static FileInformation2 Info(StoredClient c, StoredFile f)
        {
            return new FileInformation2
            {
                FileIdentifier = f.Id, FileName = f.Name, FileDescription = f.Description, FileSize = f.Length, FileSizeSpecified = true,
                uploadDateTime = f.Uploaded, uploadDateTimeSpecified = true, PartnerReference = f.PartnerReference, UploadedBy = f.UploadedBy,
                UploadedByAccount = f.UploadedBy, AccountUploadedFile = true, eApprovalDocument = f.EApproval, eApprovalDocumentSpecified = true,
                eApprovalType = f.ApprovalType, eApprovalCustomSigningStatment = f.ApprovalMessage, eApprovalClientConsentGiven = c.Consent,
                eApprovalClientConsentGivenSpecified = true, Metadata = f.Metadata,
                BrarozoInternalId = c.InternalId, BrarozoVisibleId = c.VisibleId, BrarozoClientName = c.Name, BrarozoClientType = c.ClientType
            };
        }

        public TestResponse Test(TestRequest request)
        {
            return new TestResponse { TestResult = "DFFileService " + DateTime.UtcNow.ToString("o") };
        }

        public GetSiteStatusResponse GetSiteStatus(GetSiteStatusRequest request)
        {
            if (SiteDown)
                throw new FaultException<ServiceDownFault>(new ServiceDownFault(), "Service down");
            return new GetSiteStatusResponse { GetSiteStatusResult = "Open" };
        }

        public GenerateLoginTokenResponse GenerateLoginToken(GenerateLoginTokenRequest request)
        {
            lock (m_Lock)
                Account(request.Username, request.Password);
            return new GenerateLoginTokenResponse { GenerateLoginTokenResult = Guid.NewGuid().ToString("N") };
        }

        public CreateClientResult CreateClient(CreateClientRequest request)
        {
            lock (m_Lock)
            {
                var clients = Account(request.Username, request.Password);
                var client = FindClient(clients, null, null, request.ClientReference);
                if (client == null)
                    clients.Add(client = new StoredClient { CompanyId = Guid.NewGuid().ToString(), Name = request.ClientName, VisibleId = request.ClientReference, Notifications = request.EmailNotificationsOn });
                return new CreateClientResult { ClientCompanyIdentifier = client.CompanyId };
            }
        }

        public ClientSearchResult SearchClients(ClientSearchRequest request)
        {
            lock (m_Lock)
            {
                IEnumerable<StoredClient> found = Account(request.Username, request.Password);
                foreach (var criteria in (request.SearchCriteriaList ?? new SearchCriteria[0]).Where(s => !string.IsNullOrEmpty(s.SearchValue)))
                {
                    var value = criteria.SearchValue;
                    if (criteria.SearchKey == ClientSearchCriteria.VisibleId)
                        found = found.Where(c => string.Equals(c.VisibleId, value, StringComparison.OrdinalIgnoreCase));
                    else if (criteria.SearchKey == ClientSearchCriteria.Name)
                        found = found.Where(c => c.Name != null && c.Name.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0);
                    else
                        found = found.Where(c => c.CompanyId == value);
                }
                return new ClientSearchResult { SearchResultList = found.Select(Info).ToArray() };
            }
        }

        public ClientInformationResult GetClientInformation(ClientInformationRequest request)
        {
            lock (m_Lock)
            {
                var clients = Account(request.Username, request.Password);
                var client = FindClient(clients, request.ClientCompanyId, request.BrarozoInternalId, request.BrarozoVisibleId);
                var list = request.AllClientsForAccount ? clients : client == null ? new List<StoredClient>() : new List<StoredClient> { client };
                return new ClientInformationResult { clientInformationList = list.Select(Info).ToArray() };
            }
        }

        public UserInformationResult GetClientUserInformation(ClientInformationRequest request)
        {
            lock (m_Lock)
            {
                var client = ClientOrFault(Account(request.Username, request.Password, false), request.ClientCompanyId, request.BrarozoInternalId, request.BrarozoVisibleId);
                return new UserInformationResult
                {
                    UserInfoList = client.Users.Select(u => new UserInfo
                    {
                        Id = u.Id, ClientUserIdentifier = u.Id.ToString(), ClientCompanyIdentifier = client.CompanyId, FirstName = u.FirstName,
                        LastName = u.LastName, Email = u.Email, JobTitle = u.JobTitle, ReceiveNotifications = u.ReceiveNotifications, CanApprove = u.CanApprove
                    }).ToArray()
                };
            }
        }

        public ClientUserAddResult AddClientUsers(ClientUserAddRequest request)
        {
            lock (m_Lock)
            {
                var client = ClientOrFault(Account(request.Username, request.Password, false), null, request.BrarozoInternalId, request.BrarozoVisibleId);
                var added = request.ClientDetailsList ?? new ClientUserAdditionItem[0];
                foreach (var item in added)
                    client.Users.Add(new StoredUser { Id = m_NextUserId++, FirstName = item.FirstName, LastName = item.LastName, Email = item.Email, JobTitle = item.JobTitle, ReceiveNotifications = item.ReceiveNotifications });
                return new ClientUserAddResult { AddedClientDetailsList = added, NumberAdded = added.Length };
            }
        }

        public ClientUserDeletionResult DeleteClientUsers(ClientUserDeletionRequest request)
        {
            lock (m_Lock)
            {
                var client = ClientOrFault(Account(request.Username, request.Password, false), null, request.BrarozoInternalId, request.BrarozoVisibleId);
                var deleted = (request.ClientIdentifierList ?? new ClientUserDeletionItem[0])
                    .Where(item => client.Users.RemoveAll(u => u.Id.ToString() == item.ClientUserIdentifier) > 0).ToArray();
                return new ClientUserDeletionResult { DeletedClientIdentifierList = deleted, NumberDeleted = deleted.Length };
            }
        }

        public FileUploadRequestResult UploadFileRequest(UploadRequest3 request)
        {
            lock (m_Lock)
            {
                var clients = Account(request.Username, request.Password);
                var client = FindClient(clients, request.ClientCompanyId, request.BrarozoClientInternalId, request.ClientReference);
                if (client == null)
                    clients.Add(client = new StoredClient { CompanyId = Guid.NewGuid().ToString(), Name = request.ClientName, VisibleId = request.ClientReference, InternalId = request.BrarozoClientInternalId });
                client.ClientType = request.BrarozoClientType;
                client.Consent = request.ClientConsentGiven;
                // The request's client user (found by e-mail, added when asked) takes the client's notification option.
                if (request.clientUserOverrideDefaultNotificationOption)
                    client.Notifications = request.clientUserDefaultNotificationOption;
                var user = string.IsNullOrEmpty(request.clientUserEmail) ? null : client.Users.Find(u => string.Equals(u.Email, request.clientUserEmail, StringComparison.OrdinalIgnoreCase));
                bool added = user == null && request.CreateClientUserIfRequired && !string.IsNullOrEmpty(request.clientUserEmail);
                if (added)
                    client.Users.Add(user = new StoredUser { Id = m_NextUserId++, FirstName = request.clientUserFirstName, LastName = request.clientUserLastName, Email = request.clientUserEmail, JobTitle = request.clientUserJobTitle });
                if (added || (user != null && request.clientUserOverrideDefaultNotificationOption))
                    user.ReceiveNotifications = client.Notifications;
                var file = new StoredFile
                {
                    Id = Guid.NewGuid().ToString(), Name = request.FileName, Description = request.FileDescription, PartnerReference = request.PartnerReference,
                    UploadedBy = request.Username, Length = request.Length, EApproval = request.eApprovalUpload, Metadata = request.Metadata2
                };
                if (request.eApprovalUpload)
                {
                    file.ApprovalType = request.ApprovalType;
                    file.ApprovalMessage = request.CustomApprovalMessage;
                    file.RequireEApprovalAllUsers = request.RequireEApprovalAllUsers;
                    foreach (var approver in request.EApprovalUsers ?? new ClientUserData[0])
                    {
                        var approving = client.Users.Find(u => u.Id == approver.PersonId);
                        if (approving == null)
                            continue;
                        approving.CanApprove = approver.RequestEApproval;
                        if (approver.RequestEApproval)
                            file.Approvers.Add(approver.PersonId);
                    }
                    if (file.Approvers.Count == 0)
                        throw new FaultException<DFNoUsersSetForClient>(new DFNoUsersSetForClient(), "No approving user set for client " + client.VisibleId);
                }
                client.Files.Add(file);
                return new FileUploadRequestResult { ClientCompanyIdentifier = client.CompanyId, FileIdentifier = file.Id, UploadToken = m_FilesAddress + file.Id };
            }
        }

        /// <summary>Stores the bytes PUT to an upload token; false when no upload awaits them.</summary>
        public bool PutContent(string fileId, byte[] content)
        {
            lock (m_Lock)
            {
                var file = m_Clients.Values.SelectMany(c => c).SelectMany(c => c.Files).FirstOrDefault(f => f.Id == fileId && !f.Complete);
                if (file == null)
                    return false;
                file.Content = content;
                return true;
            }
        }

        /// <summary>The bytes of an uploaded file, or null.</summary>
        public byte[] GetContent(string fileId)
        {
            lock (m_Lock)
            {
                var file = m_Clients.Values.SelectMany(c => c).SelectMany(c => c.Files).FirstOrDefault(f => f.Id == fileId && f.Complete);
                return file == null ? null : file.Content;
            }
        }

        public FileUploadResult UploadFileComplete(UploadRequest3 request)
        {
            lock (m_Lock)
            {
                var clients = Account(request.Username, request.Password);
                var client = clients.Find(c => c.Files.Any(f => f.Id == request.UploadedFileId));
                if (client == null)
                    throw new FaultException<DFDocumentNotRelatedFault>(new DFDocumentNotRelatedFault(), "No upload requested for file " + request.UploadedFileId);
                var file = client.Files.Find(f => f.Id == request.UploadedFileId);
                if (file.Content == null || file.Content.Length != file.Length)
                    throw new FaultException<DFFileSizeNotValid>(new DFFileSizeNotValid(), "File size not valid: " + file.Name);
                file.Complete = true;
                file.Uploaded = DateTime.Now;
                return new FileUploadResult { Success = true, ClientCompanyIdentifier = client.CompanyId, FileIdentifier = file.Id, FileName = file.Name, FileSize = file.Length };
            }
        }

        public MultipleFileUploadNotificationResponse MultipleFileUploadNotification(MultipleFileUploadNotificationrequest request)
        {
            return new MultipleFileUploadNotificationResponse();
        }

        public FileInformationResult GetFilesInformationNoLimited(FileInformationRequest request)
        {
            lock (m_Lock)
            {
                var clients = Account(request.Username, request.Password);
                var client = FindClient(clients, request.ClientCompanyId, request.BrarozoInternalId, request.BrarozoVisibleId);
                var files = client == null ? new FileInformation2[0] : client.Files.Where(f => f.Complete).Select(f => Info(client, f)).ToArray();
                return new FileInformationResult
                {
                    ClientStatus = client == null ? null : "Active", fileUploadList = files, TotalFileCountClient = files.Length,
                    TotalFileCountAccount = clients.Sum(c => c.Files.Count(f => f.Complete))
                };
            }
        }

        public FileInformationResult2 GetFilesInformation(FileInformationRequest2 request)
        {
            lock (m_Lock)
            {
                var client = FindClient(Account(request.Username, request.Password), null, request.BrarozoInternalId, request.ClientReference);
                var files = client == null ? new FileInformation2[0] : client.Files
                    .Where(f => f.Complete && f.Uploaded >= request.StartDateTime && f.Uploaded <= request.EndDateTime).Select(f => Info(client, f)).ToArray();
                return new FileInformationResult2 { ClientStatus = client == null ? null : "Active", fileUploadList2 = files, TotalFileCount = files.Length };
            }
        }

        public DownloadRequestResult DownloadFileRequest(DownloadRequest2 request)
        {
            lock (m_Lock)
            {
                StoredClient owner;
                var file = FileOrFault(Account(request.Username, request.Password), request.FileIdentifier, out owner);
                return new DownloadRequestResult { DownloadToken = m_FilesAddress + file.Id, FileName = file.Name, PartnerReference = file.PartnerReference, eApprovalDocument = file.EApproval };
            }
        }

        public DeleteRequestResult DeleteFile(DeleteRequest request)
        {
            lock (m_Lock)
            {
                StoredClient owner;
                var file = FileOrFault(Account(request.Username, request.Password), request.FileIdentifier, out owner);
                return new DeleteRequestResult { DeletionSuccessful = owner.Files.Remove(file) };
            }
        }
    }
}
