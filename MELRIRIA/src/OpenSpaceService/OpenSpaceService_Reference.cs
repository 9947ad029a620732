namespace MELRIRIA.OpenSpaceService {
    [System.ServiceModel.MessageContract(WrapperName="GenerateLoginTokenResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class GenerateLoginTokenResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GenerateLoginTokenResult;
        
        public GenerateLoginTokenResponse() {
        }
        
        public GenerateLoginTokenResponse(string GenerateLoginTokenResult) {
            this.GenerateLoginTokenResult = GenerateLoginTokenResult;
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="ValidateLoginCredentials", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ValidateLoginCredentialsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Username;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Password;
        
        public ValidateLoginCredentialsRequest() {
        }
        
        public ValidateLoginCredentialsRequest(string Username, string Password) {
            this.Username = Username;
            this.Password = Password;
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="ValidateLoginCredentialsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ValidateLoginCredentialsResponse {
        
        public ValidateLoginCredentialsResponse() {
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="FileInformationRequest2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class FileInformationRequest2 {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string ClientReference;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public System.DateTime EndDateTime;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string BrarozoAccountIdentifier;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string BrarozoClientType;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string BrarozoInternalId;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string PartnerIdentifier;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string Password;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public System.DateTime StartDateTime;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string Username;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string VendorVersion;
        
        public FileInformationRequest2() {
        }
        
        public FileInformationRequest2(string ClientReference, System.DateTime EndDateTime, string BrarozoAccountIdentifier, string BrarozoClientType, string BrarozoInternalId, string PartnerIdentifier, string Password, System.DateTime StartDateTime, string Username, string VendorVersion) {
            this.ClientReference = ClientReference;
            this.EndDateTime = EndDateTime;
            this.BrarozoAccountIdentifier = BrarozoAccountIdentifier;
            this.BrarozoClientType = BrarozoClientType;
            this.BrarozoInternalId = BrarozoInternalId;
            this.PartnerIdentifier = PartnerIdentifier;
            this.Password = Password;
            this.StartDateTime = StartDateTime;
            this.Username = Username;
            this.VendorVersion = VendorVersion;
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="FileInformationResult2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class FileInformationResult2 {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string ClientStatus;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public int TotalFileCount;
        
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public FileInformation2[] fileUploadList2;
        
        public FileInformationResult2() {
        }
        
        public FileInformationResult2(string ClientStatus, int TotalFileCount, FileInformation2[] fileUploadList2) {
            this.ClientStatus = ClientStatus;
            this.TotalFileCount = TotalFileCount;
            this.fileUploadList2 = fileUploadList2;
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="FileInformationRequest3", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class FileInformationRequest3 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientCompanyId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientReference;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public int Fetch;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public int FileNo_Required;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BrarozoAccountIdentifier;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BrarozoClientType;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BrarozoInternalId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BrarozoVisibleId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public int Offset;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PartnerIdentifier;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Password;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public MELRIRIA.OpenSpaceService.InformationMode RequestType;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Username;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string VendorVersion;
        
        public FileInformationRequest3() {
        }
        
        public FileInformationRequest3(string ClientCompanyId, string ClientReference, int Fetch, int FileNo_Required, string BrarozoAccountIdentifier, string BrarozoClientType, string BrarozoInternalId, string BrarozoVisibleId, int Offset, string PartnerIdentifier, string Password, MELRIRIA.OpenSpaceService.InformationMode RequestType, string Username, string VendorVersion) {
            this.ClientCompanyId = ClientCompanyId;
            this.ClientReference = ClientReference;
            this.Fetch = Fetch;
            this.FileNo_Required = FileNo_Required;
            this.BrarozoAccountIdentifier = BrarozoAccountIdentifier;
            this.BrarozoClientType = BrarozoClientType;
            this.BrarozoInternalId = BrarozoInternalId;
            this.BrarozoVisibleId = BrarozoVisibleId;
            this.Offset = Offset;
            this.PartnerIdentifier = PartnerIdentifier;
            this.Password = Password;
            this.RequestType = RequestType;
            this.Username = Username;
            this.VendorVersion = VendorVersion;
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="DownloadRequest2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DownloadRequest2 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientReference;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Description;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string FileIdentifier;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BrarozoAccountIdentifier;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PartnerIdentifier;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Password;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Username;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string VendorVersion;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public MELRIRIA.OpenSpaceService.eChecklistStatusFromPS eChecklistStatus;
        
        public DownloadRequest2() {
        }
        
        public DownloadRequest2(string ClientReference, string Description, string FileIdentifier, string BrarozoAccountIdentifier, string Name, string PartnerIdentifier, string Password, string Username, string VendorVersion, MELRIRIA.OpenSpaceService.eChecklistStatusFromPS eChecklistStatus) {
            this.ClientReference = ClientReference;
            this.Description = Description;
            this.FileIdentifier = FileIdentifier;
            this.BrarozoAccountIdentifier = BrarozoAccountIdentifier;
            this.Name = Name;
            this.PartnerIdentifier = PartnerIdentifier;
            this.Password = Password;
            this.Username = Username;
            this.VendorVersion = VendorVersion;
            this.eChecklistStatus = eChecklistStatus;
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="DownloadRequestResult", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DownloadRequestResult {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DownloadToken;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileName;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PartnerReference;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public bool eApprovalClientConsentGiven;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string eApprovalCustomSigningStatment;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public bool eApprovalDocument;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> eApprovalLastActivity;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string eApprovalLastActivityUser;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string eApprovalRejectionReason;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string eApprovalStatus;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string eApprovalType;
        
        public DownloadRequestResult() {
        }
        
        public DownloadRequestResult(string DownloadToken, string FileName, string PartnerReference, bool eApprovalClientConsentGiven, string eApprovalCustomSigningStatment, bool eApprovalDocument, System.Nullable<System.DateTime> eApprovalLastActivity, string eApprovalLastActivityUser, string eApprovalRejectionReason, string eApprovalStatus, string eApprovalType) {
            this.DownloadToken = DownloadToken;
            this.FileName = FileName;
            this.PartnerReference = PartnerReference;
            this.eApprovalClientConsentGiven = eApprovalClientConsentGiven;
            this.eApprovalCustomSigningStatment = eApprovalCustomSigningStatment;
            this.eApprovalDocument = eApprovalDocument;
            this.eApprovalLastActivity = eApprovalLastActivity;
            this.eApprovalLastActivityUser = eApprovalLastActivityUser;
            this.eApprovalRejectionReason = eApprovalRejectionReason;
            this.eApprovalStatus = eApprovalStatus;
            this.eApprovalType = eApprovalType;
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="MultipleFileUploadNotificationrequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class MultipleFileUploadNotificationrequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string BatchID;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public bool clientUserOverrideDefaultNotificationOption;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public MELRIRIA.OpenSpaceService.clientOverideEmail clientUserOverrideDefaultNotificationOption2;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string username;
        
        public MultipleFileUploadNotificationrequest() {
        }
        
        public MultipleFileUploadNotificationrequest(string BatchID, bool clientUserOverrideDefaultNotificationOption, MELRIRIA.OpenSpaceService.clientOverideEmail clientUserOverrideDefaultNotificationOption2, string username) {
            this.BatchID = BatchID;
            this.clientUserOverrideDefaultNotificationOption = clientUserOverrideDefaultNotificationOption;
            this.clientUserOverrideDefaultNotificationOption2 = clientUserOverrideDefaultNotificationOption2;
            this.username = username;
        }
    }
    
    [System.ServiceModel.MessageContract(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class MultipleFileUploadNotificationResponse {
        
        public MultipleFileUploadNotificationResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class FileEmailNotifications : object, System.ComponentModel.INotifyPropertyChanged {
        
        private MELRIRIA.OpenSpaceService.ClientUserData[] clientNotificationsField;
        
        private string fileIdField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0, IsNullable=true)]
        public MELRIRIA.OpenSpaceService.ClientUserData[] ClientNotifications {
            get {
                return this.clientNotificationsField;
            }
            set {
                this.clientNotificationsField = value;
                this.RaisePropertyChanged("ClientNotifications");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string FileId {
            get {
                return this.fileIdField;
            }
            set {
                this.fileIdField = value;
                this.RaisePropertyChanged("FileId");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler previousHandler;
                do {
                    previousHandler = handler;
                    System.ComponentModel.PropertyChangedEventHandler newHandler = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(previousHandler, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newHandler, previousHandler);
                }
                while ((object)handler != (object)previousHandler);
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler previousHandler;
                do {
                    previousHandler = handler;
                    System.ComponentModel.PropertyChangedEventHandler newHandler = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(previousHandler, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newHandler, previousHandler);
                }
                while ((object)handler != (object)previousHandler);
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="MultipleFileNotificationRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class MultipleFileNotificationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string BatchID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Username;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public MELRIRIA.OpenSpaceService.clientOverideEmail clientUserOverrideDefaultNotificationOption2;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public MELRIRIA.OpenSpaceService.EmailType EmailType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string ClientCompanyIdentifier;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public MELRIRIA.OpenSpaceService.FileEmailNotifications[] FileNotifications;
        
        public MultipleFileNotificationRequest() {
        }
        
        public MultipleFileNotificationRequest(string BatchID, string Username, string Password, MELRIRIA.OpenSpaceService.clientOverideEmail clientUserOverrideDefaultNotificationOption2, MELRIRIA.OpenSpaceService.EmailType EmailType, string ClientCompanyIdentifier, MELRIRIA.OpenSpaceService.FileEmailNotifications[] FileNotifications) {
            this.BatchID = BatchID;
            this.Username = Username;
            this.Password = Password;
            this.clientUserOverrideDefaultNotificationOption2 = clientUserOverrideDefaultNotificationOption2;
            this.EmailType = EmailType;
            this.ClientCompanyIdentifier = ClientCompanyIdentifier;
            this.FileNotifications = FileNotifications;
        }
    }
    
    [System.ServiceModel.MessageContract(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class MultipleFileNotificationResponse {
        
        public MultipleFileNotificationResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EmailFileList : object, System.ComponentModel.INotifyPropertyChanged {
        
        private MELRIRIA.OpenSpaceService.ReSendEmailType emailTypeField;
        
        private string fileIdField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public MELRIRIA.OpenSpaceService.ReSendEmailType EmailType {
            get {
                return this.emailTypeField;
            }
            set {
                this.emailTypeField = value;
                this.RaisePropertyChanged("EmailType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string FileId {
            get {
                return this.fileIdField;
            }
            set {
                this.fileIdField = value;
                this.RaisePropertyChanged("FileId");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler previousHandler;
                do {
                    previousHandler = handler;
                    System.ComponentModel.PropertyChangedEventHandler newHandler = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(previousHandler, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newHandler, previousHandler);
                }
                while ((object)handler != (object)previousHandler);
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler previousHandler;
                do {
                    previousHandler = handler;
                    System.ComponentModel.PropertyChangedEventHandler newHandler = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(previousHandler, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newHandler, previousHandler);
                }
                while ((object)handler != (object)previousHandler);
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ClientEmailResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string errorMessageField;
        
        private string fileIdField;
        
        private bool successField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
                this.RaisePropertyChanged("ErrorMessage");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string FileId {
            get {
                return this.fileIdField;
            }
            set {
                this.fileIdField = value;
                this.RaisePropertyChanged("FileId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
                this.RaisePropertyChanged("Success");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler previousHandler;
                do {
                    previousHandler = handler;
                    System.ComponentModel.PropertyChangedEventHandler newHandler = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(previousHandler, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newHandler, previousHandler);
                }
                while ((object)handler != (object)previousHandler);
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler previousHandler;
                do {
                    previousHandler = handler;
                    System.ComponentModel.PropertyChangedEventHandler newHandler = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(previousHandler, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newHandler, previousHandler);
                }
                while ((object)handler != (object)previousHandler);
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="ReSendClientEmailRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ReSendClientEmailRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public MELRIRIA.OpenSpaceService.EmailFileList[] FileList;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string Password;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string Username;
        
        public ReSendClientEmailRequest() {
        }
        
        public ReSendClientEmailRequest(MELRIRIA.OpenSpaceService.EmailFileList[] FileList, string Password, string Username) {
            this.FileList = FileList;
            this.Password = Password;
            this.Username = Username;
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="ReSendClientEmailResult", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ReSendClientEmailResult {
        
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public MELRIRIA.OpenSpaceService.ClientEmailResult[] EmailResult;
        
        public ReSendClientEmailResult() {
        }
        
        public ReSendClientEmailResult(MELRIRIA.OpenSpaceService.ClientEmailResult[] EmailResult) {
            this.EmailResult = EmailResult;
        }
    }
}
