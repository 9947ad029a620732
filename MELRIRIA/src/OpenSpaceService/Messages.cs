/*
 * Message contracts for several OpenSpace operations. Wrapped contracts place their body inside an
 * element named by WrapperName in the tempuri.org namespace. The IsWrapped=false contracts have no
 * wrapper and, having no members, send an empty body. Several results carry their data in SOAP
 * header fields, which MessageHeaderBehavior copies into these fields after the reply is read.
 */
namespace MELRIRIA.OpenSpaceService {

    [System.ServiceModel.MessageContractAttribute(WrapperName="Test", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class TestRequest {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="TestResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class TestResponse {

        /// <summary>
        /// IsNullable=true makes a null TestResult go out as an element marked xsi:nil instead of
        /// being left out.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TestResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSiteStatus", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetSiteStatusRequest {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateClientResult", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CreateClientResult {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string ClientCompanyIdentifier;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ClientSearchResult", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ClientSearchResult {

        /// <summary>
        /// An array carried in a header; it is read from the header element named SearchResultList.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public ClientInfo[] SearchResultList;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ClientInformationResult", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ClientInformationResult {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public ClientInfo[] clientInformationList;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="UserInformationResult", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class UserInformationResult {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UserInfo[] UserInfoList;
    }

    /// <summary>
    /// No wrapper and no members, so the reply body is empty and the type only marks that the
    /// operation completed.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendFileNotificationResponse {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="NotificationResult", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class NotificationResult {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DismissNotificationsResponse {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AddFileMetadataResponse {
    }
}
