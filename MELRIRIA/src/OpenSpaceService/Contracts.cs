/*
 * XmlSerializer data shapes for the OpenSpace service: two classes of public fields and several
 * enums. Each is mapped by XmlType into the contracts namespace, so the serialized XML uses the
 * names the service's data contracts expect.
 */
namespace MELRIRIA.OpenSpaceService {

    /// <summary>A key/value pair of file metadata sent with an upload.</summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    public class DFMetadata {

        /// <summary>
        /// Public fields are written as elements named key and value; either string may be null.
        /// </summary>
        public string key;

        public string value;
    }

    /// <summary>A client user asked to approve an e-approval upload.</summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    public class ClientUserData {

        public int PersonId;

        public bool ReceiveNotifications;

        public bool RequestEApproval;

        /// <summary>
        /// A plain string; any structure inside it is neither built nor parsed here.
        /// </summary>
        public string eSignFields;
    }

    /// <summary>
    /// XmlSerializer writes enum values by member name, not by number, so renaming Archive or
    /// EApproval changes the XML that is sent.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    public enum UploadType {

        Archive,

        EApproval,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    public enum clientOverideEmail {

        SendMessages,

        DontSend,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    public enum eChecklistStatusFromPS {

        /// <summary>
        /// None is the only member, so it is the only value that can be written by name.
        /// </summary>
        None,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    public enum eChecklistStatus {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    public enum Vendor {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    public enum NotificationType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    public enum ReSendEmailType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    public enum InformationMode {
    }
}
