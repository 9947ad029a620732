using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using MELRIRIA.Utilities;
using Enums = MELRIRIA.Utilities.Enums;

namespace MELRIRIA.OpenSpace
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("AFB3496F-DA4C-3B3F-9130-6AD969133F47")]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(IController))]
    public class Controller
    {
        [ComVisible(false)]
        public delegate void DocumentUploadedEvent(Document document);
        [ComVisible(false)]
        public delegate void ProgressEvent(int percentage);

        /// <summary>Raised through IController when a document has been uploaded.</summary>
        public event DocumentUploadedEvent OpenSpaceDocumentUploadedEvent;
        /// <summary>Raised through IController with the share of the client's documents sent.</summary>
        public event ProgressEvent OpenSpaceProgressEvent;

        #region Imports
        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out int description, int reservedValue);
        #endregion

        #region Local Variables
        private Binding m_Binding;
        private string m_ErrorLog;
        private Configuration m_Configuration;
        private System.Collections.Generic.List<Validation.ValidationError> m_ValidationErrors;
        private Account m_Account;
        private bool m_CancelUpload;
        #endregion

        /// <summary>
        /// Class constructor
        /// </summary>
        public Controller()
        {
            InitTLS();
            m_Configuration = new Configuration();
            m_ErrorLog = System.Environment.CurrentDirectory + "\\OpenSpace_Errors.xml";
            m_Binding = new Binding();
            m_Binding.OEBindingEvent += new Binding.BindingEvent(m_Binding_OEBindingEvent);
            m_Binding.BindingFileName = "Bindings.xml";
            m_Binding.BindingConfigFilePath= System.Environment.CurrentDirectory;
            m_ValidationErrors = new List<Validation.ValidationError>();
            m_Account = new Account();
        }

        private void InitTLS()
        {
            try
            {
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
            }
            catch
            {
                try
                {
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11;
                }
                catch
                {
                    try
                    {
                        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls;
                        var version = Environment.OSVersion.Version;

                        //Xp/Vista only support tlsv0.0, so they need a custom call back which overides the default cert checking
                        if (version.Major == 5 || (version.Major == 6 && version.Minor == 0))//Major == 5->XP, 6.0->Vista
                            System.Net.ServicePointManager.ServerCertificateValidationCallback = (x, y, z, w) => { return true; };
                    }
                    catch
                    {
                        //If the code fails here it means only ssl3 is available and its no longer secure
                    }
                }
            }
        }

        
        /// <summary>
        /// Gets the OpenSpace Account.
        /// </summary>
        /// <value>The OpenSpace account.</value>
        public Account OpenSpaceAccount
        {
            get { return m_Account; }
            set { this.m_Account = value; }
        }


        /// <summary>
        /// Gets the validations errors.
        /// </summary>
        /// <value>The validations errors.</value>
        public System.Collections.ArrayList ValidationsErrors
        {
            get
            {
                return new System.Collections.ArrayList(m_ValidationErrors);
            }
        }

        /// <summary>
        /// Gets or sets the end point binding (URL and protocol).
        /// </summary>
        /// <value>The end point binding.</value>
        public Binding EndPointBinding
        {
            get { return m_Binding; }
            set { m_Binding = value; }
        }

        /// <summary>
        /// Gets or sets the MELRIRIA OpenSpace configuration.
        /// </summary>
        public Configuration OSConfiguration
        {
            get { return m_Configuration; }
            set
            {
                m_Configuration.ErrorFile = value.ErrorFile;
                m_Configuration.BindgingFile = value.BindgingFile;
                m_Configuration.WebAddress = value.WebAddress;

                m_ErrorLog = value.ErrorFile;
                m_Binding.BindingFileName = value.BindgingFile;
                m_Binding.WebAddress = value.WebAddress;
            }
        }


        /// <summary>
        /// Called when [OE binding event].
        /// </summary>
        /// <param name="message">The message.</param>
        private void m_Binding_OEBindingEvent(string message)
        {
            Log.CreateLogEntry(message, m_ErrorLog);
        }

        /// <summary>
        /// Uploads the file.
        /// </summary>
        /// <param name="clientId">ClientID</param>
        /// <returns></returns>
        public bool UploadFile(string clientId, bool isSilent = false, bool useDocumentName = false)
        {
            Progress uploadProgress = new Progress();
            m_CancelUpload = false;
            bool uploaded = false;
            uploadErrorReason = "";
            OpenSpaceService.DFFileServiceClient openSpace = new OpenSpaceService.DFFileServiceClient(EndPointBinding.GetBinding(), EndPointBinding.EndPoint);

            try
            {
                //Check that the site is available
                if (!CanTransferData())
                {
                    //Something is wrong
                    return false;
                }

                Client client = OpenSpaceAccount.GetClient(clientId);
                System.IO.FileInfo file;
                string filename;
                string description;
                bool uploadAsMonitoring;
                string partnerReference;
                string approvalMessage;
                Guid batchGuid;
                bool notifications = client.NotificationsOn;
                Guid approvalId = System.Guid.NewGuid();
                string approvalType="Generic approval";
                int noOfFiles = client.Documents.Count;
                int sentFiles = 0;

                if (!isSilent)
                {
                    uploadProgress.Show();
                }

                foreach (Document document in client.Documents)
                {
                    if (m_CancelUpload)
                    {
                        uploaded = false;
                        break;
                    }
                    uploadProgress.Message = "Uploading " + document.DocumentName.Replace("&", "&&");
                    uploadProgress.CancelUpload += new Progress.CancelPressed(uploadProgress_CancelUpload);
                    uploadProgress.Refresh();
                    batchGuid = System.Guid.NewGuid();

                    uploaded = false;
                    approvalMessage = document.ApprovalMessage;
                    description = document.Description;
                    uploadAsMonitoring = document.IsEApproval;
                    partnerReference = document.PartnerReference;

                    if (useDocumentName)
                    {
                        filename = document.DocumentName;
                    }
                    else
                    {
                        filename = System.IO.Path.GetFileName(document.FilePath);
                    }

                    file = new System.IO.FileInfo(document.FilePath);

                    document.Guid = batchGuid;
                    document.Uploaded = false;


                    OpenSpaceService.DFMetadata[] metadata = this.GetMetadata2(document.FilePath, description, client.ClientVisibleID, client.ClientInternalID, client.ClientName);
                    OpenSpaceService.UploadRequest3 uploadRequest3 = new OpenSpaceService.UploadRequest3();
                    uploadRequest3.ApprovalType = approvalType;
                    uploadRequest3.BatchID = batchGuid.ToString();
                    uploadRequest3.ClientConsentGiven = client.ClientConsentGiven;
                    uploadRequest3.ClientName = client.ClientName;
                    uploadRequest3.ClientReference = client.ClientVisibleID;
                    uploadRequest3.CustomApprovalMessage = approvalMessage;
                    uploadRequest3.FileCount = noOfFiles;
                    uploadRequest3.FileDescription = description;
                    uploadRequest3.FileName = filename;
                    uploadRequest3.Length = file.Length;
                    uploadRequest3.BrarozoClientInternalId = client.ClientInternalID.ToString();
                    uploadRequest3.BrarozoClientType = client.ClientType.ToString();
                    uploadRequest3.Username = OpenSpaceAccount.OpenSpaceUserName;
                    uploadRequest3.Password = OpenSpaceAccount.OpenSpacePassword;
                    uploadRequest3.Metadata2 = metadata;
                    uploadRequest3.PartnerIdentifier = "REMOTE";
                    uploadRequest3.CreateClientUserIfRequired = client.CreateClientIfNotExist;
                    uploadRequest3.clientUserDefaultNotificationOption = notifications;
                    uploadRequest3.clientUserOverrideDefaultNotificationOption = true;
                    uploadRequest3.clientUserOverrideDefaultNotificationOption2 = notifications ? OpenSpaceService.clientOverideEmail.DontSend : OpenSpaceService.clientOverideEmail.SendMessages;
                    uploadRequest3.clientUserFirstName = client.ClientUserFirstName;
                    uploadRequest3.clientUserLastName = client.ClientUserlastName;
                    uploadRequest3.clientUserEmail = client.ClientEmail;
                    uploadRequest3.eApprovalUpload = uploadAsMonitoring;
                    uploadRequest3.RequireEApprovalAllUsers = client.RequireEApprovalAllUsers;
                    uploadRequest3.EApprovalUsers = client.ApprovalUserArray;
                    uploadRequest3.clientUserJobTitle = client.ClientUserJobTitle;
                    uploadRequest3.UploadType = uploadAsMonitoring ? OpenSpaceService.UploadType.EApproval : OpenSpaceService.UploadType.Archive;
                    if (client.ClientCompanyIdentifier != null)
                    {
                        if (client.ClientCompanyIdentifier.Trim().Length > 0)
                            uploadRequest3.ClientCompanyId = client.ClientCompanyIdentifier;
                        else
                            uploadRequest3.ClientCompanyId = null;
                    }


                    int retries = 4;

                    for (int k = 0; k < retries; k++)
                    {
                        //mark as not uploaded before retrying
                        uploaded = false;
                        document.Uploaded = false;

                        if (UploadFileRequest(uploadRequest3, openSpace, client, document))
                        {
                            uploaded = true;
                            document.Uploaded = true;
                            document.UploadedBy = OpenSpaceAccount.OpenSpaceUserName;
                            document.UploadedByAccount = OpenSpaceAccount.OpenSpaceUserName;
                            document.UploadDate = DateTime.Now;
                            if (OpenSpaceDocumentUploadedEvent != null)
                                OpenSpaceDocumentUploadedEvent(document);
                            break;
                        }
                        else if (k < retries - 1)
                        {
                            uploadProgress.Message = "Send failed, retrying... " + (k + 1);
                            uploadProgress.Refresh();
                            System.Threading.Thread.Sleep(3000);

                            continue;
                        }
                    }

                    client.Documents.Clear();
                    if (OpenSpaceProgressEvent != null)
                        OpenSpaceProgressEvent(++sentFiles * 100 / noOfFiles);
                    if (noOfFiles > 1)
                    {
                        //Send comms if there were multiple files in the upload transaction
                        OpenSpaceService.MultipleFileUploadNotificationrequest multipleFileUploadRequest = new OpenSpaceService.MultipleFileUploadNotificationrequest(approvalId.ToString(), false, OpenSpaceService.clientOverideEmail.DontSend, OpenSpaceAccount.OpenSpaceUserName);
                        openSpace.MultipleFileUploadNotification(multipleFileUploadRequest);
                    }
                }

                uploadProgress.Dispose();

                openSpace.Close();

            }
            catch (System.ServiceModel.FaultException<OpenSpaceService.DFFileSizeNotValid> se)
            {
                //Something went wrong throw an exception
                openSpace.Close();
                uploadProgress.Dispose();
                Log.CreateLogEntry(se, m_ErrorLog);
                uploaded = false;
                uploadErrorReason = "File Size Not Valid";
            }
            catch (System.ServiceModel.FaultException<OpenSpaceService.DFNoUsersSetForClient> se)
            {
                //Something went wrong throw an exception
                openSpace.Close();
                uploadProgress.Dispose();
                Log.CreateLogEntry(se, m_ErrorLog);
                uploaded = false;
                uploadErrorReason = "No Users Set For Client";
            }
            catch (System.Net.WebException ex)
            {

                //Close the connection as we don't want multiple connections open.
                openSpace.Close();
                uploadProgress.Dispose();
                uploadErrorReason= "There was a problem with the connection to OpenSpace.";
                Log.CreateLogEntry(uploadErrorReason, m_ErrorLog);
                uploaded = false;
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                openSpace.Close();
                uploadProgress.Dispose();
                uploadErrorReason= "There was a problem with the connection to OpenSpace.";
                Log.CreateLogEntry(uploadErrorReason, m_ErrorLog);
                uploaded = false;
            }
            catch (System.Exception ex)
            {
                openSpace.Close();
                uploadProgress.Dispose();
                Log.CreateLogEntry(ex, m_ErrorLog);
                uploaded = false;
                uploadErrorReason = ex.ToString();
            }
            return uploaded;
        }

        /// <summary>
        /// Uploads the file request.
        /// </summary>
        /// <param name="uploadRequest3">The upload request.</param>
        /// <param name="openSpace">The open space.</param>
        /// <returns></returns>
        private bool UploadFileRequest(OpenSpaceService.UploadRequest3 uploadRequest3, OpenSpaceService.DFFileServiceClient openSpace, Client client, Document doc)
        {
            try
            {
                //Prepare for the upload - create a destination for the file
                OpenSpaceService.FileUploadRequestResult fileUploadRequest = openSpace.UploadFileRequest(uploadRequest3);
                //Get the clientInternalID in case it was DIFFERENT to what we already had!
                //It might have been if the client was missing in OpenSpace
                client.ClientCompanyIdentifier = fileUploadRequest.ClientCompanyIdentifier;

                System.Uri fileUri = new Uri(fileUploadRequest.UploadToken);
                System.Net.WebClient uploadClient = new System.Net.WebClient();

                //Upload the file, this WILL throw an exception if it failes, but we trap that in UploadFile which retries the entire process
                //if this fails.  But there should be no need for OS to check the file integrity since this is done automatically.
                //No need for md5 or sha-1 hashes where a stream of data is uploaded correctly by http
                uploadClient.UploadFile(fileUri, "PUT", doc.FilePath);

                //Notify OS that we are done
                //The file uploaded is returned after the upload is complete - which we don't really need since this isn't async - but we don't have to be de-reffed to get this
                uploadRequest3.UploadedFileId = fileUploadRequest.FileIdentifier;
                OpenSpaceService.FileUploadResult fileUploadResult = new OpenSpaceService.FileUploadResult();
                openSpace.UploadFileComplete(uploadRequest3);

                return true;
            }
            catch (Exception ex)
            {
                uploadErrorReason = "Unable to upload the document at this time. Please check your network connection and try the submission again";
                Log.CreateLogEntry(uploadErrorReason, m_ErrorLog);
                return false;
            }
        }

        private OpenSpaceService.ClientUserData[] getEApprovalUsers(System.Collections.ArrayList approvalUsers)
        {
            OpenSpaceService.ClientUserData eApprovalUser;

            OpenSpaceService.ClientUserData[] eApprovalUsers = new OpenSpaceService.ClientUserData[approvalUsers.Count];
            int i=0;

            foreach (OpenSpaceService.UserInfo user in approvalUsers)
            {
                eApprovalUser = new OpenSpaceService.ClientUserData();
                eApprovalUser.PersonId = user.Id;
                eApprovalUser.ReceiveNotifications = user.ReceiveNotifications;
                eApprovalUser.RequestEApproval = user.CanApprove;

                eApprovalUsers[i] = eApprovalUser;
                i++;
            }

            return eApprovalUsers;
        }
        /// <summary>
        /// Handles the CancelUpload event of the uploadProgress control.
        /// </summary>
        private void uploadProgress_CancelUpload()
        {
            m_CancelUpload = true;
        }

        /// <summary>
        /// Gets the metadata used in the upload.
        /// </summary>
        /// <param name="DocumentName">Name of the document.</param>
        /// <param name="DocumentDescription">The document description.</param>
        /// <param name="ClientVisibleId">The client visible id.</param>
        /// <param name="ClientInternalId">The client internal id.</param>
        /// <param name="ClientName">Name of the client.</param>
        /// <returns></returns>
        public OpenSpaceService.DFMetadata[] GetMetadata2(string DocumentName, string DocumentDescription, string ClientVisibleId, string ClientInternalId, string ClientName)
        {
            Dictionary<string, string> metadata = new Dictionary<string, string>();
            metadata.Add("name", DocumentName);
            metadata.Add("description", DocumentDescription);
            metadata.Add("client-visible-id", ClientVisibleId);
            metadata.Add("client-internal-id", ClientInternalId.ToString());
            metadata.Add("client-name", ClientName);

            OpenSpaceService.DFMetadata[] metadataArray = new OpenSpaceService.DFMetadata[metadata.Count];
            int i = 0;
            foreach (KeyValuePair<string, string> data in metadata)
            {
                OpenSpaceService.DFMetadata metadataInfo = new OpenSpaceService.DFMetadata();
                metadataInfo.key = data.Key;
                metadataInfo.value = data.Value;
                metadataArray[i] = metadataInfo;
                i++;
            }


            return metadataArray;
        }

        /// <summary>
        /// Checks the site status.
        /// </summary>
        /// <returns></returns>
        public Site CheckSiteStatus()
        {
            Site siteStatus = null;
            OpenSpaceService.DFFileServiceClient openSpace = new OpenSpaceService.DFFileServiceClient(EndPointBinding.GetBinding(), EndPointBinding.EndPoint);

            try
            {
                siteStatus = new Site();

                //Open our connection and check
                openSpace.Open();
                if (openSpace.State == System.ServiceModel.CommunicationState.Opened)
                {
                    //In theory we would want to get the ClientId here - but we don't as we might
                    //not even have an id!
                    OpenSpaceService.GetSiteStatusRequest getSiteStatusRequest = new OpenSpaceService.GetSiteStatusRequest();
                    OpenSpaceService.GetSiteStatusResponse getSiteStatusResult = openSpace.GetSiteStatus(getSiteStatusRequest);
                    siteStatus.StatusDescription = getSiteStatusResult.GetSiteStatusResult;
                }
                else
                {
                    //Something is not right here
                    siteStatus.StatusDescription = "Service not open";
                    siteStatus.Status = Enums.SiteStatus.Open;
                }
            }
            catch (System.ServiceModel.FaultException<OpenSpaceService.ServiceDownFault>)
            {
                //This is the site status checker
                siteStatus.StatusDescription = "Service down exception";
                siteStatus.Status = Enums.SiteStatus.Down;
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                siteStatus.StatusDescription = "SOAP exception";
                siteStatus.Status = Enums.SiteStatus.SOAPException;
            }
            catch (System.Exception )
            {
                siteStatus.StatusDescription ="Exception";
                siteStatus.Status = Enums.SiteStatus.Unknown;
            }
            finally
            {
                openSpace.Close();
            }
            return siteStatus;
        }

        /// <summary>
        /// Try and determin if the site is connect.  We presume this is already done but
        /// this is a "just in case" as it is not recommended to call check site status
        /// unless you are actually waiting for a result from the server on another thread
        /// </summary>
        public bool OpenSpaceSiteReachable(int waitSeconds = 5)
        {
            bool result = false;
            System.ServiceModel.Channels.Binding binding = EndPointBinding.GetBinding();
            try
            {
                binding.CloseTimeout = TimeSpan.FromSeconds(waitSeconds);
                binding.OpenTimeout = TimeSpan.FromSeconds(waitSeconds);
                binding.SendTimeout = TimeSpan.FromSeconds(waitSeconds);
                OpenSpaceService.DFFileServiceClient dfFileService = new OpenSpaceService.DFFileServiceClient(binding, EndPointBinding.EndPoint);
                OpenSpaceService.TestRequest request = new OpenSpaceService.TestRequest();
                OpenSpaceService.TestResponse response = dfFileService.Test(request);
                result = response.TestResult != "";
            }
            catch
            {
                //excptions are false
            }
            return result;
        }
        /// <summary>
        /// Creates a client.  Typically called when we have none.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <returns>Client company identifier</returns>
        public string CreateClient(string clientId)
        {
            try
            {
                Client client = OpenSpaceAccount.GetClient(clientId);
                OpenSpaceService.DFFileServiceClient openSpace = new OpenSpaceService.DFFileServiceClient();
                OpenSpaceService.CreateClientRequest createClientRequest = new OpenSpaceService.CreateClientRequest();
                createClientRequest.Username = OpenSpaceAccount.OpenSpaceUserName;
                createClientRequest.Password = OpenSpaceAccount.OpenSpacePassword;
                createClientRequest.ClientName = client.ClientName;
                createClientRequest.ClientReference = client.ClientVisibleID;
                createClientRequest.EmailNotificationsOn = client.NotificationsOn;
                OpenSpaceService.CreateClientResult result = openSpace.CreateClient(createClientRequest);
                openSpace.Close();
                return result.ClientCompanyIdentifier;
            }
            catch (System.Exception)
            {
                return string.Empty;
            }
        }



        #region THESE MUST BE DONE IN CODE ANOTHER WAY TO AVOID RAM PROBLEMS AND CAPACITY LIMITS!!!
        /// <summary>
        /// Gets the client GUID.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <returns></returns>
        public System.Collections.ArrayList GetClientGUID(string clientId)
        {
            System.Collections.ArrayList clientList = new System.Collections.ArrayList();

            try
            {
                OpenSpaceService.DFFileServiceClient openSpace = new OpenSpaceService.DFFileServiceClient(EndPointBinding.GetBinding(), EndPointBinding.EndPoint);
                OpenSpaceService.ClientSearchRequest request = new OpenSpaceService.ClientSearchRequest();

                request.Username = OpenSpaceAccount.OpenSpaceUserName;
                request.Password = OpenSpaceAccount.OpenSpacePassword;

                OpenSpaceService.SearchCriteria clientReferenceSearch = new OpenSpaceService.SearchCriteria();
                clientReferenceSearch.SearchKey = OpenSpaceService.ClientSearchCriteria.VisibleId;
                clientReferenceSearch.SearchValue = clientId;

                OpenSpaceService.SearchCriteria clientNameSearch = new OpenSpaceService.SearchCriteria();
                clientNameSearch.SearchKey = OpenSpaceService.ClientSearchCriteria.Name;
                clientNameSearch.SearchValue = "";

                OpenSpaceService.SearchCriteria clientCompanyIdSearch = new OpenSpaceService.SearchCriteria();
                clientCompanyIdSearch.SearchKey = OpenSpaceService.ClientSearchCriteria.ClientCompanyGuid;
                clientCompanyIdSearch.SearchValue = "";

                List<OpenSpaceService.SearchCriteria> searchCriteriaList = new List<OpenSpaceService.SearchCriteria>();
                searchCriteriaList.Add(clientReferenceSearch);
                searchCriteriaList.Add(clientNameSearch);
                searchCriteriaList.Add(clientCompanyIdSearch);

                request.SearchCriteriaList = searchCriteriaList.ToArray();
                OpenSpaceService.ClientSearchResult clientSearchResult = openSpace.SearchClients(request);

                List<OpenSpaceService.ClientInfo> list = clientSearchResult.SearchResultList.Select(a => new OpenSpaceService.ClientInfo()
                {
                    BrarozoVisibleId = a.BrarozoVisibleId,
                    ClientName = a.ClientName,
                    BrarozoInternalId = a.BrarozoInternalId,
                    BrarozoClientType = a.BrarozoClientType,
                    ClientStatus = a.ClientStatus,
                    eApprovalClientConsentGiven = a.eApprovalClientConsentGiven,
                    ClientCompanyIdentifier = a.ClientCompanyIdentifier
                }).ToList();


                openSpace.Close();

                foreach (var uInfo in list)
                {
                    Client client = new Client();
                    client.ClientVisibleID = uInfo.BrarozoVisibleId;
                    client.ClientName = uInfo.ClientName;
                    client.ClientInternalID = uInfo.BrarozoInternalId;
                    client.ClientType = Convert.ToInt32(uInfo.BrarozoClientType);
                    client.ClientConsentGiven = uInfo.eApprovalClientConsentGiven;
                    client.ClientStatus = uInfo.ClientStatus;
                    client.ClientCompanyIdentifier = uInfo.ClientCompanyIdentifier;

                    clientList.Add(client);
                }

                return System.Collections.ArrayList.ReadOnly(clientList);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Gets the client info.
        /// EXTREMELY SLOW CALL - DON'T USE THIS!
        /// </summary>
        /// <returns></returns>
        public System.Collections.ArrayList GetClientInfo()
        {

            System.Collections.ArrayList clientList = new System.Collections.ArrayList();

            try
            {
                //Test our connection
                Site site = this.CheckSiteStatus();
                if (site.Status != Enums.SiteStatus.Open)
                {
                    return null;
                }

                OpenSpaceService.DFFileServiceClient openSpace = new OpenSpaceService.DFFileServiceClient(EndPointBinding.GetBinding(), EndPointBinding.EndPoint);
                OpenSpaceService.ClientInformationRequest clientInfoRequest = new OpenSpaceService.ClientInformationRequest();
                clientInfoRequest.AllClientsForAccount = true;
                clientInfoRequest.BrarozoClientType = "";
                clientInfoRequest.BrarozoInternalId = "";
                clientInfoRequest.BrarozoVisibleId = "";
                clientInfoRequest.Username = OpenSpaceAccount.OpenSpaceUserName;
                clientInfoRequest.Password = OpenSpaceAccount.OpenSpacePassword;

                OpenSpaceService.ClientInformationResult clientInfoResult = openSpace.GetClientInformation(clientInfoRequest);

                List<OpenSpaceService.ClientInfo> list = clientInfoResult.clientInformationList.Select(a => new OpenSpaceService.ClientInfo()
                {
                    BrarozoVisibleId = a.BrarozoVisibleId,
                    ClientName = a.ClientName,
                    BrarozoInternalId = a.BrarozoInternalId,
                    BrarozoClientType = a.BrarozoClientType,
                    ClientStatus = a.ClientStatus,
                    eApprovalClientConsentGiven = a.eApprovalClientConsentGiven,
                    ClientCompanyIdentifier = a.ClientCompanyIdentifier
                }).ToList();

                IOrderedEnumerable<OpenSpaceService.ClientInfo> info = list.OrderBy(x => x.ClientName);

                openSpace.Close();
                foreach (var uInfo in info)
                {
                    Client client = new Client();
                    client.ClientVisibleID = uInfo.BrarozoVisibleId;
                    client.ClientName = uInfo.ClientName;
                    client.ClientInternalID = uInfo.BrarozoInternalId;
                    client.ClientType = 0;
                    int clientType = 0;
                    if (int.TryParse(uInfo.BrarozoClientType, out clientType))
                    {
                        client.ClientType = clientType;
                    }
                    client.ClientConsentGiven = uInfo.eApprovalClientConsentGiven;
                    client.ClientStatus = uInfo.ClientStatus;
                    client.ClientCompanyIdentifier = uInfo.ClientCompanyIdentifier;

                    clientList.Add(client);
                }
            }
            catch (Exception ex)
            {
                Log.CreateLogEntry(ex, m_ErrorLog);
            }
            return System.Collections.ArrayList.ReadOnly(clientList);
        }

        /// <summary>
        /// Gets the client user info.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <returns></returns>
        public System.Collections.ArrayList GetClientUserInfo(string clientId)
        {
            System.Collections.ArrayList userList = new System.Collections.ArrayList();
            try
            {
                //Test our connection
                Site site = this.CheckSiteStatus();
                if (site.Status != Enums.SiteStatus.Open)
                {
                    return null;
                }

                OpenSpaceService.DFFileServiceClient openSpace = new OpenSpaceService.DFFileServiceClient(EndPointBinding.GetBinding(), EndPointBinding.EndPoint);

                OpenSpaceService.ClientInformationRequest userInfoRequest = new OpenSpaceService.ClientInformationRequest();
                userInfoRequest.AllClientsForAccount = false;
                userInfoRequest.BrarozoClientType = "304";
                userInfoRequest.ClientCompanyId = NewGetClientID(clientId);
                userInfoRequest.BrarozoVisibleId = clientId;
                userInfoRequest.Username = OpenSpaceAccount.OpenSpaceUserName;
                userInfoRequest.Password = OpenSpaceAccount.OpenSpacePassword;


                OpenSpaceService.UserInformationResult userInfoResult = openSpace.GetClientUserInformation(userInfoRequest);

                List<OpenSpaceService.UserInfo> userNames = userInfoResult.UserInfoList.Select(a => new OpenSpaceService.UserInfo()
                {
                    Id = a.Id,
                    ClientCompanyIdentifier = a.ClientCompanyIdentifier,
                    ClientUserIdentifier = a.ClientUserIdentifier,
                    Email = a.Email,
                    FirstName = a.FirstName,
                    LastName = a.LastName,
                    JobTitle = a.JobTitle,
                    ReceiveNotifications = a.ReceiveNotifications,
                    CanApprove = a.CanApprove,
                }).ToList();

                IOrderedEnumerable<OpenSpaceService.UserInfo> orderedUserNames = userNames.Where(c => c.ClientCompanyIdentifier != null).OrderBy(x => x.FirstName + " " + x.LastName);

                openSpace.Close();

                foreach (var uInfo in orderedUserNames)
                {
                    OpenSpaceService.UserInfo user = new OpenSpaceService.UserInfo();
                    user.Id = uInfo.Id;
                    user.FirstName = uInfo.FirstName;
                    user.LastName = uInfo.LastName;
                    user.Email = uInfo.Email;
                    user.JobTitle = uInfo.JobTitle;
                    user.ReceiveNotifications = uInfo.ReceiveNotifications;
                    user.CanApprove = uInfo.CanApprove;
                    userList.Add(user);
                }
            }
            catch (Exception ex)
            {
                Log.CreateLogEntry(ex, m_ErrorLog);
            }
            return System.Collections.ArrayList.ReadOnly(userList);
        }

        /// <summary>
        /// News the get client ID.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <returns></returns>
        private string NewGetClientID(string clientId)
        {
            System.Collections.ArrayList clients = this.GetClientInfo();
            clientId = clientId.Trim();

            IEnumerable<Client> matchingClientsCollection = clients.Cast<Client>().Where(client => client.ClientVisibleID.Trim().Equals(clientId, StringComparison.InvariantCultureIgnoreCase));
            List<Client> matchingClients = matchingClientsCollection.ToList<Client>();

            if (matchingClients != null && matchingClients.Count > 0)
            {
                Client matchingClient = matchingClients.FirstOrDefault();
                return matchingClient.ClientCompanyIdentifier;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the file list info.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <returns></returns>
        public System.Collections.ArrayList GetFileListInfo(string clientId)
        {
            System.Collections.ArrayList fileList = new System.Collections.ArrayList();

            if (!string.IsNullOrEmpty(clientId))
            {
                Client client = OpenSpaceAccount.GetClient(clientId);
                if (client != null)
                {
                    OpenSpaceService.DFFileServiceClient openSpace = new OpenSpaceService.DFFileServiceClient();
                    string username = OpenSpaceAccount.OpenSpaceUserName;
                    string password = OpenSpaceAccount.OpenSpacePassword;
                    string clientReference = client.ClientVisibleID;
                    string clientInternalID = client.ClientInternalID;
                    int clientType = client.ClientType;
                    string clientVisibleId = client.ClientVisibleID;
                    string clientName = client.ClientName;
                    string clientCompanyId = client.ClientCompanyIdentifier.ToString();
                    int accountFileCount = 100;
                    int companyFileCount = 1;

                    OpenSpaceService.FileInformationRequest info = new OpenSpaceService.FileInformationRequest();
                    info.FileCount_Account = accountFileCount;
                    info.FileCount_Company = companyFileCount;
                    info.Username = username;
                    info.Password = password;
                    info.BrarozoInternalId = clientInternalID.ToString();
                    info.BrarozoClientType = clientType.ToString();
                    info.BrarozoVisibleId = clientVisibleId;
                    info.ClientCompanyId = clientCompanyId;

                    OpenSpaceService.FileInformationResult result = openSpace.GetFilesInformationNoLimited(info);

                    List<OpenSpaceService.FileInformation2> list = result.fileUploadList.Select(a => new OpenSpaceService.FileInformation2()
                    {
                        FileName = a.FileName,
                        FileIdentifier = a.FileIdentifier,
                        uploadDateTime = a.uploadDateTime,
                        eApprovalDocument = a.eApprovalDocument,
                        eApprovalStatus = a.eApprovalStatus,
                        eApprovalClientConsentGiven = a.eApprovalClientConsentGiven,
                        eApprovalLastActivity = a.eApprovalLastActivity,
                        eApprovalCustomSigningStatment = a.eApprovalCustomSigningStatment,
                        eApprovalRejectionReason = a.eApprovalRejectionReason,
                        FileDescription = a.FileDescription,
                        PartnerReference = a.PartnerReference,
                        eApprovalLastActivityUser = a.eApprovalLastActivityUser,
                        eApprovalType = a.eApprovalType,
                        UploadedBy = a.UploadedBy,
                        UploadedByAccount = a.UploadedByAccount,
                        AccountUploadedFile = a.AccountUploadedFile,
                        BrarozoInternalId = a.BrarozoInternalId
                    }).ToList();


                    foreach (var file in list)
                    {
                        Document doc = new Document();
                        doc.Guid = System.Guid.Parse(file.FileIdentifier);
                        doc.DocumentName = file.FileName;
                        doc.DocumentID = file.FileIdentifier;
                        doc.Description = file.FileDescription;
                        doc.BrarozoInternalId = file.BrarozoInternalId;
                        doc.UploadedBy = file.UploadedBy;
                        doc.UploadedByAccount = file.UploadedByAccount;
                        doc.UploadDate = (DateTime)file.uploadDateTime; ;
                        doc.PartnerReference = file.PartnerReference;
                        doc.IsEApproval = file.eApprovalDocument;
                        fileList.Add(doc);
                    }

                    openSpace.Close();
                }
            }

            return fileList;
        }

        #endregion THESE MUST BE DONE IN CODE ANOTHER WAY TO AVOID RAM PROBLEMS AND CAPACITY LIMITS!!!

        /// <summary>
        /// Deletes the specified file from OpenSpace.
        /// </summary>
        /// <param name="accountID">The account id.</param>
        /// <param name="guid">The file identifier.</param>
        /// <returns>True if deleted</returns>
        public bool Delete(int accountID, Guid guid)
        {
            try
            {
                bool result = false;
                Guid fileID = guid;
                OpenSpaceService.DFFileServiceClient openSpace = new OpenSpaceService.DFFileServiceClient();
                OpenSpaceService.DeleteRequest deleteRequest = new OpenSpaceService.DeleteRequest();
                deleteRequest.FileIdentifier = fileID.ToString();

                //Set to open - close the account uploaded file.
                deleteRequest.BrarozoAccountIdentifier = null;
                deleteRequest.MoveToTrash = false;
                deleteRequest.PartnerIdentifier = "";
                deleteRequest.Password = OpenSpaceAccount.OpenSpacePassword;
                deleteRequest.Username = OpenSpaceAccount.OpenSpaceUserName;
                OpenSpaceService.DeleteRequestResult deleteResult = openSpace.DeleteFile(deleteRequest);

                if (deleteResult.DeletionSuccessful == true)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }

                openSpace.Close();
                return result;
            }
            catch (Exception ex)
            {
                Log.CreateLogEntry(ex, m_ErrorLog);
                return false;
            }
        }

        /// <summary>
        /// Downloads the file.
        /// </summary>
        /// <param name="clientID">The client ID.</param>
        /// <param name="start">The start date.</param>
        /// <param name="end">The end date.</param>
        /// <param name="downloadLocation">The download location.</param>
        public void DownloadFile(string clientID, DateTime start, DateTime end, string downloadLocation)
        {
            try
            {
                Client client = OpenSpaceAccount.GetClient(clientID);
                OpenSpaceService.DFFileServiceClient openSpace = new OpenSpaceService.DFFileServiceClient();
                int downloadSuccessCount = 0;
                OpenSpaceService.FileInformationResult2 fileInfoResult2 = new OpenSpaceService.FileInformationResult2();

                OpenSpaceService.FileInformationRequest2 fileInfoRequest2 = new OpenSpaceService.FileInformationRequest2();
                fileInfoRequest2.ClientReference = client.ClientReference;
                fileInfoRequest2.StartDateTime = start;
                fileInfoRequest2.EndDateTime = end;
                fileInfoRequest2.PartnerIdentifier = "Partner Name";
                fileInfoRequest2.Username = OpenSpaceAccount.OpenSpaceUserName;
                fileInfoRequest2.Password = OpenSpaceAccount.OpenSpacePassword;
                fileInfoRequest2.BrarozoInternalId = client.ClientInternalID.ToString();
                fileInfoRequest2.BrarozoClientType = client.ClientType.ToString();

                fileInfoResult2 = openSpace.GetFilesInformation(fileInfoRequest2);

                List<OpenSpaceService.FileInformation2> fileList = fileInfoResult2.fileUploadList2.Select(a => new OpenSpaceService.FileInformation2()
                {
                    FileName = a.FileName,
                    FileIdentifier = a.FileIdentifier,
                    uploadDateTime = a.uploadDateTime,
                    eApprovalDocument = a.eApprovalDocument,
                    eApprovalStatus = a.eApprovalStatus,
                }).ToList();

                foreach (var file in fileInfoResult2.fileUploadList2)
                {
                    OpenSpaceService.DownloadRequestResult downloadResult = new OpenSpaceService.DownloadRequestResult();
                    OpenSpaceService.DownloadRequest2 downloadRequest = new OpenSpaceService.DownloadRequest2();
                    downloadRequest.ClientReference = client.ClientReference;
                    downloadRequest.Description = file.FileDescription;
                    downloadRequest.FileIdentifier = file.FileIdentifier;
                    downloadRequest.Name = file.FileName;
                    downloadRequest.PartnerIdentifier = "Partner Name";
                    downloadRequest.Password = OpenSpaceAccount.OpenSpacePassword;
                    downloadRequest.Username = OpenSpaceAccount.OpenSpaceUserName;
                    downloadResult = openSpace.DownloadFileRequest(downloadRequest);

                    //If we get back a valid download token then the file has been downloaded
                    if (downloadResult.DownloadToken != null)
                    {
                        downloadSuccessCount = downloadSuccessCount + 1;
                    }
                    System.Net.WebClient downloadClient = new System.Net.WebClient();
                    if (!System.IO.Directory.Exists(downloadLocation))
                    {
                        System.IO.Directory.CreateDirectory(downloadLocation);
                    }
                    downloadClient.DownloadFile(downloadResult.DownloadToken, System.IO.Path.Combine(downloadLocation, downloadResult.FileName));
                }

                openSpace.Close();
            }
            catch (System.Exception ex)
            {
                Log.CreateLogEntry(ex, m_ErrorLog);
            }
        }

        /// <summary>
        /// Adds the client user.
        /// </summary>
        /// <param name="clientUsers">The client users.</param>
        /// <param name="clientId">The client id.</param>
        public void AddClientUser(System.Collections.ArrayList clientUsers, string clientId)
        {
            try
            {
                Account acc = this.OpenSpaceAccount;
                Client client = OpenSpaceAccount.GetClient(clientId);
                OpenSpaceService.DFFileServiceClient openSpace = new OpenSpaceService.DFFileServiceClient();
                string clientReference = client.ClientReference;
                string username = acc.OpenSpaceUserName;
                string password = acc.OpenSpacePassword;
                string clientInternalID = client.ClientInternalID;
                int clientType = client.ClientType;
                string clientVisibleId = client.ClientVisibleID;
                string clientName = client.ClientName;

                OpenSpaceService.ClientUserAddRequest request = new OpenSpaceService.ClientUserAddRequest();
                request.Username = username;
                request.Password = password;
                request.BrarozoInternalId = clientInternalID.ToString();
                request.BrarozoClientType = clientType.ToString();
                request.BrarozoVisibleId = clientVisibleId;

                List<OpenSpaceService.ClientUserAdditionItem> list = new List<OpenSpaceService.ClientUserAdditionItem>();
                foreach (ClientUser user in clientUsers)
                {
                    OpenSpaceService.ClientUserAdditionItem userInfo = new OpenSpaceService.ClientUserAdditionItem();
                    userInfo.ClientCompanyIdentifier = client.ClientInternalID; //this is the clientCompanyId of the actual client record not the userrecord
                    userInfo.FirstName = user.Forename;
                    userInfo.LastName = user.Surname;
                    userInfo.Email = user.Email;
                    userInfo.ReceiveNotifications = user.ReceiveNotifications;

                    if ((userInfo.ClientCompanyIdentifier != null) && (userInfo.FirstName != null) && (userInfo.LastName != null) && (userInfo.Email != null))
                    {
                        list.Add(userInfo);
                    }
                }

                request.ClientDetailsList = list.ToArray();

                openSpace.AddClientUsers(request);
                openSpace.Close();
            }
            catch (Exception ex)
            {
                Log.CreateLogEntry(ex, m_ErrorLog);
            }
        }

        /// <summary>
        /// Deletes the client user.
        /// </summary>
        /// <param name="clientUsers">The client users.</param>
        /// <param name="clientId">The client id.</param>
        public void DeleteClientUser(System.Collections.ArrayList clientUsers, string clientId)
        {
            try
            {
                Account acc = this.OpenSpaceAccount;
                Client client = OpenSpaceAccount.GetClient(clientId);

                OpenSpaceService.DFFileServiceClient openSpace = new OpenSpaceService.DFFileServiceClient();
                string clientReference = client.ClientReference;
                string username = acc.OpenSpaceUserName;
                string password = acc.OpenSpacePassword;
                string clientInternalID = client.ClientInternalID;
                int clientType = client.ClientType;
                string clientVisibleId = client.ClientVisibleID;
                string clientName = client.ClientName;

                OpenSpaceService.ClientUserDeletionRequest request = new OpenSpaceService.ClientUserDeletionRequest();
                request.Username = username;
                request.Password = password;
                request.BrarozoInternalId = clientInternalID.ToString();
                request.BrarozoClientType = clientType.ToString();
                request.BrarozoVisibleId = clientVisibleId;

                List<OpenSpaceService.ClientUserDeletionItem> list = new List<OpenSpaceService.ClientUserDeletionItem>();
                foreach (ClientUser user in clientUsers)
                {
                    OpenSpaceService.ClientUserDeletionItem userInfo = new OpenSpaceService.ClientUserDeletionItem();
                    userInfo.ClientUserIdentifier = user.ID;
                    userInfo.ClientCompanyIdentifier = client.ClientInternalID.ToString();
                    list.Add(userInfo);
                }

                request.ClientIdentifierList = list.ToArray();
                openSpace.DeleteClientUsers(request);
                openSpace.Close();
            }
            catch (Exception ex)
            {
                Log.CreateLogEntry(ex, m_ErrorLog);
            }
        }

        /// <summary>
        /// Logins the test.
        /// </summary>
        /// <returns></returns>
        public bool LoginTest()
        {
            try
            {
                OpenSpaceService.DFFileServiceClient openSpace = new OpenSpaceService.DFFileServiceClient(EndPointBinding.GetBinding(), EndPointBinding.EndPoint);
                OpenSpaceService.GenerateLoginTokenRequest loginTokenRequest = new OpenSpaceService.GenerateLoginTokenRequest();
                loginTokenRequest.Username = OpenSpaceAccount.OpenSpaceUserName;
                loginTokenRequest.Password = OpenSpaceAccount.OpenSpacePassword;

                openSpace.GenerateLoginToken(loginTokenRequest);

                openSpace.Close();
                return true;
            }
            catch (System.Exception )
            {
                return false;
            }
        }

        /// <summary>
        /// Adds the open space account.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <returns></returns>
        public bool AddOpenSpaceAccount(Account account)
        {


            if (!Validate(account))
            {
                return false;
            }

            m_Account.OpenSpacePassword = account.OpenSpacePassword;
            m_Account.OpenSpaceUserName = account.OpenSpaceUserName;

            foreach (Client client in account.Clients)
            {
                m_Account.AddClient(client);
            }

            return true;
        }

        /// <summary>
        /// Validates the specified account.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <returns></returns>
        private bool Validate(Account account)
        {
            bool isValid = true;
            //Testing depth
            m_ValidationErrors.Clear();
            if (string.IsNullOrWhiteSpace(account.OpenSpacePassword))
            {
                Validation.ValidationError error = new Validation.ValidationError(Enums.ValidationLevel.Account, "Account password is null");
                m_ValidationErrors.Add(error);
                isValid = false;
            }

            if (string.IsNullOrWhiteSpace(account.OpenSpaceUserName))
            {
                Validation.ValidationError error = new Validation.ValidationError(Enums.ValidationLevel.Account, "Account user name is null");
                m_ValidationErrors.Add(error);
                isValid = false;
            }

          return isValid;
        }

        /// <summary>
        /// Returns True if we have a either clients or documents to transfer
        /// and the site is online.
        /// </summary>
        /// <returns></returns>
        private bool CanTransferData()
        {
            m_ValidationErrors.Clear();
            bool isValid = true;

            if (OpenSpaceAccount.Clients.Count == 0)
            {
                Validation.ValidationError error = new Validation.ValidationError(Enums.ValidationLevel.Controller, "No clients created for account ");
                m_ValidationErrors.Add(error);
                isValid = false;
            }
            else
            {
                foreach (Client client in OpenSpaceAccount.Clients)
                {
                    if (client.Documents.Count == 0)
                    {
                        Validation.ValidationError error = new Validation.ValidationError(Enums.ValidationLevel.Controller, "No documents created for client " + client.ClientInternalID);
                        m_ValidationErrors.Add(error);
                        isValid = false;
                        break;
                    }
                }
            }
            Site site = this.CheckSiteStatus();
            if (site.Status != Enums.SiteStatus.Open)
            {
                Validation.ValidationError error = new Validation.ValidationError(Enums.ValidationLevel.Controller, "Site is not open");
                m_ValidationErrors.Add(error);
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Gets the Connection status.
        /// </summary>
        /// <returns></returns>
        public bool Connected()
        {
            bool connected = false;
            try
            {
                int description = 0;
                connected = InternetGetConnectedState(out description, 0);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return connected;
        }

        /// <summary>
        /// Gets the upload error reason.
        /// </summary>
        /// <returns></returns>
        public string uploadErrorReason { get; set; }

        public string UploadErrorReason()
        {
           return uploadErrorReason;
        }
    }
}
