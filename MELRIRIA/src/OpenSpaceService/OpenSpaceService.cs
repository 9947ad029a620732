using System;
namespace MELRIRIA.OpenSpaceService {
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.ComponentModel;
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    public class FileInformation2 : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool accountUploadedFileField;
        
        private bool accountUploadedFileFieldSpecified;
        
        private string fileDescriptionField;
        
        private string fileIdentifierField;
        
        private string fileNameField;
        
        private long fileSizeField;
        
        private bool fileSizeFieldSpecified;
        
        private string brarozoClientNameField;
        
        private string brarozoClientTypeField;
        
        private string brarozoInternalIdField;
        
        private string brarozoVisibleIdField;
        
        private string partnerIdentifierField;
        
        private string partnerReferenceField;
        
        private string uploadedByField;
        
        private string uploadedByAccountField;
        
        private bool eApprovalClientConsentGivenField;
        
        private bool eApprovalClientConsentGivenFieldSpecified;
        
        private string eApprovalCustomSigningStatmentField;
        
        private bool eApprovalDocumentField;
        
        private bool eApprovalDocumentFieldSpecified;
        
        private System.Nullable<System.DateTime> eApprovalLastActivityField;
        
        private bool eApprovalLastActivityFieldSpecified;
        
        private string eApprovalLastActivityUserField;
        
        private string eApprovalRejectionReasonField;
        
        private string eApprovalStatusField;
        
        private string eApprovalTypeField;
        
        private System.Nullable<System.DateTime> uploadDateTimeField;
        
        private bool uploadDateTimeFieldSpecified;
        
        private DFMetadata[] metadataField;
        
        private string vendorCreatorIdField;
        
        private System.Nullable<System.DateTime> contentModifiedDateTimeField;
        
        private bool contentModifiedDateTimeFieldSpecified;
        
        private System.Nullable<System.DateTime> anyChangeDateTimeField;
        
        private bool anyChangeDateTimeFieldSpecified;
        
        private System.Nullable<DocumentType> documentTypeField;
        
        private bool documentTypeFieldSpecified;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool AccountUploadedFile {
            get {
                return this.accountUploadedFileField;
            }
            set {
                this.accountUploadedFileField = value;
                this.RaisePropertyChanged("AccountUploadedFile");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AccountUploadedFileSpecified {
            get {
                return this.accountUploadedFileFieldSpecified;
            }
            set {
                this.accountUploadedFileFieldSpecified = value;
                this.RaisePropertyChanged("AccountUploadedFileSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string FileDescription {
            get {
                return this.fileDescriptionField;
            }
            set {
                this.fileDescriptionField = value;
                this.RaisePropertyChanged("FileDescription");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string FileIdentifier {
            get {
                return this.fileIdentifierField;
            }
            set {
                this.fileIdentifierField = value;
                this.RaisePropertyChanged("FileIdentifier");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
                this.RaisePropertyChanged("FileName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public long FileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
                this.RaisePropertyChanged("FileSize");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string BrarozoClientName {
            get {
                return this.brarozoClientNameField;
            }
            set {
                this.brarozoClientNameField = value;
                this.RaisePropertyChanged("BrarozoClientName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string BrarozoClientType {
            get {
                return this.brarozoClientTypeField;
            }
            set {
                this.brarozoClientTypeField = value;
                this.RaisePropertyChanged("BrarozoClientType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string BrarozoInternalId {
            get {
                return this.brarozoInternalIdField;
            }
            set {
                this.brarozoInternalIdField = value;
                this.RaisePropertyChanged("BrarozoInternalId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string BrarozoVisibleId {
            get {
                return this.brarozoVisibleIdField;
            }
            set {
                this.brarozoVisibleIdField = value;
                this.RaisePropertyChanged("BrarozoVisibleId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string PartnerIdentifier {
            get {
                return this.partnerIdentifierField;
            }
            set {
                this.partnerIdentifierField = value;
                this.RaisePropertyChanged("PartnerIdentifier");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string PartnerReference {
            get {
                return this.partnerReferenceField;
            }
            set {
                this.partnerReferenceField = value;
                this.RaisePropertyChanged("PartnerReference");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public string UploadedBy {
            get {
                return this.uploadedByField;
            }
            set {
                this.uploadedByField = value;
                this.RaisePropertyChanged("UploadedBy");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public string UploadedByAccount {
            get {
                return this.uploadedByAccountField;
            }
            set {
                this.uploadedByAccountField = value;
                this.RaisePropertyChanged("UploadedByAccount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public bool eApprovalClientConsentGiven {
            get {
                return this.eApprovalClientConsentGivenField;
            }
            set {
                this.eApprovalClientConsentGivenField = value;
                this.RaisePropertyChanged("eApprovalClientConsentGiven");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eApprovalClientConsentGivenSpecified {
            get {
                return this.eApprovalClientConsentGivenFieldSpecified;
            }
            set {
                this.eApprovalClientConsentGivenFieldSpecified = value;
                this.RaisePropertyChanged("eApprovalClientConsentGivenSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public string eApprovalCustomSigningStatment {
            get {
                return this.eApprovalCustomSigningStatmentField;
            }
            set {
                this.eApprovalCustomSigningStatmentField = value;
                this.RaisePropertyChanged("eApprovalCustomSigningStatment");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public bool eApprovalDocument {
            get {
                return this.eApprovalDocumentField;
            }
            set {
                this.eApprovalDocumentField = value;
                this.RaisePropertyChanged("eApprovalDocument");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eApprovalDocumentSpecified {
            get {
                return this.eApprovalDocumentFieldSpecified;
            }
            set {
                this.eApprovalDocumentFieldSpecified = value;
                this.RaisePropertyChanged("eApprovalDocumentSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public System.Nullable<System.DateTime> eApprovalLastActivity {
            get {
                return this.eApprovalLastActivityField;
            }
            set {
                this.eApprovalLastActivityField = value;
                this.RaisePropertyChanged("eApprovalLastActivity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eApprovalLastActivitySpecified {
            get {
                return this.eApprovalLastActivityFieldSpecified;
            }
            set {
                this.eApprovalLastActivityFieldSpecified = value;
                this.RaisePropertyChanged("eApprovalLastActivitySpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public string eApprovalLastActivityUser {
            get {
                return this.eApprovalLastActivityUserField;
            }
            set {
                this.eApprovalLastActivityUserField = value;
                this.RaisePropertyChanged("eApprovalLastActivityUser");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=18)]
        public string eApprovalRejectionReason {
            get {
                return this.eApprovalRejectionReasonField;
            }
            set {
                this.eApprovalRejectionReasonField = value;
                this.RaisePropertyChanged("eApprovalRejectionReason");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=19)]
        public string eApprovalStatus {
            get {
                return this.eApprovalStatusField;
            }
            set {
                this.eApprovalStatusField = value;
                this.RaisePropertyChanged("eApprovalStatus");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=20)]
        public string eApprovalType {
            get {
                return this.eApprovalTypeField;
            }
            set {
                this.eApprovalTypeField = value;
                this.RaisePropertyChanged("eApprovalType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=21)]
        public System.Nullable<System.DateTime> uploadDateTime {
            get {
                return this.uploadDateTimeField;
            }
            set {
                this.uploadDateTimeField = value;
                this.RaisePropertyChanged("uploadDateTime");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=22)]
        public DFMetadata[] Metadata {
            get {
                return this.metadataField;
            }
            set {
                this.metadataField = value;
                this.RaisePropertyChanged("Metadata");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=23)]
        public string VendorCreatorId {
            get {
                return this.vendorCreatorIdField;
            }
            set {
                this.vendorCreatorIdField = value;
                this.RaisePropertyChanged("VendorCreatorId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=24)]
        public System.Nullable<System.DateTime> ContentModifiedDateTime {
            get {
                return this.contentModifiedDateTimeField;
            }
            set {
                this.contentModifiedDateTimeField = value;
                this.RaisePropertyChanged("ContentModifiedDateTime");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=25)]
        public System.Nullable<System.DateTime> AnyChangeDateTime {
            get {
                return this.anyChangeDateTimeField;
            }
            set {
                this.anyChangeDateTimeField = value;
                this.RaisePropertyChanged("AnyChangeDateTime");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=26)]
        public System.Nullable<DocumentType> DocumentType {
            get {
                return this.documentTypeField;
            }
            set {
                this.documentTypeField = value;
                this.RaisePropertyChanged("DocumentType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DocumentTypeSpecified {
            get {
                return this.documentTypeFieldSpecified;
            }
            set {
                this.documentTypeFieldSpecified = value;
                this.RaisePropertyChanged("DocumentTypeSpecified");
            }
        }
        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="FileInformationRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FileInformationRequest {
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientCompanyId;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public int FileCount_Account;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public int FileCount_Company;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BrarozoAccountIdentifier;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BrarozoClientType;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BrarozoInternalId;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BrarozoVisibleId;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Password;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Username;
        
        /// <remarks/>
        public FileInformationRequest() {
        }
        
        /// <remarks/>
        public FileInformationRequest(string ClientCompanyId, int FileCount_Account, int FileCount_Company, string BrarozoAccountIdentifier, string BrarozoClientType, string BrarozoInternalId, string BrarozoVisibleId, string Password, string Username) {
            this.ClientCompanyId = ClientCompanyId;
            this.FileCount_Account = FileCount_Account;
            this.FileCount_Company = FileCount_Company;
            this.BrarozoAccountIdentifier = BrarozoAccountIdentifier;
            this.BrarozoClientType = BrarozoClientType;
            this.BrarozoInternalId = BrarozoInternalId;
            this.BrarozoVisibleId = BrarozoVisibleId;
            this.Password = Password;
            this.Username = Username;
        }
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="FileInformationResult", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FileInformationResult {
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientStatus;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public int TotalFileCountAccount;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public int TotalFileCountClient;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
        public FileInformation2[] fileUploadList;
        
        /// <remarks/>
        public FileInformationResult() {
        }
        
        /// <remarks/>
        public FileInformationResult(string ClientStatus, int TotalFileCountAccount, int TotalFileCountClient, FileInformation2[] fileUploadList) {
            this.ClientStatus = ClientStatus;
            this.TotalFileCountAccount = TotalFileCountAccount;
            this.TotalFileCountClient = TotalFileCountClient;
            this.fileUploadList = fileUploadList;
        }
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="UploadRequest3", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class UploadRequest3 {
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> AnyChangeDateTime;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ApprovalType;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string BatchID;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ChecklistIdToOverwrite;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientCompanyId;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public bool ClientConsentGiven;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientName;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientReference;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ContentModifiedDateTime;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public bool CreateClientUserIfRequired;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CustomApprovalMessage;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
        public ClientUserData[] EApprovalUsers;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public int FileCount;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileDescription;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileName;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BrarozoAccountIdentifier;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BrarozoClientInternalId;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BrarozoClientType;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public long Length;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
        public DFMetadata[] Metadata2;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PartnerIdentifier;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PartnerReference;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Password;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public bool RequireEApprovalAllUsers;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string StatusChangeCallBackURL;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UploadType UploadType;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UploadedFileId;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Username;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<Vendor> VendorCreatorID;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string VendorVersion;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public bool clientUserDefaultNotificationOption;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string clientUserEmail;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string clientUserFirstName;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string clientUserJobTitle;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string clientUserLastName;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public bool clientUserOverrideDefaultNotificationOption;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public clientOverideEmail clientUserOverrideDefaultNotificationOption2;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string contentType;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public bool eApprovalUpload;
        
        /// <remarks/>
        public UploadRequest3() {
        }
        
        /// <remarks/>
        public UploadRequest3(System.Nullable<System.DateTime> AnyChangeDateTime, string ApprovalType, string BatchID, string ChecklistIdToOverwrite, string ClientCompanyId, bool ClientConsentGiven, string ClientName, string ClientReference, System.Nullable<System.DateTime> ContentModifiedDateTime, bool CreateClientUserIfRequired, string CustomApprovalMessage, ClientUserData[] EApprovalUsers, int FileCount, string FileDescription, string FileName, string BrarozoAccountIdentifier, string BrarozoClientInternalId, string BrarozoClientType, long Length, DFMetadata[] Metadata2, string PartnerIdentifier, string PartnerReference, string Password, bool RequireEApprovalAllUsers, string StatusChangeCallBackURL, UploadType UploadType, string UploadedFileId, string Username, System.Nullable<Vendor> VendorCreatorID, string VendorVersion, bool clientUserDefaultNotificationOption, string clientUserEmail, string clientUserFirstName, string clientUserJobTitle, string clientUserLastName, bool clientUserOverrideDefaultNotificationOption, clientOverideEmail clientUserOverrideDefaultNotificationOption2, string contentType, bool eApprovalUpload) {
            this.AnyChangeDateTime = AnyChangeDateTime;
            this.ApprovalType = ApprovalType;
            this.BatchID = BatchID;
            this.ChecklistIdToOverwrite = ChecklistIdToOverwrite;
            this.ClientCompanyId = ClientCompanyId;
            this.ClientConsentGiven = ClientConsentGiven;
            this.ClientName = ClientName;
            this.ClientReference = ClientReference;
            this.ContentModifiedDateTime = ContentModifiedDateTime;
            this.CreateClientUserIfRequired = CreateClientUserIfRequired;
            this.CustomApprovalMessage = CustomApprovalMessage;
            this.EApprovalUsers = EApprovalUsers;
            this.FileCount = FileCount;
            this.FileDescription = FileDescription;
            this.FileName = FileName;
            this.BrarozoAccountIdentifier = BrarozoAccountIdentifier;
            this.BrarozoClientInternalId = BrarozoClientInternalId;
            this.BrarozoClientType = BrarozoClientType;
            this.Length = Length;
            this.Metadata2 = Metadata2;
            this.PartnerIdentifier = PartnerIdentifier;
            this.PartnerReference = PartnerReference;
            this.Password = Password;
            this.RequireEApprovalAllUsers = RequireEApprovalAllUsers;
            this.StatusChangeCallBackURL = StatusChangeCallBackURL;
            this.UploadType = UploadType;
            this.UploadedFileId = UploadedFileId;
            this.Username = Username;
            this.VendorCreatorID = VendorCreatorID;
            this.VendorVersion = VendorVersion;
            this.clientUserDefaultNotificationOption = clientUserDefaultNotificationOption;
            this.clientUserEmail = clientUserEmail;
            this.clientUserFirstName = clientUserFirstName;
            this.clientUserJobTitle = clientUserJobTitle;
            this.clientUserLastName = clientUserLastName;
            this.clientUserOverrideDefaultNotificationOption = clientUserOverrideDefaultNotificationOption;
            this.clientUserOverrideDefaultNotificationOption2 = clientUserOverrideDefaultNotificationOption2;
            this.contentType = contentType;
            this.eApprovalUpload = eApprovalUpload;
        }
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="FileUploadRequestResult", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FileUploadRequestResult {
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string ClientCompanyIdentifier;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string FileIdentifier;

        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UploadToken;
        
        /// <remarks/>
        public FileUploadRequestResult() {
        }
        
        /// <remarks/>
        public FileUploadRequestResult(string ClientCompanyIdentifier, string FileIdentifier, string UploadToken) {
            this.ClientCompanyIdentifier = ClientCompanyIdentifier;
            this.FileIdentifier = FileIdentifier;
            this.UploadToken = UploadToken;
        }
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="GenerateLoginToken", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GenerateLoginTokenRequest {
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Username;

        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Password;

        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PartnerIdentifier;
        
        /// <remarks/>
        public GenerateLoginTokenRequest() {
        }
        
        /// <remarks/>
        public GenerateLoginTokenRequest(string Username, string Password, string PartnerIdentifier) {
            this.Username = Username;
            this.Password = Password;
            this.PartnerIdentifier = PartnerIdentifier;
        }
    }
}
