namespace MELRIRIA.OpenSpaceService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DFFileServiceClient : System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>, MELRIRIA.OpenSpaceService.IDFFileService {
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginTestDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndTestDelegate;
        
        private System.Threading.SendOrPostCallback onTestCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginUploadFile2Delegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndUploadFile2Delegate;
        
        private System.Threading.SendOrPostCallback onUploadFile2CompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginUploadFile3Delegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndUploadFile3Delegate;
        
        private System.Threading.SendOrPostCallback onUploadFile3CompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginGetSpecificFileInformationDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndGetSpecificFileInformationDelegate;
        
        private System.Threading.SendOrPostCallback onGetSpecificFileInformationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginGetFilesInformationNoLimitedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndGetFilesInformationNoLimitedDelegate;
        
        private System.Threading.SendOrPostCallback onGetFilesInformationNoLimitedCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginUploadFileRequestDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndUploadFileRequestDelegate;
        
        private System.Threading.SendOrPostCallback onUploadFileRequestCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginUploadFileRequest2Delegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndUploadFileRequest2Delegate;
        
        private System.Threading.SendOrPostCallback onUploadFileRequest2CompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginUploadFileCompleteDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndUploadFileCompleteDelegate;
        
        private System.Threading.SendOrPostCallback onUploadFileCompleteCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginGenerateLoginTokenDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndGenerateLoginTokenDelegate;
        
        private System.Threading.SendOrPostCallback onGenerateLoginTokenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginValidateLoginCredentialsDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndValidateLoginCredentialsDelegate;
        
        private System.Threading.SendOrPostCallback onValidateLoginCredentialsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginGetFilesInformationDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndGetFilesInformationDelegate;
        
        private System.Threading.SendOrPostCallback onGetFilesInformationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginGetFilesInformationPageableDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndGetFilesInformationPageableDelegate;
        
        private System.Threading.SendOrPostCallback onGetFilesInformationPageableCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginDownloadFileRequestDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndDownloadFileRequestDelegate;
        
        private System.Threading.SendOrPostCallback onDownloadFileRequestCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginMultipleFileUploadNotificationDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndMultipleFileUploadNotificationDelegate;
        
        private System.Threading.SendOrPostCallback onMultipleFileUploadNotificationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginMultipleFileNotificationDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndMultipleFileNotificationDelegate;
        
        private System.Threading.SendOrPostCallback onMultipleFileNotificationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginReSendClientEmailDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndReSendClientEmailDelegate;
        
        private System.Threading.SendOrPostCallback onReSendClientEmailCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginDeleteFileDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndDeleteFileDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteFileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginGetClientInformationDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndGetClientInformationDelegate;
        
        private System.Threading.SendOrPostCallback onGetClientInformationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginSearchClientsDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndSearchClientsDelegate;
        
        private System.Threading.SendOrPostCallback onSearchClientsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginCreateClientDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndCreateClientDelegate;
        
        private System.Threading.SendOrPostCallback onCreateClientCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginGetSiteStatusDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndGetSiteStatusDelegate;
        
        private System.Threading.SendOrPostCallback onGetSiteStatusCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginGetClientUserInformationDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndGetClientUserInformationDelegate;
        
        private System.Threading.SendOrPostCallback onGetClientUserInformationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginAddClientUsersDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndAddClientUsersDelegate;
        
        private System.Threading.SendOrPostCallback onAddClientUsersCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginDeleteClientUsersDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndDeleteClientUsersDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteClientUsersCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginSendFileNotificationDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndSendFileNotificationDelegate;
        
        private System.Threading.SendOrPostCallback onSendFileNotificationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginGetNotificationsDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndGetNotificationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetNotificationsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginDismissNotificationsDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndDismissNotificationsDelegate;
        
        private System.Threading.SendOrPostCallback onDismissNotificationsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate onBeginAddFileMetadataDelegate;
        
        private System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate onEndAddFileMetadataDelegate;
        
        private System.Threading.SendOrPostCallback onAddFileMetadataCompletedDelegate;
        
        public DFFileServiceClient() {
        }
        
        public DFFileServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DFFileServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DFFileServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DFFileServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<TestCompletedEventArgs> TestCompleted;
        
        public event System.EventHandler<UploadFile2CompletedEventArgs> UploadFile2Completed;
        
        public event System.EventHandler<UploadFile3CompletedEventArgs> UploadFile3Completed;
        
        public event System.EventHandler<GetSpecificFileInformationCompletedEventArgs> GetSpecificFileInformationCompleted;
        
        public event System.EventHandler<GetFilesInformationNoLimitedCompletedEventArgs> GetFilesInformationNoLimitedCompleted;
        
        public event System.EventHandler<UploadFileRequestCompletedEventArgs> UploadFileRequestCompleted;
        
        public event System.EventHandler<UploadFileRequest2CompletedEventArgs> UploadFileRequest2Completed;
        
        public event System.EventHandler<UploadFileCompleteCompletedEventArgs> UploadFileCompleteCompleted;
        
        public event System.EventHandler<GenerateLoginTokenCompletedEventArgs> GenerateLoginTokenCompleted;
        
        public event System.EventHandler<ValidateLoginCredentialsCompletedEventArgs> ValidateLoginCredentialsCompleted;
        
        public event System.EventHandler<GetFilesInformationCompletedEventArgs> GetFilesInformationCompleted;
        
        public event System.EventHandler<GetFilesInformationPageableCompletedEventArgs> GetFilesInformationPageableCompleted;
        
        public event System.EventHandler<DownloadFileRequestCompletedEventArgs> DownloadFileRequestCompleted;
        
        public event System.EventHandler<MultipleFileUploadNotificationCompletedEventArgs> MultipleFileUploadNotificationCompleted;
        
        public event System.EventHandler<MultipleFileNotificationCompletedEventArgs> MultipleFileNotificationCompleted;
        
        public event System.EventHandler<ReSendClientEmailCompletedEventArgs> ReSendClientEmailCompleted;
        
        public event System.EventHandler<DeleteFileCompletedEventArgs> DeleteFileCompleted;
        
        public event System.EventHandler<GetClientInformationCompletedEventArgs> GetClientInformationCompleted;
        
        public event System.EventHandler<SearchClientsCompletedEventArgs> SearchClientsCompleted;
        
        public event System.EventHandler<CreateClientCompletedEventArgs> CreateClientCompleted;
        
        public event System.EventHandler<GetSiteStatusCompletedEventArgs> GetSiteStatusCompleted;
        
        public event System.EventHandler<GetClientUserInformationCompletedEventArgs> GetClientUserInformationCompleted;
        
        public event System.EventHandler<AddClientUsersCompletedEventArgs> AddClientUsersCompleted;
        
        public event System.EventHandler<DeleteClientUsersCompletedEventArgs> DeleteClientUsersCompleted;
        
        public event System.EventHandler<SendFileNotificationCompletedEventArgs> SendFileNotificationCompleted;
        
        public event System.EventHandler<GetNotificationsCompletedEventArgs> GetNotificationsCompleted;
        
        public event System.EventHandler<DismissNotificationsCompletedEventArgs> DismissNotificationsCompleted;
        
        public event System.EventHandler<AddFileMetadataCompletedEventArgs> AddFileMetadataCompleted;
        
        public MELRIRIA.OpenSpaceService.TestResponse Test(MELRIRIA.OpenSpaceService.TestRequest request) {
            return base.Channel.Test(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginTest(MELRIRIA.OpenSpaceService.TestRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginTest(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.TestResponse EndTest(System.IAsyncResult result) {
            return base.Channel.EndTest(result);
        }
        
        private System.IAsyncResult OnBeginTest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.TestRequest request = ((MELRIRIA.OpenSpaceService.TestRequest)(inValues[0]));
            return this.BeginTest(request, callback, asyncState);
        }
        
        private object[] OnEndTest(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.TestResponse retVal = this.EndTest(result);
            return new object[] {
                    retVal};
        }
        
        private void OnTestCompleted(object state) {
            if ((this.TestCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.TestCompleted(this, new TestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void TestAsync(MELRIRIA.OpenSpaceService.TestRequest request) {
            this.TestAsync(request, null);
        }
        
        public void TestAsync(MELRIRIA.OpenSpaceService.TestRequest request, object userState) {
            if ((this.onBeginTestDelegate == null)) {
                this.onBeginTestDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginTest);
            }
            if ((this.onEndTestDelegate == null)) {
                this.onEndTestDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndTest);
            }
            if ((this.onTestCompletedDelegate == null)) {
                this.onTestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnTestCompleted);
            }
            base.InvokeAsync(this.onBeginTestDelegate, new object[] {
                        request}, this.onEndTestDelegate, this.onTestCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.UploadFile2Response UploadFile2(MELRIRIA.OpenSpaceService.RemoteFileInfo2 request) {
            return base.Channel.UploadFile2(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUploadFile2(MELRIRIA.OpenSpaceService.RemoteFileInfo2 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUploadFile2(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.UploadFile2Response EndUploadFile2(System.IAsyncResult result) {
            return base.Channel.EndUploadFile2(result);
        }
        
        private System.IAsyncResult OnBeginUploadFile2(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.RemoteFileInfo2 request = ((MELRIRIA.OpenSpaceService.RemoteFileInfo2)(inValues[0]));
            return this.BeginUploadFile2(request, callback, asyncState);
        }
        
        private object[] OnEndUploadFile2(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.UploadFile2Response retVal = this.EndUploadFile2(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUploadFile2Completed(object state) {
            if ((this.UploadFile2Completed != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.UploadFile2Completed(this, new UploadFile2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UploadFile2Async(MELRIRIA.OpenSpaceService.RemoteFileInfo2 request) {
            this.UploadFile2Async(request, null);
        }
        
        public void UploadFile2Async(MELRIRIA.OpenSpaceService.RemoteFileInfo2 request, object userState) {
            if ((this.onBeginUploadFile2Delegate == null)) {
                this.onBeginUploadFile2Delegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginUploadFile2);
            }
            if ((this.onEndUploadFile2Delegate == null)) {
                this.onEndUploadFile2Delegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndUploadFile2);
            }
            if ((this.onUploadFile2CompletedDelegate == null)) {
                this.onUploadFile2CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUploadFile2Completed);
            }
            base.InvokeAsync(this.onBeginUploadFile2Delegate, new object[] {
                        request}, this.onEndUploadFile2Delegate, this.onUploadFile2CompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.FileUploadResult UploadFile3(MELRIRIA.OpenSpaceService.RemoteFileInfo2 request) {
            return base.Channel.UploadFile3(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUploadFile3(MELRIRIA.OpenSpaceService.RemoteFileInfo2 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUploadFile3(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.FileUploadResult EndUploadFile3(System.IAsyncResult result) {
            return base.Channel.EndUploadFile3(result);
        }
        
        private System.IAsyncResult OnBeginUploadFile3(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.RemoteFileInfo2 request = ((MELRIRIA.OpenSpaceService.RemoteFileInfo2)(inValues[0]));
            return this.BeginUploadFile3(request, callback, asyncState);
        }
        
        private object[] OnEndUploadFile3(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.FileUploadResult retVal = this.EndUploadFile3(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUploadFile3Completed(object state) {
            if ((this.UploadFile3Completed != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.UploadFile3Completed(this, new UploadFile3CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UploadFile3Async(MELRIRIA.OpenSpaceService.RemoteFileInfo2 request) {
            this.UploadFile3Async(request, null);
        }
        
        public void UploadFile3Async(MELRIRIA.OpenSpaceService.RemoteFileInfo2 request, object userState) {
            if ((this.onBeginUploadFile3Delegate == null)) {
                this.onBeginUploadFile3Delegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginUploadFile3);
            }
            if ((this.onEndUploadFile3Delegate == null)) {
                this.onEndUploadFile3Delegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndUploadFile3);
            }
            if ((this.onUploadFile3CompletedDelegate == null)) {
                this.onUploadFile3CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUploadFile3Completed);
            }
            base.InvokeAsync(this.onBeginUploadFile3Delegate, new object[] {
                        request}, this.onEndUploadFile3Delegate, this.onUploadFile3CompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.SpecificFileInformationResult GetSpecificFileInformation(MELRIRIA.OpenSpaceService.SpecificFileInformationRequest request) {
            return base.Channel.GetSpecificFileInformation(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSpecificFileInformation(MELRIRIA.OpenSpaceService.SpecificFileInformationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSpecificFileInformation(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.SpecificFileInformationResult EndGetSpecificFileInformation(System.IAsyncResult result) {
            return base.Channel.EndGetSpecificFileInformation(result);
        }
        
        private System.IAsyncResult OnBeginGetSpecificFileInformation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.SpecificFileInformationRequest request = ((MELRIRIA.OpenSpaceService.SpecificFileInformationRequest)(inValues[0]));
            return this.BeginGetSpecificFileInformation(request, callback, asyncState);
        }
        
        private object[] OnEndGetSpecificFileInformation(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.SpecificFileInformationResult retVal = this.EndGetSpecificFileInformation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetSpecificFileInformationCompleted(object state) {
            if ((this.GetSpecificFileInformationCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSpecificFileInformationCompleted(this, new GetSpecificFileInformationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetSpecificFileInformationAsync(MELRIRIA.OpenSpaceService.SpecificFileInformationRequest request) {
            this.GetSpecificFileInformationAsync(request, null);
        }
        
        public void GetSpecificFileInformationAsync(MELRIRIA.OpenSpaceService.SpecificFileInformationRequest request, object userState) {
            if ((this.onBeginGetSpecificFileInformationDelegate == null)) {
                this.onBeginGetSpecificFileInformationDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginGetSpecificFileInformation);
            }
            if ((this.onEndGetSpecificFileInformationDelegate == null)) {
                this.onEndGetSpecificFileInformationDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndGetSpecificFileInformation);
            }
            if ((this.onGetSpecificFileInformationCompletedDelegate == null)) {
                this.onGetSpecificFileInformationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSpecificFileInformationCompleted);
            }
            base.InvokeAsync(this.onBeginGetSpecificFileInformationDelegate, new object[] {
                        request}, this.onEndGetSpecificFileInformationDelegate, this.onGetSpecificFileInformationCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.FileInformationResult GetFilesInformationNoLimited(MELRIRIA.OpenSpaceService.FileInformationRequest request) {
            return base.Channel.GetFilesInformationNoLimited(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFilesInformationNoLimited(MELRIRIA.OpenSpaceService.FileInformationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFilesInformationNoLimited(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.FileInformationResult EndGetFilesInformationNoLimited(System.IAsyncResult result) {
            return base.Channel.EndGetFilesInformationNoLimited(result);
        }
        
        private System.IAsyncResult OnBeginGetFilesInformationNoLimited(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.FileInformationRequest request = ((MELRIRIA.OpenSpaceService.FileInformationRequest)(inValues[0]));
            return this.BeginGetFilesInformationNoLimited(request, callback, asyncState);
        }
        
        private object[] OnEndGetFilesInformationNoLimited(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.FileInformationResult retVal = this.EndGetFilesInformationNoLimited(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetFilesInformationNoLimitedCompleted(object state) {
            if ((this.GetFilesInformationNoLimitedCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFilesInformationNoLimitedCompleted(this, new GetFilesInformationNoLimitedCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFilesInformationNoLimitedAsync(MELRIRIA.OpenSpaceService.FileInformationRequest request) {
            this.GetFilesInformationNoLimitedAsync(request, null);
        }
        
        public void GetFilesInformationNoLimitedAsync(MELRIRIA.OpenSpaceService.FileInformationRequest request, object userState) {
            if ((this.onBeginGetFilesInformationNoLimitedDelegate == null)) {
                this.onBeginGetFilesInformationNoLimitedDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginGetFilesInformationNoLimited);
            }
            if ((this.onEndGetFilesInformationNoLimitedDelegate == null)) {
                this.onEndGetFilesInformationNoLimitedDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndGetFilesInformationNoLimited);
            }
            if ((this.onGetFilesInformationNoLimitedCompletedDelegate == null)) {
                this.onGetFilesInformationNoLimitedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFilesInformationNoLimitedCompleted);
            }
            base.InvokeAsync(this.onBeginGetFilesInformationNoLimitedDelegate, new object[] {
                        request}, this.onEndGetFilesInformationNoLimitedDelegate, this.onGetFilesInformationNoLimitedCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.FileUploadRequestResult UploadFileRequest(MELRIRIA.OpenSpaceService.UploadRequest3 request) {
            return base.Channel.UploadFileRequest(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUploadFileRequest(MELRIRIA.OpenSpaceService.UploadRequest3 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUploadFileRequest(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.FileUploadRequestResult EndUploadFileRequest(System.IAsyncResult result) {
            return base.Channel.EndUploadFileRequest(result);
        }
        
        private System.IAsyncResult OnBeginUploadFileRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.UploadRequest3 request = ((MELRIRIA.OpenSpaceService.UploadRequest3)(inValues[0]));
            return this.BeginUploadFileRequest(request, callback, asyncState);
        }
        
        private object[] OnEndUploadFileRequest(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.FileUploadRequestResult retVal = this.EndUploadFileRequest(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUploadFileRequestCompleted(object state) {
            if ((this.UploadFileRequestCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.UploadFileRequestCompleted(this, new UploadFileRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UploadFileRequestAsync(MELRIRIA.OpenSpaceService.UploadRequest3 request) {
            this.UploadFileRequestAsync(request, null);
        }
        
        public void UploadFileRequestAsync(MELRIRIA.OpenSpaceService.UploadRequest3 request, object userState) {
            if ((this.onBeginUploadFileRequestDelegate == null)) {
                this.onBeginUploadFileRequestDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginUploadFileRequest);
            }
            if ((this.onEndUploadFileRequestDelegate == null)) {
                this.onEndUploadFileRequestDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndUploadFileRequest);
            }
            if ((this.onUploadFileRequestCompletedDelegate == null)) {
                this.onUploadFileRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUploadFileRequestCompleted);
            }
            base.InvokeAsync(this.onBeginUploadFileRequestDelegate, new object[] {
                        request}, this.onEndUploadFileRequestDelegate, this.onUploadFileRequestCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.FileUploadRequestResult UploadFileRequest2(MELRIRIA.OpenSpaceService.UploadRequest3 request) {
            return base.Channel.UploadFileRequest2(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUploadFileRequest2(MELRIRIA.OpenSpaceService.UploadRequest3 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUploadFileRequest2(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.FileUploadRequestResult EndUploadFileRequest2(System.IAsyncResult result) {
            return base.Channel.EndUploadFileRequest2(result);
        }
        
        private System.IAsyncResult OnBeginUploadFileRequest2(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.UploadRequest3 request = ((MELRIRIA.OpenSpaceService.UploadRequest3)(inValues[0]));
            return this.BeginUploadFileRequest2(request, callback, asyncState);
        }
        
        private object[] OnEndUploadFileRequest2(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.FileUploadRequestResult retVal = this.EndUploadFileRequest2(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUploadFileRequest2Completed(object state) {
            if ((this.UploadFileRequest2Completed != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.UploadFileRequest2Completed(this, new UploadFileRequest2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UploadFileRequest2Async(MELRIRIA.OpenSpaceService.UploadRequest3 request) {
            this.UploadFileRequest2Async(request, null);
        }
        
        public void UploadFileRequest2Async(MELRIRIA.OpenSpaceService.UploadRequest3 request, object userState) {
            if ((this.onBeginUploadFileRequest2Delegate == null)) {
                this.onBeginUploadFileRequest2Delegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginUploadFileRequest2);
            }
            if ((this.onEndUploadFileRequest2Delegate == null)) {
                this.onEndUploadFileRequest2Delegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndUploadFileRequest2);
            }
            if ((this.onUploadFileRequest2CompletedDelegate == null)) {
                this.onUploadFileRequest2CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUploadFileRequest2Completed);
            }
            base.InvokeAsync(this.onBeginUploadFileRequest2Delegate, new object[] {
                        request}, this.onEndUploadFileRequest2Delegate, this.onUploadFileRequest2CompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.FileUploadResult UploadFileComplete(MELRIRIA.OpenSpaceService.UploadRequest3 request) {
            return base.Channel.UploadFileComplete(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUploadFileComplete(MELRIRIA.OpenSpaceService.UploadRequest3 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUploadFileComplete(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.FileUploadResult EndUploadFileComplete(System.IAsyncResult result) {
            return base.Channel.EndUploadFileComplete(result);
        }
        
        private System.IAsyncResult OnBeginUploadFileComplete(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.UploadRequest3 request = ((MELRIRIA.OpenSpaceService.UploadRequest3)(inValues[0]));
            return this.BeginUploadFileComplete(request, callback, asyncState);
        }
        
        private object[] OnEndUploadFileComplete(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.FileUploadResult retVal = this.EndUploadFileComplete(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUploadFileCompleteCompleted(object state) {
            if ((this.UploadFileCompleteCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.UploadFileCompleteCompleted(this, new UploadFileCompleteCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UploadFileCompleteAsync(MELRIRIA.OpenSpaceService.UploadRequest3 request) {
            this.UploadFileCompleteAsync(request, null);
        }
        
        public void UploadFileCompleteAsync(MELRIRIA.OpenSpaceService.UploadRequest3 request, object userState) {
            if ((this.onBeginUploadFileCompleteDelegate == null)) {
                this.onBeginUploadFileCompleteDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginUploadFileComplete);
            }
            if ((this.onEndUploadFileCompleteDelegate == null)) {
                this.onEndUploadFileCompleteDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndUploadFileComplete);
            }
            if ((this.onUploadFileCompleteCompletedDelegate == null)) {
                this.onUploadFileCompleteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUploadFileCompleteCompleted);
            }
            base.InvokeAsync(this.onBeginUploadFileCompleteDelegate, new object[] {
                        request}, this.onEndUploadFileCompleteDelegate, this.onUploadFileCompleteCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.GenerateLoginTokenResponse GenerateLoginToken(MELRIRIA.OpenSpaceService.GenerateLoginTokenRequest request) {
            return base.Channel.GenerateLoginToken(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGenerateLoginToken(MELRIRIA.OpenSpaceService.GenerateLoginTokenRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGenerateLoginToken(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.GenerateLoginTokenResponse EndGenerateLoginToken(System.IAsyncResult result) {
            return base.Channel.EndGenerateLoginToken(result);
        }
        
        private System.IAsyncResult OnBeginGenerateLoginToken(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.GenerateLoginTokenRequest request = ((MELRIRIA.OpenSpaceService.GenerateLoginTokenRequest)(inValues[0]));
            return this.BeginGenerateLoginToken(request, callback, asyncState);
        }
        
        private object[] OnEndGenerateLoginToken(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.GenerateLoginTokenResponse retVal = this.EndGenerateLoginToken(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGenerateLoginTokenCompleted(object state) {
            if ((this.GenerateLoginTokenCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.GenerateLoginTokenCompleted(this, new GenerateLoginTokenCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GenerateLoginTokenAsync(MELRIRIA.OpenSpaceService.GenerateLoginTokenRequest request) {
            this.GenerateLoginTokenAsync(request, null);
        }
        
        public void GenerateLoginTokenAsync(MELRIRIA.OpenSpaceService.GenerateLoginTokenRequest request, object userState) {
            if ((this.onBeginGenerateLoginTokenDelegate == null)) {
                this.onBeginGenerateLoginTokenDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginGenerateLoginToken);
            }
            if ((this.onEndGenerateLoginTokenDelegate == null)) {
                this.onEndGenerateLoginTokenDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndGenerateLoginToken);
            }
            if ((this.onGenerateLoginTokenCompletedDelegate == null)) {
                this.onGenerateLoginTokenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGenerateLoginTokenCompleted);
            }
            base.InvokeAsync(this.onBeginGenerateLoginTokenDelegate, new object[] {
                        request}, this.onEndGenerateLoginTokenDelegate, this.onGenerateLoginTokenCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.ValidateLoginCredentialsResponse ValidateLoginCredentials(MELRIRIA.OpenSpaceService.ValidateLoginCredentialsRequest request) {
            return base.Channel.ValidateLoginCredentials(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginValidateLoginCredentials(MELRIRIA.OpenSpaceService.ValidateLoginCredentialsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginValidateLoginCredentials(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.ValidateLoginCredentialsResponse EndValidateLoginCredentials(System.IAsyncResult result) {
            return base.Channel.EndValidateLoginCredentials(result);
        }
        
        private System.IAsyncResult OnBeginValidateLoginCredentials(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.ValidateLoginCredentialsRequest request = ((MELRIRIA.OpenSpaceService.ValidateLoginCredentialsRequest)(inValues[0]));
            return this.BeginValidateLoginCredentials(request, callback, asyncState);
        }
        
        private object[] OnEndValidateLoginCredentials(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.ValidateLoginCredentialsResponse retVal = this.EndValidateLoginCredentials(result);
            return new object[] {
                    retVal};
        }
        
        private void OnValidateLoginCredentialsCompleted(object state) {
            if ((this.ValidateLoginCredentialsCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.ValidateLoginCredentialsCompleted(this, new ValidateLoginCredentialsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ValidateLoginCredentialsAsync(MELRIRIA.OpenSpaceService.ValidateLoginCredentialsRequest request) {
            this.ValidateLoginCredentialsAsync(request, null);
        }
        
        public void ValidateLoginCredentialsAsync(MELRIRIA.OpenSpaceService.ValidateLoginCredentialsRequest request, object userState) {
            if ((this.onBeginValidateLoginCredentialsDelegate == null)) {
                this.onBeginValidateLoginCredentialsDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginValidateLoginCredentials);
            }
            if ((this.onEndValidateLoginCredentialsDelegate == null)) {
                this.onEndValidateLoginCredentialsDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndValidateLoginCredentials);
            }
            if ((this.onValidateLoginCredentialsCompletedDelegate == null)) {
                this.onValidateLoginCredentialsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnValidateLoginCredentialsCompleted);
            }
            base.InvokeAsync(this.onBeginValidateLoginCredentialsDelegate, new object[] {
                        request}, this.onEndValidateLoginCredentialsDelegate, this.onValidateLoginCredentialsCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.FileInformationResult2 GetFilesInformation(MELRIRIA.OpenSpaceService.FileInformationRequest2 request) {
            return base.Channel.GetFilesInformation(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFilesInformation(MELRIRIA.OpenSpaceService.FileInformationRequest2 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFilesInformation(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.FileInformationResult2 EndGetFilesInformation(System.IAsyncResult result) {
            return base.Channel.EndGetFilesInformation(result);
        }
        
        private System.IAsyncResult OnBeginGetFilesInformation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.FileInformationRequest2 request = ((MELRIRIA.OpenSpaceService.FileInformationRequest2)(inValues[0]));
            return this.BeginGetFilesInformation(request, callback, asyncState);
        }
        
        private object[] OnEndGetFilesInformation(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.FileInformationResult2 retVal = this.EndGetFilesInformation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetFilesInformationCompleted(object state) {
            if ((this.GetFilesInformationCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFilesInformationCompleted(this, new GetFilesInformationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFilesInformationAsync(MELRIRIA.OpenSpaceService.FileInformationRequest2 request) {
            this.GetFilesInformationAsync(request, null);
        }
        
        public void GetFilesInformationAsync(MELRIRIA.OpenSpaceService.FileInformationRequest2 request, object userState) {
            if ((this.onBeginGetFilesInformationDelegate == null)) {
                this.onBeginGetFilesInformationDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginGetFilesInformation);
            }
            if ((this.onEndGetFilesInformationDelegate == null)) {
                this.onEndGetFilesInformationDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndGetFilesInformation);
            }
            if ((this.onGetFilesInformationCompletedDelegate == null)) {
                this.onGetFilesInformationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFilesInformationCompleted);
            }
            base.InvokeAsync(this.onBeginGetFilesInformationDelegate, new object[] {
                        request}, this.onEndGetFilesInformationDelegate, this.onGetFilesInformationCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.FileInformationResult2 GetFilesInformationPageable(MELRIRIA.OpenSpaceService.FileInformationRequest3 request) {
            return base.Channel.GetFilesInformationPageable(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFilesInformationPageable(MELRIRIA.OpenSpaceService.FileInformationRequest3 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFilesInformationPageable(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.FileInformationResult2 EndGetFilesInformationPageable(System.IAsyncResult result) {
            return base.Channel.EndGetFilesInformationPageable(result);
        }
        
        private System.IAsyncResult OnBeginGetFilesInformationPageable(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.FileInformationRequest3 request = ((MELRIRIA.OpenSpaceService.FileInformationRequest3)(inValues[0]));
            return this.BeginGetFilesInformationPageable(request, callback, asyncState);
        }
        
        private object[] OnEndGetFilesInformationPageable(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.FileInformationResult2 retVal = this.EndGetFilesInformationPageable(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetFilesInformationPageableCompleted(object state) {
            if ((this.GetFilesInformationPageableCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFilesInformationPageableCompleted(this, new GetFilesInformationPageableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFilesInformationPageableAsync(MELRIRIA.OpenSpaceService.FileInformationRequest3 request) {
            this.GetFilesInformationPageableAsync(request, null);
        }
        
        public void GetFilesInformationPageableAsync(MELRIRIA.OpenSpaceService.FileInformationRequest3 request, object userState) {
            if ((this.onBeginGetFilesInformationPageableDelegate == null)) {
                this.onBeginGetFilesInformationPageableDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginGetFilesInformationPageable);
            }
            if ((this.onEndGetFilesInformationPageableDelegate == null)) {
                this.onEndGetFilesInformationPageableDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndGetFilesInformationPageable);
            }
            if ((this.onGetFilesInformationPageableCompletedDelegate == null)) {
                this.onGetFilesInformationPageableCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFilesInformationPageableCompleted);
            }
            base.InvokeAsync(this.onBeginGetFilesInformationPageableDelegate, new object[] {
                        request}, this.onEndGetFilesInformationPageableDelegate, this.onGetFilesInformationPageableCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.DownloadRequestResult DownloadFileRequest(MELRIRIA.OpenSpaceService.DownloadRequest2 request) {
            return base.Channel.DownloadFileRequest(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDownloadFileRequest(MELRIRIA.OpenSpaceService.DownloadRequest2 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDownloadFileRequest(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.DownloadRequestResult EndDownloadFileRequest(System.IAsyncResult result) {
            return base.Channel.EndDownloadFileRequest(result);
        }
        
        private System.IAsyncResult OnBeginDownloadFileRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.DownloadRequest2 request = ((MELRIRIA.OpenSpaceService.DownloadRequest2)(inValues[0]));
            return this.BeginDownloadFileRequest(request, callback, asyncState);
        }
        
        private object[] OnEndDownloadFileRequest(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.DownloadRequestResult retVal = this.EndDownloadFileRequest(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDownloadFileRequestCompleted(object state) {
            if ((this.DownloadFileRequestCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.DownloadFileRequestCompleted(this, new DownloadFileRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DownloadFileRequestAsync(MELRIRIA.OpenSpaceService.DownloadRequest2 request) {
            this.DownloadFileRequestAsync(request, null);
        }
        
        public void DownloadFileRequestAsync(MELRIRIA.OpenSpaceService.DownloadRequest2 request, object userState) {
            if ((this.onBeginDownloadFileRequestDelegate == null)) {
                this.onBeginDownloadFileRequestDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginDownloadFileRequest);
            }
            if ((this.onEndDownloadFileRequestDelegate == null)) {
                this.onEndDownloadFileRequestDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndDownloadFileRequest);
            }
            if ((this.onDownloadFileRequestCompletedDelegate == null)) {
                this.onDownloadFileRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDownloadFileRequestCompleted);
            }
            base.InvokeAsync(this.onBeginDownloadFileRequestDelegate, new object[] {
                        request}, this.onEndDownloadFileRequestDelegate, this.onDownloadFileRequestCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.MultipleFileUploadNotificationResponse MultipleFileUploadNotification(MELRIRIA.OpenSpaceService.MultipleFileUploadNotificationrequest request) {
            return base.Channel.MultipleFileUploadNotification(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginMultipleFileUploadNotification(MELRIRIA.OpenSpaceService.MultipleFileUploadNotificationrequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMultipleFileUploadNotification(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.MultipleFileUploadNotificationResponse EndMultipleFileUploadNotification(System.IAsyncResult result) {
            return base.Channel.EndMultipleFileUploadNotification(result);
        }
        
        private System.IAsyncResult OnBeginMultipleFileUploadNotification(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.MultipleFileUploadNotificationrequest request = ((MELRIRIA.OpenSpaceService.MultipleFileUploadNotificationrequest)(inValues[0]));
            return this.BeginMultipleFileUploadNotification(request, callback, asyncState);
        }
        
        private object[] OnEndMultipleFileUploadNotification(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.MultipleFileUploadNotificationResponse retVal = this.EndMultipleFileUploadNotification(result);
            return new object[] {
                    retVal};
        }
        
        private void OnMultipleFileUploadNotificationCompleted(object state) {
            if ((this.MultipleFileUploadNotificationCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.MultipleFileUploadNotificationCompleted(this, new MultipleFileUploadNotificationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void MultipleFileUploadNotificationAsync(MELRIRIA.OpenSpaceService.MultipleFileUploadNotificationrequest request) {
            this.MultipleFileUploadNotificationAsync(request, null);
        }
        
        public void MultipleFileUploadNotificationAsync(MELRIRIA.OpenSpaceService.MultipleFileUploadNotificationrequest request, object userState) {
            if ((this.onBeginMultipleFileUploadNotificationDelegate == null)) {
                this.onBeginMultipleFileUploadNotificationDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginMultipleFileUploadNotification);
            }
            if ((this.onEndMultipleFileUploadNotificationDelegate == null)) {
                this.onEndMultipleFileUploadNotificationDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndMultipleFileUploadNotification);
            }
            if ((this.onMultipleFileUploadNotificationCompletedDelegate == null)) {
                this.onMultipleFileUploadNotificationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMultipleFileUploadNotificationCompleted);
            }
            base.InvokeAsync(this.onBeginMultipleFileUploadNotificationDelegate, new object[] {
                        request}, this.onEndMultipleFileUploadNotificationDelegate, this.onMultipleFileUploadNotificationCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.MultipleFileNotificationResponse MultipleFileNotification(MELRIRIA.OpenSpaceService.MultipleFileNotificationRequest request) {
            return base.Channel.MultipleFileNotification(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginMultipleFileNotification(MELRIRIA.OpenSpaceService.MultipleFileNotificationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMultipleFileNotification(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.MultipleFileNotificationResponse EndMultipleFileNotification(System.IAsyncResult result) {
            return base.Channel.EndMultipleFileNotification(result);
        }
        
        private System.IAsyncResult OnBeginMultipleFileNotification(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.MultipleFileNotificationRequest request = ((MELRIRIA.OpenSpaceService.MultipleFileNotificationRequest)(inValues[0]));
            return this.BeginMultipleFileNotification(request, callback, asyncState);
        }
        
        private object[] OnEndMultipleFileNotification(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.MultipleFileNotificationResponse retVal = this.EndMultipleFileNotification(result);
            return new object[] {
                    retVal};
        }
        
        private void OnMultipleFileNotificationCompleted(object state) {
            if ((this.MultipleFileNotificationCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.MultipleFileNotificationCompleted(this, new MultipleFileNotificationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void MultipleFileNotificationAsync(MELRIRIA.OpenSpaceService.MultipleFileNotificationRequest request) {
            this.MultipleFileNotificationAsync(request, null);
        }
        
        public void MultipleFileNotificationAsync(MELRIRIA.OpenSpaceService.MultipleFileNotificationRequest request, object userState) {
            if ((this.onBeginMultipleFileNotificationDelegate == null)) {
                this.onBeginMultipleFileNotificationDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginMultipleFileNotification);
            }
            if ((this.onEndMultipleFileNotificationDelegate == null)) {
                this.onEndMultipleFileNotificationDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndMultipleFileNotification);
            }
            if ((this.onMultipleFileNotificationCompletedDelegate == null)) {
                this.onMultipleFileNotificationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMultipleFileNotificationCompleted);
            }
            base.InvokeAsync(this.onBeginMultipleFileNotificationDelegate, new object[] {
                        request}, this.onEndMultipleFileNotificationDelegate, this.onMultipleFileNotificationCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.ReSendClientEmailResult ReSendClientEmail(MELRIRIA.OpenSpaceService.ReSendClientEmailRequest request) {
            return base.Channel.ReSendClientEmail(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginReSendClientEmail(MELRIRIA.OpenSpaceService.ReSendClientEmailRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReSendClientEmail(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.ReSendClientEmailResult EndReSendClientEmail(System.IAsyncResult result) {
            return base.Channel.EndReSendClientEmail(result);
        }
        
        private System.IAsyncResult OnBeginReSendClientEmail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.ReSendClientEmailRequest request = ((MELRIRIA.OpenSpaceService.ReSendClientEmailRequest)(inValues[0]));
            return this.BeginReSendClientEmail(request, callback, asyncState);
        }
        
        private object[] OnEndReSendClientEmail(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.ReSendClientEmailResult retVal = this.EndReSendClientEmail(result);
            return new object[] {
                    retVal};
        }
        
        private void OnReSendClientEmailCompleted(object state) {
            if ((this.ReSendClientEmailCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.ReSendClientEmailCompleted(this, new ReSendClientEmailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ReSendClientEmailAsync(MELRIRIA.OpenSpaceService.ReSendClientEmailRequest request) {
            this.ReSendClientEmailAsync(request, null);
        }
        
        public void ReSendClientEmailAsync(MELRIRIA.OpenSpaceService.ReSendClientEmailRequest request, object userState) {
            if ((this.onBeginReSendClientEmailDelegate == null)) {
                this.onBeginReSendClientEmailDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginReSendClientEmail);
            }
            if ((this.onEndReSendClientEmailDelegate == null)) {
                this.onEndReSendClientEmailDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndReSendClientEmail);
            }
            if ((this.onReSendClientEmailCompletedDelegate == null)) {
                this.onReSendClientEmailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReSendClientEmailCompleted);
            }
            base.InvokeAsync(this.onBeginReSendClientEmailDelegate, new object[] {
                        request}, this.onEndReSendClientEmailDelegate, this.onReSendClientEmailCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.DeleteRequestResult DeleteFile(MELRIRIA.OpenSpaceService.DeleteRequest request) {
            return base.Channel.DeleteFile(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteFile(MELRIRIA.OpenSpaceService.DeleteRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteFile(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.DeleteRequestResult EndDeleteFile(System.IAsyncResult result) {
            return base.Channel.EndDeleteFile(result);
        }
        
        private System.IAsyncResult OnBeginDeleteFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.DeleteRequest request = ((MELRIRIA.OpenSpaceService.DeleteRequest)(inValues[0]));
            return this.BeginDeleteFile(request, callback, asyncState);
        }
        
        private object[] OnEndDeleteFile(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.DeleteRequestResult retVal = this.EndDeleteFile(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDeleteFileCompleted(object state) {
            if ((this.DeleteFileCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteFileCompleted(this, new DeleteFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteFileAsync(MELRIRIA.OpenSpaceService.DeleteRequest request) {
            this.DeleteFileAsync(request, null);
        }
        
        public void DeleteFileAsync(MELRIRIA.OpenSpaceService.DeleteRequest request, object userState) {
            if ((this.onBeginDeleteFileDelegate == null)) {
                this.onBeginDeleteFileDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginDeleteFile);
            }
            if ((this.onEndDeleteFileDelegate == null)) {
                this.onEndDeleteFileDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndDeleteFile);
            }
            if ((this.onDeleteFileCompletedDelegate == null)) {
                this.onDeleteFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteFileCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteFileDelegate, new object[] {
                        request}, this.onEndDeleteFileDelegate, this.onDeleteFileCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.ClientInformationResult GetClientInformation(MELRIRIA.OpenSpaceService.ClientInformationRequest request) {
            return base.Channel.GetClientInformation(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetClientInformation(MELRIRIA.OpenSpaceService.ClientInformationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetClientInformation(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.ClientInformationResult EndGetClientInformation(System.IAsyncResult result) {
            return base.Channel.EndGetClientInformation(result);
        }
        
        private System.IAsyncResult OnBeginGetClientInformation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.ClientInformationRequest request = ((MELRIRIA.OpenSpaceService.ClientInformationRequest)(inValues[0]));
            return this.BeginGetClientInformation(request, callback, asyncState);
        }
        
        private object[] OnEndGetClientInformation(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.ClientInformationResult retVal = this.EndGetClientInformation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetClientInformationCompleted(object state) {
            if ((this.GetClientInformationCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetClientInformationCompleted(this, new GetClientInformationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetClientInformationAsync(MELRIRIA.OpenSpaceService.ClientInformationRequest request) {
            this.GetClientInformationAsync(request, null);
        }
        
        public void GetClientInformationAsync(MELRIRIA.OpenSpaceService.ClientInformationRequest request, object userState) {
            if ((this.onBeginGetClientInformationDelegate == null)) {
                this.onBeginGetClientInformationDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginGetClientInformation);
            }
            if ((this.onEndGetClientInformationDelegate == null)) {
                this.onEndGetClientInformationDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndGetClientInformation);
            }
            if ((this.onGetClientInformationCompletedDelegate == null)) {
                this.onGetClientInformationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetClientInformationCompleted);
            }
            base.InvokeAsync(this.onBeginGetClientInformationDelegate, new object[] {
                        request}, this.onEndGetClientInformationDelegate, this.onGetClientInformationCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.ClientSearchResult SearchClients(MELRIRIA.OpenSpaceService.ClientSearchRequest request) {
            return base.Channel.SearchClients(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSearchClients(MELRIRIA.OpenSpaceService.ClientSearchRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSearchClients(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.ClientSearchResult EndSearchClients(System.IAsyncResult result) {
            return base.Channel.EndSearchClients(result);
        }
        
        private System.IAsyncResult OnBeginSearchClients(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.ClientSearchRequest request = ((MELRIRIA.OpenSpaceService.ClientSearchRequest)(inValues[0]));
            return this.BeginSearchClients(request, callback, asyncState);
        }
        
        private object[] OnEndSearchClients(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.ClientSearchResult retVal = this.EndSearchClients(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSearchClientsCompleted(object state) {
            if ((this.SearchClientsCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.SearchClientsCompleted(this, new SearchClientsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SearchClientsAsync(MELRIRIA.OpenSpaceService.ClientSearchRequest request) {
            this.SearchClientsAsync(request, null);
        }
        
        public void SearchClientsAsync(MELRIRIA.OpenSpaceService.ClientSearchRequest request, object userState) {
            if ((this.onBeginSearchClientsDelegate == null)) {
                this.onBeginSearchClientsDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginSearchClients);
            }
            if ((this.onEndSearchClientsDelegate == null)) {
                this.onEndSearchClientsDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndSearchClients);
            }
            if ((this.onSearchClientsCompletedDelegate == null)) {
                this.onSearchClientsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSearchClientsCompleted);
            }
            base.InvokeAsync(this.onBeginSearchClientsDelegate, new object[] {
                        request}, this.onEndSearchClientsDelegate, this.onSearchClientsCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.CreateClientResult CreateClient(MELRIRIA.OpenSpaceService.CreateClientRequest request) {
            return base.Channel.CreateClient(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateClient(MELRIRIA.OpenSpaceService.CreateClientRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateClient(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.CreateClientResult EndCreateClient(System.IAsyncResult result) {
            return base.Channel.EndCreateClient(result);
        }
        
        private System.IAsyncResult OnBeginCreateClient(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.CreateClientRequest request = ((MELRIRIA.OpenSpaceService.CreateClientRequest)(inValues[0]));
            return this.BeginCreateClient(request, callback, asyncState);
        }
        
        private object[] OnEndCreateClient(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.CreateClientResult retVal = this.EndCreateClient(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCreateClientCompleted(object state) {
            if ((this.CreateClientCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateClientCompleted(this, new CreateClientCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateClientAsync(MELRIRIA.OpenSpaceService.CreateClientRequest request) {
            this.CreateClientAsync(request, null);
        }
        
        public void CreateClientAsync(MELRIRIA.OpenSpaceService.CreateClientRequest request, object userState) {
            if ((this.onBeginCreateClientDelegate == null)) {
                this.onBeginCreateClientDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginCreateClient);
            }
            if ((this.onEndCreateClientDelegate == null)) {
                this.onEndCreateClientDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndCreateClient);
            }
            if ((this.onCreateClientCompletedDelegate == null)) {
                this.onCreateClientCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateClientCompleted);
            }
            base.InvokeAsync(this.onBeginCreateClientDelegate, new object[] {
                        request}, this.onEndCreateClientDelegate, this.onCreateClientCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.GetSiteStatusResponse GetSiteStatus(MELRIRIA.OpenSpaceService.GetSiteStatusRequest request) {
            return base.Channel.GetSiteStatus(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSiteStatus(MELRIRIA.OpenSpaceService.GetSiteStatusRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSiteStatus(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.GetSiteStatusResponse EndGetSiteStatus(System.IAsyncResult result) {
            return base.Channel.EndGetSiteStatus(result);
        }
        
        private System.IAsyncResult OnBeginGetSiteStatus(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.GetSiteStatusRequest request = ((MELRIRIA.OpenSpaceService.GetSiteStatusRequest)(inValues[0]));
            return this.BeginGetSiteStatus(request, callback, asyncState);
        }
        
        private object[] OnEndGetSiteStatus(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.GetSiteStatusResponse retVal = this.EndGetSiteStatus(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetSiteStatusCompleted(object state) {
            if ((this.GetSiteStatusCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSiteStatusCompleted(this, new GetSiteStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetSiteStatusAsync(MELRIRIA.OpenSpaceService.GetSiteStatusRequest request) {
            this.GetSiteStatusAsync(request, null);
        }
        
        public void GetSiteStatusAsync(MELRIRIA.OpenSpaceService.GetSiteStatusRequest request, object userState) {
            if ((this.onBeginGetSiteStatusDelegate == null)) {
                this.onBeginGetSiteStatusDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginGetSiteStatus);
            }
            if ((this.onEndGetSiteStatusDelegate == null)) {
                this.onEndGetSiteStatusDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndGetSiteStatus);
            }
            if ((this.onGetSiteStatusCompletedDelegate == null)) {
                this.onGetSiteStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSiteStatusCompleted);
            }
            base.InvokeAsync(this.onBeginGetSiteStatusDelegate, new object[] {
                        request}, this.onEndGetSiteStatusDelegate, this.onGetSiteStatusCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.UserInformationResult GetClientUserInformation(MELRIRIA.OpenSpaceService.ClientInformationRequest request) {
            return base.Channel.GetClientUserInformation(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetClientUserInformation(MELRIRIA.OpenSpaceService.ClientInformationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetClientUserInformation(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.UserInformationResult EndGetClientUserInformation(System.IAsyncResult result) {
            return base.Channel.EndGetClientUserInformation(result);
        }
        
        private System.IAsyncResult OnBeginGetClientUserInformation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.ClientInformationRequest request = ((MELRIRIA.OpenSpaceService.ClientInformationRequest)(inValues[0]));
            return this.BeginGetClientUserInformation(request, callback, asyncState);
        }
        
        private object[] OnEndGetClientUserInformation(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.UserInformationResult retVal = this.EndGetClientUserInformation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetClientUserInformationCompleted(object state) {
            if ((this.GetClientUserInformationCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetClientUserInformationCompleted(this, new GetClientUserInformationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetClientUserInformationAsync(MELRIRIA.OpenSpaceService.ClientInformationRequest request) {
            this.GetClientUserInformationAsync(request, null);
        }
        
        public void GetClientUserInformationAsync(MELRIRIA.OpenSpaceService.ClientInformationRequest request, object userState) {
            if ((this.onBeginGetClientUserInformationDelegate == null)) {
                this.onBeginGetClientUserInformationDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginGetClientUserInformation);
            }
            if ((this.onEndGetClientUserInformationDelegate == null)) {
                this.onEndGetClientUserInformationDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndGetClientUserInformation);
            }
            if ((this.onGetClientUserInformationCompletedDelegate == null)) {
                this.onGetClientUserInformationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetClientUserInformationCompleted);
            }
            base.InvokeAsync(this.onBeginGetClientUserInformationDelegate, new object[] {
                        request}, this.onEndGetClientUserInformationDelegate, this.onGetClientUserInformationCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.ClientUserAddResult AddClientUsers(MELRIRIA.OpenSpaceService.ClientUserAddRequest request) {
            return base.Channel.AddClientUsers(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddClientUsers(MELRIRIA.OpenSpaceService.ClientUserAddRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddClientUsers(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.ClientUserAddResult EndAddClientUsers(System.IAsyncResult result) {
            return base.Channel.EndAddClientUsers(result);
        }
        
        private System.IAsyncResult OnBeginAddClientUsers(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.ClientUserAddRequest request = ((MELRIRIA.OpenSpaceService.ClientUserAddRequest)(inValues[0]));
            return this.BeginAddClientUsers(request, callback, asyncState);
        }
        
        private object[] OnEndAddClientUsers(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.ClientUserAddResult retVal = this.EndAddClientUsers(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddClientUsersCompleted(object state) {
            if ((this.AddClientUsersCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.AddClientUsersCompleted(this, new AddClientUsersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddClientUsersAsync(MELRIRIA.OpenSpaceService.ClientUserAddRequest request) {
            this.AddClientUsersAsync(request, null);
        }
        
        public void AddClientUsersAsync(MELRIRIA.OpenSpaceService.ClientUserAddRequest request, object userState) {
            if ((this.onBeginAddClientUsersDelegate == null)) {
                this.onBeginAddClientUsersDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginAddClientUsers);
            }
            if ((this.onEndAddClientUsersDelegate == null)) {
                this.onEndAddClientUsersDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndAddClientUsers);
            }
            if ((this.onAddClientUsersCompletedDelegate == null)) {
                this.onAddClientUsersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddClientUsersCompleted);
            }
            base.InvokeAsync(this.onBeginAddClientUsersDelegate, new object[] {
                        request}, this.onEndAddClientUsersDelegate, this.onAddClientUsersCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.ClientUserDeletionResult DeleteClientUsers(MELRIRIA.OpenSpaceService.ClientUserDeletionRequest request) {
            return base.Channel.DeleteClientUsers(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteClientUsers(MELRIRIA.OpenSpaceService.ClientUserDeletionRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteClientUsers(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.ClientUserDeletionResult EndDeleteClientUsers(System.IAsyncResult result) {
            return base.Channel.EndDeleteClientUsers(result);
        }
        
        private System.IAsyncResult OnBeginDeleteClientUsers(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.ClientUserDeletionRequest request = ((MELRIRIA.OpenSpaceService.ClientUserDeletionRequest)(inValues[0]));
            return this.BeginDeleteClientUsers(request, callback, asyncState);
        }
        
        private object[] OnEndDeleteClientUsers(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.ClientUserDeletionResult retVal = this.EndDeleteClientUsers(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDeleteClientUsersCompleted(object state) {
            if ((this.DeleteClientUsersCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteClientUsersCompleted(this, new DeleteClientUsersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteClientUsersAsync(MELRIRIA.OpenSpaceService.ClientUserDeletionRequest request) {
            this.DeleteClientUsersAsync(request, null);
        }
        
        public void DeleteClientUsersAsync(MELRIRIA.OpenSpaceService.ClientUserDeletionRequest request, object userState) {
            if ((this.onBeginDeleteClientUsersDelegate == null)) {
                this.onBeginDeleteClientUsersDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginDeleteClientUsers);
            }
            if ((this.onEndDeleteClientUsersDelegate == null)) {
                this.onEndDeleteClientUsersDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndDeleteClientUsers);
            }
            if ((this.onDeleteClientUsersCompletedDelegate == null)) {
                this.onDeleteClientUsersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteClientUsersCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteClientUsersDelegate, new object[] {
                        request}, this.onEndDeleteClientUsersDelegate, this.onDeleteClientUsersCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.SendFileNotificationResponse SendFileNotification(MELRIRIA.OpenSpaceService.SendFileNotificationRequest request) {
            return base.Channel.SendFileNotification(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSendFileNotification(MELRIRIA.OpenSpaceService.SendFileNotificationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendFileNotification(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.SendFileNotificationResponse EndSendFileNotification(System.IAsyncResult result) {
            return base.Channel.EndSendFileNotification(result);
        }
        
        private System.IAsyncResult OnBeginSendFileNotification(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.SendFileNotificationRequest request = ((MELRIRIA.OpenSpaceService.SendFileNotificationRequest)(inValues[0]));
            return this.BeginSendFileNotification(request, callback, asyncState);
        }
        
        private object[] OnEndSendFileNotification(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.SendFileNotificationResponse retVal = this.EndSendFileNotification(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSendFileNotificationCompleted(object state) {
            if ((this.SendFileNotificationCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.SendFileNotificationCompleted(this, new SendFileNotificationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SendFileNotificationAsync(MELRIRIA.OpenSpaceService.SendFileNotificationRequest request) {
            this.SendFileNotificationAsync(request, null);
        }
        
        public void SendFileNotificationAsync(MELRIRIA.OpenSpaceService.SendFileNotificationRequest request, object userState) {
            if ((this.onBeginSendFileNotificationDelegate == null)) {
                this.onBeginSendFileNotificationDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginSendFileNotification);
            }
            if ((this.onEndSendFileNotificationDelegate == null)) {
                this.onEndSendFileNotificationDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndSendFileNotification);
            }
            if ((this.onSendFileNotificationCompletedDelegate == null)) {
                this.onSendFileNotificationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendFileNotificationCompleted);
            }
            base.InvokeAsync(this.onBeginSendFileNotificationDelegate, new object[] {
                        request}, this.onEndSendFileNotificationDelegate, this.onSendFileNotificationCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.NotificationResult GetNotifications(MELRIRIA.OpenSpaceService.NotificationRequest request) {
            return base.Channel.GetNotifications(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetNotifications(MELRIRIA.OpenSpaceService.NotificationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetNotifications(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.NotificationResult EndGetNotifications(System.IAsyncResult result) {
            return base.Channel.EndGetNotifications(result);
        }
        
        private System.IAsyncResult OnBeginGetNotifications(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.NotificationRequest request = ((MELRIRIA.OpenSpaceService.NotificationRequest)(inValues[0]));
            return this.BeginGetNotifications(request, callback, asyncState);
        }
        
        private object[] OnEndGetNotifications(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.NotificationResult retVal = this.EndGetNotifications(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetNotificationsCompleted(object state) {
            if ((this.GetNotificationsCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetNotificationsCompleted(this, new GetNotificationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetNotificationsAsync(MELRIRIA.OpenSpaceService.NotificationRequest request) {
            this.GetNotificationsAsync(request, null);
        }
        
        public void GetNotificationsAsync(MELRIRIA.OpenSpaceService.NotificationRequest request, object userState) {
            if ((this.onBeginGetNotificationsDelegate == null)) {
                this.onBeginGetNotificationsDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginGetNotifications);
            }
            if ((this.onEndGetNotificationsDelegate == null)) {
                this.onEndGetNotificationsDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndGetNotifications);
            }
            if ((this.onGetNotificationsCompletedDelegate == null)) {
                this.onGetNotificationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNotificationsCompleted);
            }
            base.InvokeAsync(this.onBeginGetNotificationsDelegate, new object[] {
                        request}, this.onEndGetNotificationsDelegate, this.onGetNotificationsCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.DismissNotificationsResponse DismissNotifications(MELRIRIA.OpenSpaceService.DismissNotificationRequest request) {
            return base.Channel.DismissNotifications(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDismissNotifications(MELRIRIA.OpenSpaceService.DismissNotificationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDismissNotifications(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.DismissNotificationsResponse EndDismissNotifications(System.IAsyncResult result) {
            return base.Channel.EndDismissNotifications(result);
        }
        
        private System.IAsyncResult OnBeginDismissNotifications(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.DismissNotificationRequest request = ((MELRIRIA.OpenSpaceService.DismissNotificationRequest)(inValues[0]));
            return this.BeginDismissNotifications(request, callback, asyncState);
        }
        
        private object[] OnEndDismissNotifications(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.DismissNotificationsResponse retVal = this.EndDismissNotifications(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDismissNotificationsCompleted(object state) {
            if ((this.DismissNotificationsCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.DismissNotificationsCompleted(this, new DismissNotificationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DismissNotificationsAsync(MELRIRIA.OpenSpaceService.DismissNotificationRequest request) {
            this.DismissNotificationsAsync(request, null);
        }
        
        public void DismissNotificationsAsync(MELRIRIA.OpenSpaceService.DismissNotificationRequest request, object userState) {
            if ((this.onBeginDismissNotificationsDelegate == null)) {
                this.onBeginDismissNotificationsDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginDismissNotifications);
            }
            if ((this.onEndDismissNotificationsDelegate == null)) {
                this.onEndDismissNotificationsDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndDismissNotifications);
            }
            if ((this.onDismissNotificationsCompletedDelegate == null)) {
                this.onDismissNotificationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDismissNotificationsCompleted);
            }
            base.InvokeAsync(this.onBeginDismissNotificationsDelegate, new object[] {
                        request}, this.onEndDismissNotificationsDelegate, this.onDismissNotificationsCompletedDelegate, userState);
        }
        
        public MELRIRIA.OpenSpaceService.AddFileMetadataResponse AddFileMetadata(MELRIRIA.OpenSpaceService.AddMetadataRequest request) {
            return base.Channel.AddFileMetadata(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddFileMetadata(MELRIRIA.OpenSpaceService.AddMetadataRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddFileMetadata(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MELRIRIA.OpenSpaceService.AddFileMetadataResponse EndAddFileMetadata(System.IAsyncResult result) {
            return base.Channel.EndAddFileMetadata(result);
        }
        
        private System.IAsyncResult OnBeginAddFileMetadata(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MELRIRIA.OpenSpaceService.AddMetadataRequest request = ((MELRIRIA.OpenSpaceService.AddMetadataRequest)(inValues[0]));
            return this.BeginAddFileMetadata(request, callback, asyncState);
        }
        
        private object[] OnEndAddFileMetadata(System.IAsyncResult result) {
            MELRIRIA.OpenSpaceService.AddFileMetadataResponse retVal = this.EndAddFileMetadata(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddFileMetadataCompleted(object state) {
            if ((this.AddFileMetadataCompleted != null)) {
                System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.InvokeAsyncCompletedEventArgs)(state));
                this.AddFileMetadataCompleted(this, new AddFileMetadataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddFileMetadataAsync(MELRIRIA.OpenSpaceService.AddMetadataRequest request) {
            this.AddFileMetadataAsync(request, null);
        }
        
        public void AddFileMetadataAsync(MELRIRIA.OpenSpaceService.AddMetadataRequest request, object userState) {
            if ((this.onBeginAddFileMetadataDelegate == null)) {
                this.onBeginAddFileMetadataDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.BeginOperationDelegate(this.OnBeginAddFileMetadata);
            }
            if ((this.onEndAddFileMetadataDelegate == null)) {
                this.onEndAddFileMetadataDelegate = new System.ServiceModel.ClientBase<MELRIRIA.OpenSpaceService.IDFFileService>.EndOperationDelegate(this.OnEndAddFileMetadata);
            }
            if ((this.onAddFileMetadataCompletedDelegate == null)) {
                this.onAddFileMetadataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddFileMetadataCompleted);
            }
            base.InvokeAsync(this.onBeginAddFileMetadataDelegate, new object[] {
                        request}, this.onEndAddFileMetadataDelegate, this.onAddFileMetadataCompletedDelegate, userState);
        }
    }
}
