#pragma warning disable 1591

namespace MELRIRIA.OpenSpaceService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    public class ClientUserDeletionItem : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string clientCompanyIdentifierField;
        
        private string clientUserIdentifierField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ClientCompanyIdentifier {
            get {
                return this.clientCompanyIdentifierField;
            }
            set {
                this.clientCompanyIdentifierField = value;
                this.RaisePropertyChanged("ClientCompanyIdentifier");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ClientUserIdentifier {
            get {
                return this.clientUserIdentifierField;
            }
            set {
                this.clientUserIdentifierField = value;
                this.RaisePropertyChanged("ClientUserIdentifier");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    public class NotificationInformation : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string fileDescriptionField;
        
        private string fileIdField;
        
        private string fileNameField;
        
        private long fileSizeField;
        
        private bool fileSizeFieldSpecified;
        
        private string brarozoClientNameField;
        
        private string brarozoClientTypeField;
        
        private string brarozoInternalIdField;
        
        private string brarozoVisibleIdField;
        
        private string notificationActivityUserField;
        
        private System.Nullable<System.DateTime> notificationDateTimeField;
        
        private bool notificationDateTimeFieldSpecified;
        
        private string notificationStatusField;
        
        private NotificationType notificationTypeField;
        
        private bool notificationTypeFieldSpecified;
        
        private string partnerIdentifierField;
        
        private string uploadedByField;
        
        private DFMetadata[] metaDataField;
        
        private System.Nullable<System.DateTime> uploadDateTimeField;
        
        private bool uploadDateTimeFieldSpecified;
        
        private string vendorCreatorIdField;
        
        private System.Nullable<System.DateTime> anyChangeDateTimeField;
        
        private bool anyChangeDateTimeFieldSpecified;
        
        private System.Nullable<System.DateTime> contentModifiedDateTimeField;
        
        private bool contentModifiedDateTimeFieldSpecified;
        
        private string reasonField;
        
        private string signingStatementField;
        
        private string partnerReferenceField;
        
        private string activityUserEmailField;

        private string clientCompanyIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string FileDescription {
            get {
                return this.fileDescriptionField;
            }
            set {
                this.fileDescriptionField = value;
                this.RaisePropertyChanged("FileDescription");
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
                this.RaisePropertyChanged("FileName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public long FileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
                this.RaisePropertyChanged("FileSize");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FileSizeSpecified {
            get {
                return this.fileSizeFieldSpecified;
            }
            set {
                this.fileSizeFieldSpecified = value;
                this.RaisePropertyChanged("FileSizeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string BrarozoClientName {
            get {
                return this.brarozoClientNameField;
            }
            set {
                this.brarozoClientNameField = value;
                this.RaisePropertyChanged("BrarozoClientName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string BrarozoClientType {
            get {
                return this.brarozoClientTypeField;
            }
            set {
                this.brarozoClientTypeField = value;
                this.RaisePropertyChanged("BrarozoClientType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string BrarozoInternalId {
            get {
                return this.brarozoInternalIdField;
            }
            set {
                this.brarozoInternalIdField = value;
                this.RaisePropertyChanged("BrarozoInternalId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string BrarozoVisibleId {
            get {
                return this.brarozoVisibleIdField;
            }
            set {
                this.brarozoVisibleIdField = value;
                this.RaisePropertyChanged("BrarozoVisibleId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string NotificationActivityUser {
            get {
                return this.notificationActivityUserField;
            }
            set {
                this.notificationActivityUserField = value;
                this.RaisePropertyChanged("NotificationActivityUser");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public System.Nullable<System.DateTime> NotificationDateTime {
            get {
                return this.notificationDateTimeField;
            }
            set {
                this.notificationDateTimeField = value;
                this.RaisePropertyChanged("NotificationDateTime");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NotificationDateTimeSpecified {
            get {
                return this.notificationDateTimeFieldSpecified;
            }
            set {
                this.notificationDateTimeFieldSpecified = value;
                this.RaisePropertyChanged("NotificationDateTimeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string NotificationStatus {
            get {
                return this.notificationStatusField;
            }
            set {
                this.notificationStatusField = value;
                this.RaisePropertyChanged("NotificationStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public NotificationType NotificationType {
            get {
                return this.notificationTypeField;
            }
            set {
                this.notificationTypeField = value;
                this.RaisePropertyChanged("NotificationType");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NotificationTypeSpecified {
            get {
                return this.notificationTypeFieldSpecified;
            }
            set {
                this.notificationTypeFieldSpecified = value;
                this.RaisePropertyChanged("NotificationTypeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public string PartnerIdentifier {
            get {
                return this.partnerIdentifierField;
            }
            set {
                this.partnerIdentifierField = value;
                this.RaisePropertyChanged("PartnerIdentifier");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public string UploadedBy {
            get {
                return this.uploadedByField;
            }
            set {
                this.uploadedByField = value;
                this.RaisePropertyChanged("UploadedBy");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=14)]
        public DFMetadata[] metaData {
            get {
                return this.metaDataField;
            }
            set {
                this.metaDataField = value;
                this.RaisePropertyChanged("metaData");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public System.Nullable<System.DateTime> uploadDateTime {
            get {
                return this.uploadDateTimeField;
            }
            set {
                this.uploadDateTimeField = value;
                this.RaisePropertyChanged("uploadDateTime");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool uploadDateTimeSpecified {
            get {
                return this.uploadDateTimeFieldSpecified;
            }
            set {
                this.uploadDateTimeFieldSpecified = value;
                this.RaisePropertyChanged("uploadDateTimeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public string VendorCreatorId {
            get {
                return this.vendorCreatorIdField;
            }
            set {
                this.vendorCreatorIdField = value;
                this.RaisePropertyChanged("VendorCreatorId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public System.Nullable<System.DateTime> AnyChangeDateTime {
            get {
                return this.anyChangeDateTimeField;
            }
            set {
                this.anyChangeDateTimeField = value;
                this.RaisePropertyChanged("AnyChangeDateTime");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyChangeDateTimeSpecified {
            get {
                return this.anyChangeDateTimeFieldSpecified;
            }
            set {
                this.anyChangeDateTimeFieldSpecified = value;
                this.RaisePropertyChanged("AnyChangeDateTimeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=18)]
        public System.Nullable<System.DateTime> ContentModifiedDateTime {
            get {
                return this.contentModifiedDateTimeField;
            }
            set {
                this.contentModifiedDateTimeField = value;
                this.RaisePropertyChanged("ContentModifiedDateTime");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ContentModifiedDateTimeSpecified {
            get {
                return this.contentModifiedDateTimeFieldSpecified;
            }
            set {
                this.contentModifiedDateTimeFieldSpecified = value;
                this.RaisePropertyChanged("ContentModifiedDateTimeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=19)]
        public string Reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
                this.RaisePropertyChanged("Reason");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=20)]
        public string SigningStatement {
            get {
                return this.signingStatementField;
            }
            set {
                this.signingStatementField = value;
                this.RaisePropertyChanged("SigningStatement");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=21)]
        public string PartnerReference {
            get {
                return this.partnerReferenceField;
            }
            set {
                this.partnerReferenceField = value;
                this.RaisePropertyChanged("PartnerReference");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=22)]
        public string ActivityUserEmail {
            get {
                return this.activityUserEmailField;
            }
            set {
                this.activityUserEmailField = value;
                this.RaisePropertyChanged("ActivityUserEmail");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=23)]
        public string ClientCompanyId
        {
            get
            {
                return this.clientCompanyIdField;
            }
            set
            {
                this.clientCompanyIdField = value;
                this.RaisePropertyChanged("ClientCompanyId");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ClientUserAddResult", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ClientUserAddResult {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
        public ClientUserAdditionItem[] AddedClientDetailsList;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public int NumberAdded;
        
        public ClientUserAddResult() {
        }
        
        public ClientUserAddResult(ClientUserAdditionItem[] AddedClientDetailsList, int NumberAdded) {
            this.AddedClientDetailsList = AddedClientDetailsList;
            this.NumberAdded = NumberAdded;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ClientUserDeletionRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ClientUserDeletionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
        public ClientUserDeletionItem[] ClientIdentifierList;
        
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Password;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Username;
        
        public ClientUserDeletionRequest() {
        }
        
        public ClientUserDeletionRequest(ClientUserDeletionItem[] ClientIdentifierList, string BrarozoAccountIdentifier, string BrarozoClientType, string BrarozoInternalId, string BrarozoVisibleId, string Password, string Username) {
            this.ClientIdentifierList = ClientIdentifierList;
            this.BrarozoAccountIdentifier = BrarozoAccountIdentifier;
            this.BrarozoClientType = BrarozoClientType;
            this.BrarozoInternalId = BrarozoInternalId;
            this.BrarozoVisibleId = BrarozoVisibleId;
            this.Password = Password;
            this.Username = Username;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ClientUserDeletionResult", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ClientUserDeletionResult {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
        public ClientUserDeletionItem[] DeletedClientIdentifierList;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public int NumberDeleted;
        
        public ClientUserDeletionResult() {
        }
        
        public ClientUserDeletionResult(ClientUserDeletionItem[] DeletedClientIdentifierList, int NumberDeleted) {
            this.DeletedClientIdentifierList = DeletedClientIdentifierList;
            this.NumberDeleted = NumberDeleted;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendFileNotification", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SendFileNotificationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public string[] FileIdentifier;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Username;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BrarozoInternalId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string brarozoClientType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BrarozoVisibleId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientIdentifier;
        
        public SendFileNotificationRequest() {
        }
        
        public SendFileNotificationRequest(string[] FileIdentifier, string Username, string Password, string BrarozoInternalId, string brarozoClientType, string BrarozoVisibleId, string ClientIdentifier) {
            this.FileIdentifier = FileIdentifier;
            this.Username = Username;
            this.Password = Password;
            this.BrarozoInternalId = BrarozoInternalId;
            this.brarozoClientType = brarozoClientType;
            this.BrarozoVisibleId = BrarozoVisibleId;
            this.ClientIdentifier = ClientIdentifier;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NotificationRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class NotificationRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BrarozoAccountIdentifier;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public int NumberToFetch;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Password;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserName;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public Vendor VendorName;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string VendorVersion;
        
        public NotificationRequest() {
        }
        
        public NotificationRequest(string BrarozoAccountIdentifier, int NumberToFetch, string Password, string UserName, Vendor VendorName, string VendorVersion) {
            this.BrarozoAccountIdentifier = BrarozoAccountIdentifier;
            this.NumberToFetch = NumberToFetch;
            this.Password = Password;
            this.UserName = UserName;
            this.VendorName = VendorName;
            this.VendorVersion = VendorVersion;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DismissNotificationRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class DismissNotificationRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string BatchId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BrarozoAccountIdentifier;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Password;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserName;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public Vendor VendorName;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string VendorVersion;
        
        public DismissNotificationRequest() {
        }
        
        public DismissNotificationRequest(string BatchId, string BrarozoAccountIdentifier, string Password, string UserName, Vendor VendorName, string VendorVersion) {
            this.BatchId = BatchId;
            this.BrarozoAccountIdentifier = BrarozoAccountIdentifier;
            this.Password = Password;
            this.UserName = UserName;
            this.VendorName = VendorName;
            this.VendorVersion = VendorVersion;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddMetadataRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class AddMetadataRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string FileIdentifier;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BrarozoAccountIdentifier;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
        public DFMetadata[] MetadataToAdd;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Password;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Username;
        
        public AddMetadataRequest() {
        }
        
        public AddMetadataRequest(string FileIdentifier, string BrarozoAccountIdentifier, DFMetadata[] MetadataToAdd, string Password, string Username) {
            this.FileIdentifier = FileIdentifier;
            this.BrarozoAccountIdentifier = BrarozoAccountIdentifier;
            this.MetadataToAdd = MetadataToAdd;
            this.Password = Password;
            this.Username = Username;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UploadFile2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public UploadFile2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public UploadFile2Response Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((UploadFile2Response)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UploadFile3CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public UploadFile3CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public FileUploadResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((FileUploadResult)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
