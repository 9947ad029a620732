// Part of the OpenSpace file service stand-in (see FileService.cs): the contract's members the
// controller never calls, and the asynchronous pairs (the service answers synchronously).
using System;
using MELRIRIA.OpenSpaceService;

namespace OpenSpaceServer
{
    public partial class FileService
    {
        /// <summary>
        /// Every member in this part throws NotSupportedException instead of carrying out its
        /// operation, so a caller that reaches any of them gets an error, never a response object.
        /// </summary>
        public IAsyncResult BeginTest(TestRequest request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public TestResponse EndTest(IAsyncResult result) { throw new NotSupportedException(); }
        public UploadFile2Response UploadFile2(RemoteFileInfo2 request) { throw new NotSupportedException(); }
        public IAsyncResult BeginUploadFile2(RemoteFileInfo2 request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public UploadFile2Response EndUploadFile2(IAsyncResult result) { throw new NotSupportedException(); }
        public FileUploadResult UploadFile3(RemoteFileInfo2 request) { throw new NotSupportedException(); }
        public IAsyncResult BeginUploadFile3(RemoteFileInfo2 request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public FileUploadResult EndUploadFile3(IAsyncResult result) { throw new NotSupportedException(); }
        public SpecificFileInformationResult GetSpecificFileInformation(SpecificFileInformationRequest request) { throw new NotSupportedException(); }
        public IAsyncResult BeginGetSpecificFileInformation(SpecificFileInformationRequest request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public SpecificFileInformationResult EndGetSpecificFileInformation(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginGetFilesInformationNoLimited(FileInformationRequest request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public FileInformationResult EndGetFilesInformationNoLimited(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginUploadFileRequest(UploadRequest3 request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public FileUploadRequestResult EndUploadFileRequest(IAsyncResult result) { throw new NotSupportedException(); }
        public FileUploadRequestResult UploadFileRequest2(UploadRequest3 request) { throw new NotSupportedException(); }
        public IAsyncResult BeginUploadFileRequest2(UploadRequest3 request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public FileUploadRequestResult EndUploadFileRequest2(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginUploadFileComplete(UploadRequest3 request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public FileUploadResult EndUploadFileComplete(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginGenerateLoginToken(GenerateLoginTokenRequest request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public GenerateLoginTokenResponse EndGenerateLoginToken(IAsyncResult result) { throw new NotSupportedException(); }
        public ValidateLoginCredentialsResponse ValidateLoginCredentials(ValidateLoginCredentialsRequest request) { throw new NotSupportedException(); }
        public IAsyncResult BeginValidateLoginCredentials(ValidateLoginCredentialsRequest request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public ValidateLoginCredentialsResponse EndValidateLoginCredentials(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginGetFilesInformation(FileInformationRequest2 request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public FileInformationResult2 EndGetFilesInformation(IAsyncResult result) { throw new NotSupportedException(); }
        public FileInformationResult2 GetFilesInformationPageable(FileInformationRequest3 request) { throw new NotSupportedException(); }
        public IAsyncResult BeginGetFilesInformationPageable(FileInformationRequest3 request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public FileInformationResult2 EndGetFilesInformationPageable(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginDownloadFileRequest(DownloadRequest2 request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public DownloadRequestResult EndDownloadFileRequest(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginMultipleFileUploadNotification(MultipleFileUploadNotificationrequest request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public MultipleFileUploadNotificationResponse EndMultipleFileUploadNotification(IAsyncResult result) { throw new NotSupportedException(); }
        public MultipleFileNotificationResponse MultipleFileNotification(MultipleFileNotificationRequest request) { throw new NotSupportedException(); }
        public IAsyncResult BeginMultipleFileNotification(MultipleFileNotificationRequest request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public MultipleFileNotificationResponse EndMultipleFileNotification(IAsyncResult result) { throw new NotSupportedException(); }
        public ReSendClientEmailResult ReSendClientEmail(ReSendClientEmailRequest request) { throw new NotSupportedException(); }
        public IAsyncResult BeginReSendClientEmail(ReSendClientEmailRequest request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public ReSendClientEmailResult EndReSendClientEmail(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginDeleteFile(DeleteRequest request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public DeleteRequestResult EndDeleteFile(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginGetClientInformation(ClientInformationRequest request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public ClientInformationResult EndGetClientInformation(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginSearchClients(ClientSearchRequest request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public ClientSearchResult EndSearchClients(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginCreateClient(CreateClientRequest request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public CreateClientResult EndCreateClient(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginGetSiteStatus(GetSiteStatusRequest request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public GetSiteStatusResponse EndGetSiteStatus(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginGetClientUserInformation(ClientInformationRequest request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public UserInformationResult EndGetClientUserInformation(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginAddClientUsers(ClientUserAddRequest request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public ClientUserAddResult EndAddClientUsers(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginDeleteClientUsers(ClientUserDeletionRequest request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public ClientUserDeletionResult EndDeleteClientUsers(IAsyncResult result) { throw new NotSupportedException(); }
        public SendFileNotificationResponse SendFileNotification(SendFileNotificationRequest request) { throw new NotSupportedException(); }
        public IAsyncResult BeginSendFileNotification(SendFileNotificationRequest request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public SendFileNotificationResponse EndSendFileNotification(IAsyncResult result) { throw new NotSupportedException(); }
        public NotificationResult GetNotifications(NotificationRequest request) { throw new NotSupportedException(); }
        public IAsyncResult BeginGetNotifications(NotificationRequest request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public NotificationResult EndGetNotifications(IAsyncResult result) { throw new NotSupportedException(); }
        public DismissNotificationsResponse DismissNotifications(DismissNotificationRequest request) { throw new NotSupportedException(); }
        public IAsyncResult BeginDismissNotifications(DismissNotificationRequest request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public DismissNotificationsResponse EndDismissNotifications(IAsyncResult result) { throw new NotSupportedException(); }
        public AddFileMetadataResponse AddFileMetadata(AddMetadataRequest request) { throw new NotSupportedException(); }
        public IAsyncResult BeginAddFileMetadata(AddMetadataRequest request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public AddFileMetadataResponse EndAddFileMetadata(IAsyncResult result) { throw new NotSupportedException(); }
    }
}
