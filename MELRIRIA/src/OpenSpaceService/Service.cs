using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace MELRIRIA.OpenSpaceService
{
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    public class fileStatus : object, INotifyPropertyChanged
    {

        private string guidField;

        private System.DateTime lastUpdatedField;

        private bool lastUpdatedFieldSpecified;

        private eChecklistStatus statusField;

        private bool statusFieldSpecified;

        [XmlElementAttribute(Order = 0)]
        public string Guid
        {
            get
            {
                return this.guidField;
            }
            set
            {
                this.guidField = value;
                this.RaisePropertyChanged("Guid");
            }
        }

        [XmlElementAttribute(Order = 1)]
        public System.DateTime LastUpdated
        {
            get
            {
                return this.lastUpdatedField;
            }
            set
            {
                this.lastUpdatedField = value;
                this.RaisePropertyChanged("LastUpdated");
            }
        }

        [XmlIgnoreAttribute()]
        public bool LastUpdatedSpecified
        {
            get
            {
                return this.lastUpdatedFieldSpecified;
            }
            set
            {
                this.lastUpdatedFieldSpecified = value;
                this.RaisePropertyChanged("LastUpdatedSpecified");
            }
        }

        [XmlElementAttribute(Order = 2)]
        public eChecklistStatus Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
                this.RaisePropertyChanged("Status");
            }
        }

        [XmlIgnoreAttribute()]
        public bool StatusSpecified
        {
            get
            {
                return this.statusFieldSpecified;
            }
            set
            {
                this.statusFieldSpecified = value;
                this.RaisePropertyChanged("StatusSpecified");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            var propertyChanged = PropertyChanged;

            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [MessageContract(IsWrapped = false)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class UploadFile2Response
    {

        public UploadFile2Response()
        {
        }
    }

    [MessageContract(WrapperName = "RemoteFileInfo2", WrapperNamespace = "http://tempuri.org/",
        IsWrapped = true)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class RemoteFileInfo2
    {

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public System.Nullable<System.DateTime> AnyChangeDateTime;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string ApprovalType;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public string BatchID;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public eChecklistStatus ChecklistStatus;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string ClientCompanyId;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public bool ClientConsentGiven;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string ClientReference;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public System.Nullable<System.DateTime> ContentModifiedDateTime;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public bool CreateClientUserIfRequired;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string CustomApprovalMessage;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string Description;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlArray(IsNullable = true)]
        [XmlArrayItem(Namespace = "http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
        public ClientUserData[] EApprovalUsers;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public int FileCount;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string FileDescription;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string FileName;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string GUID;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string BrarozoAccountIdentifier;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public bool IsNew;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public long Length;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string Location;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string Metadata;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlArray(IsNullable = true)]
        [XmlArrayItem(Namespace = "http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
        public DFMetadata[] Metadata2;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string Name;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string ParentGUID;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string PartnerIdentifier;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string Password;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public bool PublicAccess;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public bool RequireEApprovalAllUsers;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string StatusChangeCallBackURL;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public UploadType UploadType;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string UploadedFileId;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string Username;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public System.Nullable<Vendor> VendorCreatorID;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string VendorVersion;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public bool clientUserDefaultNotificationOption;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string clientUserEmail;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string clientUserFirstName;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string clientUserJobTitle;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string clientUserLastName;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public bool clientUserOverrideDefaultNotificationOption;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public clientOverideEmail clientUserOverrideDefaultNotificationOption2;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string contentType;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public bool eApprovalUpload;

        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public System.IO.Stream FileByteStream;

        public RemoteFileInfo2()
        {
        }

        public RemoteFileInfo2(System.Nullable<System.DateTime> AnyChangeDateTime, string ApprovalType,
            string BatchID, eChecklistStatus ChecklistStatus, string ClientCompanyId, bool ClientConsentGiven,
            string ClientReference, System.Nullable<System.DateTime> ContentModifiedDateTime,
            bool CreateClientUserIfRequired, string CustomApprovalMessage, string Description,
            ClientUserData[] EApprovalUsers, int FileCount, string FileDescription, string FileName,
            string GUID, string BrarozoAccountIdentifier, bool IsNew, long Length, string Location,
            string Metadata, DFMetadata[] Metadata2, string Name, string ParentGUID, string PartnerIdentifier,
            string Password, bool PublicAccess, bool RequireEApprovalAllUsers, string StatusChangeCallBackURL,
            UploadType UploadType, string UploadedFileId, string Username, System.Nullable<Vendor> VendorCreatorID,
            string VendorVersion, bool clientUserDefaultNotificationOption, string clientUserEmail, string clientUserFirstName,
            string clientUserJobTitle, string clientUserLastName, bool clientUserOverrideDefaultNotificationOption,
            clientOverideEmail clientUserOverrideDefaultNotificationOption2, string contentType,
            bool eApprovalUpload, System.IO.Stream FileByteStream)
        {
            this.AnyChangeDateTime = AnyChangeDateTime;
            this.ApprovalType = ApprovalType;
            this.BatchID = BatchID;
            this.ChecklistStatus = ChecklistStatus;
            this.ClientCompanyId = ClientCompanyId;
            this.ClientConsentGiven = ClientConsentGiven;
            this.ClientReference = ClientReference;
            this.ContentModifiedDateTime = ContentModifiedDateTime;
            this.CreateClientUserIfRequired = CreateClientUserIfRequired;
            this.CustomApprovalMessage = CustomApprovalMessage;
            this.Description = Description;
            this.EApprovalUsers = EApprovalUsers;
            this.FileCount = FileCount;
            this.FileDescription = FileDescription;
            this.FileName = FileName;
            this.GUID = GUID;
            this.BrarozoAccountIdentifier = BrarozoAccountIdentifier;
            this.IsNew = IsNew;
            this.Length = Length;
            this.Location = Location;
            this.Metadata = Metadata;
            this.Metadata2 = Metadata2;
            this.Name = Name;
            this.ParentGUID = ParentGUID;
            this.PartnerIdentifier = PartnerIdentifier;
            this.Password = Password;
            this.PublicAccess = PublicAccess;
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
            this.FileByteStream = FileByteStream;
        }
    }

    [MessageContract(WrapperName = "SpecificFileInformationRequest", WrapperNamespace = "http://tempuri.org/",
        IsWrapped = true)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class SpecificFileInformationRequest
    {

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlArray(IsNullable = true)]
        [XmlArrayItem("guid", Namespace = "http://schemas.microsoft.com/2003/10/Serialization/Arrays",
            IsNullable = false)]
        public string[] Guids;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string Password;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlElement(IsNullable = true)]
        public string Username;

        public SpecificFileInformationRequest()
        {
        }

        public SpecificFileInformationRequest(string[] Guids, string Password, string Username)
        {
            this.Guids = Guids;
            this.Password = Password;
            this.Username = Username;
        }
    }

    [MessageContract(WrapperName = "SpecificFileInformationResult", WrapperNamespace = "http://tempuri.org/",
        IsWrapped = true)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class SpecificFileInformationResult
    {

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [XmlArray(IsNullable = true)]
        [XmlArrayItem(Namespace = "http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
        public fileStatus[] FileStatuses;

        public SpecificFileInformationResult()
        {
        }

        public SpecificFileInformationResult(fileStatus[] FileStatuses)
        {
            this.FileStatuses = FileStatuses;
        }
    }

    [MessageContract(WrapperName = "FileUploadResult", WrapperNamespace = "http://tempuri.org/",
        IsWrapped = true)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class FileUploadResult
    {

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public bool Success;

        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public string ClientCompanyIdentifier;

        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 1)]
        public string FileIdentifier;

        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 2)]
        [XmlElement(IsNullable = true)]
        public string FileName;

        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 3)]
        public long FileSize;

        public FileUploadResult()
        {
        }

        public FileUploadResult(bool Success, string ClientCompanyIdentifier, string FileIdentifier,
            string FileName, long FileSize)
        {
            this.Success = Success;
            this.ClientCompanyIdentifier = ClientCompanyIdentifier;
            this.FileIdentifier = FileIdentifier;
            this.FileName = FileName;
            this.FileSize = FileSize;
        }
    }
}
