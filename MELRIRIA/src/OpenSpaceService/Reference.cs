namespace MELRIRIA.OpenSpaceService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class DeleteRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string FileIdentifier;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BrarozoAccountIdentifier;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public bool MoveToTrash;
        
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
        
        public DeleteRequest() {
        }
        
        public DeleteRequest(string FileIdentifier, string BrarozoAccountIdentifier, bool MoveToTrash, string PartnerIdentifier, string Password, string Username, string VendorVersion) {
            this.FileIdentifier = FileIdentifier;
            this.BrarozoAccountIdentifier = BrarozoAccountIdentifier;
            this.MoveToTrash = MoveToTrash;
            this.PartnerIdentifier = PartnerIdentifier;
            this.Password = Password;
            this.Username = Username;
            this.VendorVersion = VendorVersion;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteRequestResult", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class DeleteRequestResult {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public bool DeletionSuccessful;
        
        public DeleteRequestResult() {
        }
        
        public DeleteRequestResult(bool DeletionSuccessful) {
            this.DeletionSuccessful = DeletionSuccessful;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ClientInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string clientCompanyIdentifierField;
        
        private string clientNameField;
        
        private string clientStatusField;
        
        private string brarozoClientTypeField;
        
        private string brarozoInternalIdField;
        
        private string brarozoVisibleIdField;
        
        private bool eApprovalClientConsentGivenField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string ClientName {
            get {
                return this.clientNameField;
            }
            set {
                this.clientNameField = value;
                this.RaisePropertyChanged("ClientName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string ClientStatus {
            get {
                return this.clientStatusField;
            }
            set {
                this.clientStatusField = value;
                this.RaisePropertyChanged("ClientStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string BrarozoClientType {
            get {
                return this.brarozoClientTypeField;
            }
            set {
                this.brarozoClientTypeField = value;
                this.RaisePropertyChanged("BrarozoClientType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string BrarozoInternalId {
            get {
                return this.brarozoInternalIdField;
            }
            set {
                this.brarozoInternalIdField = value;
                this.RaisePropertyChanged("BrarozoInternalId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string BrarozoVisibleId {
            get {
                return this.brarozoVisibleIdField;
            }
            set {
                this.brarozoVisibleIdField = value;
                this.RaisePropertyChanged("BrarozoVisibleId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool eApprovalClientConsentGiven {
            get {
                return this.eApprovalClientConsentGivenField;
            }
            set {
                this.eApprovalClientConsentGivenField = value;
                this.RaisePropertyChanged("eApprovalClientConsentGiven");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ClientInformationRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ClientInformationRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public bool AllClientsForAccount;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientCompanyId;
        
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
        
        public ClientInformationRequest() {
        }
        
        public ClientInformationRequest(bool AllClientsForAccount, string ClientCompanyId, string BrarozoAccountIdentifier, string BrarozoClientType, string BrarozoInternalId, string BrarozoVisibleId, string Password, string Username) {
            this.AllClientsForAccount = AllClientsForAccount;
            this.ClientCompanyId = ClientCompanyId;
            this.BrarozoAccountIdentifier = BrarozoAccountIdentifier;
            this.BrarozoClientType = BrarozoClientType;
            this.BrarozoInternalId = BrarozoInternalId;
            this.BrarozoVisibleId = BrarozoVisibleId;
            this.Password = Password;
            this.Username = Username;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SearchCriteria : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ClientSearchCriteria searchKeyField;
        
        private string searchValueField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ClientSearchCriteria SearchKey {
            get {
                return this.searchKeyField;
            }
            set {
                this.searchKeyField = value;
                this.RaisePropertyChanged("SearchKey");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string SearchValue {
            get {
                return this.searchValueField;
            }
            set {
                this.searchValueField = value;
                this.RaisePropertyChanged("SearchValue");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ClientSearchRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ClientSearchRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Password;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
        public SearchCriteria[] SearchCriteriaList;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Username;
        
        public ClientSearchRequest() {
        }
        
        public ClientSearchRequest(string Password, SearchCriteria[] SearchCriteriaList, string Username) {
            this.Password = Password;
            this.SearchCriteriaList = SearchCriteriaList;
            this.Username = Username;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateClientRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CreateClientRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientName;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientReference;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public bool EmailNotificationsOn;
        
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
        
        public CreateClientRequest() {
        }
        
        public CreateClientRequest(string ClientName, string ClientReference, bool EmailNotificationsOn, string PartnerIdentifier, string Password, string Username, string VendorVersion) {
            this.ClientName = ClientName;
            this.ClientReference = ClientReference;
            this.EmailNotificationsOn = EmailNotificationsOn;
            this.PartnerIdentifier = PartnerIdentifier;
            this.Password = Password;
            this.Username = Username;
            this.VendorVersion = VendorVersion;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSiteStatusResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetSiteStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetSiteStatusResult;
        
        public GetSiteStatusResponse() {
        }
        
        public GetSiteStatusResponse(string GetSiteStatusResult) {
            this.GetSiteStatusResult = GetSiteStatusResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UserInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool canApproveField;
        
        private string clientCompanyIdentifierField;
        
        private string clientUserIdentifierField;
        
        private string emailField;
        
        private string firstNameField;
        
        private int idField;
        
        private string jobTitleField;
        
        private string lastNameField;
        
        private bool receiveNotificationsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool CanApprove {
            get {
                return this.canApproveField;
            }
            set {
                this.canApproveField = value;
                this.RaisePropertyChanged("CanApprove");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ClientCompanyIdentifier {
            get {
                return this.clientCompanyIdentifierField;
            }
            set {
                this.clientCompanyIdentifierField = value;
                this.RaisePropertyChanged("ClientCompanyIdentifier");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string ClientUserIdentifier {
            get {
                return this.clientUserIdentifierField;
            }
            set {
                this.clientUserIdentifierField = value;
                this.RaisePropertyChanged("ClientUserIdentifier");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
                this.RaisePropertyChanged("Email");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
                this.RaisePropertyChanged("FirstName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("Id");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string JobTitle {
            get {
                return this.jobTitleField;
            }
            set {
                this.jobTitleField = value;
                this.RaisePropertyChanged("JobTitle");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
                this.RaisePropertyChanged("LastName");
            }
        }
        
        public string FullName {
            get {
                return this.firstNameField + " " + this.lastNameField;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool ReceiveNotifications {
            get {
                return this.receiveNotificationsField;
            }
            set {
                this.receiveNotificationsField = value;
                this.RaisePropertyChanged("ReceiveNotifications");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ClientUserAdditionItem : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string clientCompanyIdentifierField;
        
        private string emailField;
        
        private int errorCodeField;
        
        private bool errorCodeFieldSpecified;
        
        private string errorMessageField;
        
        private string firstNameField;
        
        private string jobTitleField;
        
        private string lastNameField;
        
        private bool receiveNotificationsField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
                this.RaisePropertyChanged("Email");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int ErrorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
                this.RaisePropertyChanged("ErrorCode");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ErrorCodeSpecified {
            get {
                return this.errorCodeFieldSpecified;
            }
            set {
                this.errorCodeFieldSpecified = value;
                this.RaisePropertyChanged("ErrorCodeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
                this.RaisePropertyChanged("ErrorMessage");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
                this.RaisePropertyChanged("FirstName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string JobTitle {
            get {
                return this.jobTitleField;
            }
            set {
                this.jobTitleField = value;
                this.RaisePropertyChanged("JobTitle");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
                this.RaisePropertyChanged("LastName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool ReceiveNotifications {
            get {
                return this.receiveNotificationsField;
            }
            set {
                this.receiveNotificationsField = value;
                this.RaisePropertyChanged("ReceiveNotifications");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ClientUserAddRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ClientUserAddRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
        public ClientUserAdditionItem[] ClientDetailsList;
        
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
        
        public ClientUserAddRequest() {
        }
        
        public ClientUserAddRequest(ClientUserAdditionItem[] ClientDetailsList, string BrarozoAccountIdentifier, string BrarozoClientType, string BrarozoInternalId, string BrarozoVisibleId, string Password, string Username) {
            this.ClientDetailsList = ClientDetailsList;
            this.BrarozoAccountIdentifier = BrarozoAccountIdentifier;
            this.BrarozoClientType = BrarozoClientType;
            this.BrarozoInternalId = BrarozoInternalId;
            this.BrarozoVisibleId = BrarozoVisibleId;
            this.Password = Password;
            this.Username = Username;
        }
    }
}
