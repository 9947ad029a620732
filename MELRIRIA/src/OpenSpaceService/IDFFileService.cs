#pragma warning disable 1591
namespace MELRIRIA.OpenSpaceService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="OpenSpaceService.IDFFileService")]
    public interface IDFFileService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/Test", ReplyAction="http://tempuri.org/IDFFileService/TestResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.TestResponse Test(MELRIRIA.OpenSpaceService.TestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/Test", ReplyAction="http://tempuri.org/IDFFileService/TestResponse")]
        System.IAsyncResult BeginTest(MELRIRIA.OpenSpaceService.TestRequest request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.TestResponse EndTest(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/UploadFile2", ReplyAction="http://tempuri.org/IDFFileService/UploadFile2Response")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFUserInvalid), Action="http://tempuri.org/IDFFileService/UploadFile2DFUserInvalidFault", Name="DFUserInvalid", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/UploadFile2DFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFNoUsersSetForClient), Action="http://tempuri.org/IDFFileService/UploadFile2DFNoUsersSetForClientFault", Name="DFNoUsersSetForClient", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.CreateCompanyFault), Action="http://tempuri.org/IDFFileService/UploadFile2CreateCompanyFaultFault", Name="CreateCompanyFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.AttachUserFault), Action="http://tempuri.org/IDFFileService/UploadFile2AttachUserFaultFault", Name="AttachUserFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/UploadFile2OpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/UploadFile2DFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFDocumentNotRelatedFault), Action="http://tempuri.org/IDFFileService/UploadFile2DFDocumentNotRelatedFaultFault", Name="DFDocumentNotRelatedFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFFileSizeNotValid), Action="http://tempuri.org/IDFFileService/UploadFile2DFFileSizeNotValidFault", Name="DFFileSizeNotValid", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFStorageFault), Action="http://tempuri.org/IDFFileService/UploadFile2DFStorageFaultFault", Name="DFStorageFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.UploadFile2Response UploadFile2(MELRIRIA.OpenSpaceService.RemoteFileInfo2 request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/UploadFile2", ReplyAction="http://tempuri.org/IDFFileService/UploadFile2Response")]
        System.IAsyncResult BeginUploadFile2(MELRIRIA.OpenSpaceService.RemoteFileInfo2 request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.UploadFile2Response EndUploadFile2(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/UploadFile3", ReplyAction="http://tempuri.org/IDFFileService/UploadFile3Response")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFUserInvalid), Action="http://tempuri.org/IDFFileService/UploadFile3DFUserInvalidFault", Name="DFUserInvalid", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFFileDoesNotExistFault), Action="http://tempuri.org/IDFFileService/UploadFile3DFFileDoesNotExistFaultFault", Name="DFFileDoesNotExistFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/UploadFile3DFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFFileSizeNotValid), Action="http://tempuri.org/IDFFileService/UploadFile3DFFileSizeNotValidFault", Name="DFFileSizeNotValid", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFDocumentNotRelatedFault), Action="http://tempuri.org/IDFFileService/UploadFile3DFDocumentNotRelatedFaultFault", Name="DFDocumentNotRelatedFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.CreateCompanyFault), Action="http://tempuri.org/IDFFileService/UploadFile3CreateCompanyFaultFault", Name="CreateCompanyFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/UploadFile3DFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFStorageFault), Action="http://tempuri.org/IDFFileService/UploadFile3DFStorageFaultFault", Name="DFStorageFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/UploadFile3OpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFNoUsersSetForClient), Action="http://tempuri.org/IDFFileService/UploadFile3DFNoUsersSetForClientFault", Name="DFNoUsersSetForClient", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.AttachUserFault), Action="http://tempuri.org/IDFFileService/UploadFile3AttachUserFaultFault", Name="AttachUserFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.FileUploadResult UploadFile3(MELRIRIA.OpenSpaceService.RemoteFileInfo2 request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/UploadFile3", ReplyAction="http://tempuri.org/IDFFileService/UploadFile3Response")]
        System.IAsyncResult BeginUploadFile3(MELRIRIA.OpenSpaceService.RemoteFileInfo2 request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.FileUploadResult EndUploadFile3(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/GetSpecificFileInformation", ReplyAction="http://tempuri.org/IDFFileService/GetSpecificFileInformationResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFUserInvalid), Action="http://tempuri.org/IDFFileService/GetSpecificFileInformationDFUserInvalidFault", Name="DFUserInvalid", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/GetSpecificFileInformationDFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/GetSpecificFileInformationOpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/GetSpecificFileInformationDFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFStorageFault), Action="http://tempuri.org/IDFFileService/GetSpecificFileInformationDFStorageFaultFault", Name="DFStorageFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.SpecificFileInformationResult GetSpecificFileInformation(MELRIRIA.OpenSpaceService.SpecificFileInformationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/GetSpecificFileInformation", ReplyAction="http://tempuri.org/IDFFileService/GetSpecificFileInformationResponse")]
        System.IAsyncResult BeginGetSpecificFileInformation(MELRIRIA.OpenSpaceService.SpecificFileInformationRequest request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.SpecificFileInformationResult EndGetSpecificFileInformation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/GetFilesInformationNoLimited", ReplyAction="http://tempuri.org/IDFFileService/GetFilesInformationNoLimitedResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/GetFilesInformationNoLimitedDFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFStorageFault), Action="http://tempuri.org/IDFFileService/GetFilesInformationNoLimitedDFStorageFaultFault", Name="DFStorageFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFDocumentNotRelatedFault), Action="http://tempuri.org/IDFFileService/GetFilesInformationNoLimitedDFDocumentNotRelatedFaultFault", Name="DFDocumentNotRelatedFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFUserInvalid), Action="http://tempuri.org/IDFFileService/GetFilesInformationNoLimitedDFUserInvalidFault", Name="DFUserInvalid", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/GetFilesInformationNoLimitedDFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/GetFilesInformationNoLimitedOpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.FileInformationResult GetFilesInformationNoLimited(MELRIRIA.OpenSpaceService.FileInformationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/GetFilesInformationNoLimited", ReplyAction="http://tempuri.org/IDFFileService/GetFilesInformationNoLimitedResponse")]
        System.IAsyncResult BeginGetFilesInformationNoLimited(MELRIRIA.OpenSpaceService.FileInformationRequest request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.FileInformationResult EndGetFilesInformationNoLimited(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/UploadFileRequest", ReplyAction="http://tempuri.org/IDFFileService/UploadFileRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFNoUsersSetForClient), Action="http://tempuri.org/IDFFileService/UploadFileRequestDFNoUsersSetForClientFault", Name="DFNoUsersSetForClient", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFFileSizeNotValid), Action="http://tempuri.org/IDFFileService/UploadFileRequestDFFileSizeNotValidFault", Name="DFFileSizeNotValid", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/UploadFileRequestOpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.CreateCompanyFault), Action="http://tempuri.org/IDFFileService/UploadFileRequestCreateCompanyFaultFault", Name="CreateCompanyFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.AttachUserFault), Action="http://tempuri.org/IDFFileService/UploadFileRequestAttachUserFaultFault", Name="AttachUserFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/UploadFileRequestDFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFStorageFault), Action="http://tempuri.org/IDFFileService/UploadFileRequestDFStorageFaultFault", Name="DFStorageFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFDocumentNotRelatedFault), Action="http://tempuri.org/IDFFileService/UploadFileRequestDFDocumentNotRelatedFaultFault", Name="DFDocumentNotRelatedFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFUserInvalid), Action="http://tempuri.org/IDFFileService/UploadFileRequestDFUserInvalidFault", Name="DFUserInvalid", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/UploadFileRequestDFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFFileTypeNotSupported), Action="http://tempuri.org/IDFFileService/UploadFileRequestDFFileTypeNotSupportedFault", Name="DFFileTypeNotSupported", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.FileUploadRequestResult UploadFileRequest(MELRIRIA.OpenSpaceService.UploadRequest3 request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/UploadFileRequest", ReplyAction="http://tempuri.org/IDFFileService/UploadFileRequestResponse")]
        System.IAsyncResult BeginUploadFileRequest(MELRIRIA.OpenSpaceService.UploadRequest3 request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.FileUploadRequestResult EndUploadFileRequest(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/UploadFileRequest2", ReplyAction="http://tempuri.org/IDFFileService/UploadFileRequest2Response")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFUserInvalid), Action="http://tempuri.org/IDFFileService/UploadFileRequest2DFUserInvalidFault", Name="DFUserInvalid", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/UploadFileRequest2DFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/UploadFileRequest2OpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/UploadFileRequest2DFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFStorageFault), Action="http://tempuri.org/IDFFileService/UploadFileRequest2DFStorageFaultFault", Name="DFStorageFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFDocumentNotRelatedFault), Action="http://tempuri.org/IDFFileService/UploadFileRequest2DFDocumentNotRelatedFaultFault", Name="DFDocumentNotRelatedFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFFileTypeNotSupported), Action="http://tempuri.org/IDFFileService/UploadFileRequest2DFFileTypeNotSupportedFault", Name="DFFileTypeNotSupported", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFNoUsersSetForClient), Action="http://tempuri.org/IDFFileService/UploadFileRequest2DFNoUsersSetForClientFault", Name="DFNoUsersSetForClient", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFFileSizeNotValid), Action="http://tempuri.org/IDFFileService/UploadFileRequest2DFFileSizeNotValidFault", Name="DFFileSizeNotValid", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.CreateCompanyFault), Action="http://tempuri.org/IDFFileService/UploadFileRequest2CreateCompanyFaultFault", Name="CreateCompanyFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.AttachUserFault), Action="http://tempuri.org/IDFFileService/UploadFileRequest2AttachUserFaultFault", Name="AttachUserFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.FileUploadRequestResult UploadFileRequest2(MELRIRIA.OpenSpaceService.UploadRequest3 request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/UploadFileRequest2", ReplyAction="http://tempuri.org/IDFFileService/UploadFileRequest2Response")]
        System.IAsyncResult BeginUploadFileRequest2(MELRIRIA.OpenSpaceService.UploadRequest3 request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.FileUploadRequestResult EndUploadFileRequest2(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/UploadFileComplete", ReplyAction="http://tempuri.org/IDFFileService/UploadFileCompleteResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/UploadFileCompleteDFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFNoUsersSetForClient), Action="http://tempuri.org/IDFFileService/UploadFileCompleteDFNoUsersSetForClientFault", Name="DFNoUsersSetForClient", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFDocumentNotRelatedFault), Action="http://tempuri.org/IDFFileService/UploadFileCompleteDFDocumentNotRelatedFaultFault", Name="DFDocumentNotRelatedFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/UploadFileCompleteDFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFStorageFault), Action="http://tempuri.org/IDFFileService/UploadFileCompleteDFStorageFaultFault", Name="DFStorageFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFUserInvalid), Action="http://tempuri.org/IDFFileService/UploadFileCompleteDFUserInvalidFault", Name="DFUserInvalid", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFFileTypeNotSupported), Action="http://tempuri.org/IDFFileService/UploadFileCompleteDFFileTypeNotSupportedFault", Name="DFFileTypeNotSupported", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFFileSizeNotValid), Action="http://tempuri.org/IDFFileService/UploadFileCompleteDFFileSizeNotValidFault", Name="DFFileSizeNotValid", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/UploadFileCompleteOpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.FileUploadResult UploadFileComplete(MELRIRIA.OpenSpaceService.UploadRequest3 request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/UploadFileComplete", ReplyAction="http://tempuri.org/IDFFileService/UploadFileCompleteResponse")]
        System.IAsyncResult BeginUploadFileComplete(MELRIRIA.OpenSpaceService.UploadRequest3 request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.FileUploadResult EndUploadFileComplete(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/GenerateLoginToken", ReplyAction="http://tempuri.org/IDFFileService/GenerateLoginTokenResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/GenerateLoginTokenDFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFDocumentNotRelatedFault), Action="http://tempuri.org/IDFFileService/GenerateLoginTokenDFDocumentNotRelatedFaultFault", Name="DFDocumentNotRelatedFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFUserInvalid), Action="http://tempuri.org/IDFFileService/GenerateLoginTokenDFUserInvalidFault", Name="DFUserInvalid", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/GenerateLoginTokenDFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFStorageFault), Action="http://tempuri.org/IDFFileService/GenerateLoginTokenDFStorageFaultFault", Name="DFStorageFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.GenerateLoginTokenResponse GenerateLoginToken(MELRIRIA.OpenSpaceService.GenerateLoginTokenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/GenerateLoginToken", ReplyAction="http://tempuri.org/IDFFileService/GenerateLoginTokenResponse")]
        System.IAsyncResult BeginGenerateLoginToken(MELRIRIA.OpenSpaceService.GenerateLoginTokenRequest request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.GenerateLoginTokenResponse EndGenerateLoginToken(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/ValidateLoginCredentials", ReplyAction="http://tempuri.org/IDFFileService/ValidateLoginCredentialsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/ValidateLoginCredentialsDFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/ValidateLoginCredentialsDFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.ValidateLoginCredentialsResponse ValidateLoginCredentials(MELRIRIA.OpenSpaceService.ValidateLoginCredentialsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/ValidateLoginCredentials", ReplyAction="http://tempuri.org/IDFFileService/ValidateLoginCredentialsResponse")]
        System.IAsyncResult BeginValidateLoginCredentials(MELRIRIA.OpenSpaceService.ValidateLoginCredentialsRequest request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.ValidateLoginCredentialsResponse EndValidateLoginCredentials(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/GetFilesInformation", ReplyAction="http://tempuri.org/IDFFileService/GetFilesInformationResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFDocumentNotRelatedFault), Action="http://tempuri.org/IDFFileService/GetFilesInformationDFDocumentNotRelatedFaultFault", Name="DFDocumentNotRelatedFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFStorageFault), Action="http://tempuri.org/IDFFileService/GetFilesInformationDFStorageFaultFault", Name="DFStorageFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/GetFilesInformationDFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFUserInvalid), Action="http://tempuri.org/IDFFileService/GetFilesInformationDFUserInvalidFault", Name="DFUserInvalid", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/GetFilesInformationDFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/GetFilesInformationOpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.FileInformationResult2 GetFilesInformation(MELRIRIA.OpenSpaceService.FileInformationRequest2 request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/GetFilesInformation", ReplyAction="http://tempuri.org/IDFFileService/GetFilesInformationResponse")]
        System.IAsyncResult BeginGetFilesInformation(MELRIRIA.OpenSpaceService.FileInformationRequest2 request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.FileInformationResult2 EndGetFilesInformation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/GetFilesInformationPageable", ReplyAction="http://tempuri.org/IDFFileService/GetFilesInformationPageableResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFStorageFault), Action="http://tempuri.org/IDFFileService/GetFilesInformationPageableDFStorageFaultFault", Name="DFStorageFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFDocumentNotRelatedFault), Action="http://tempuri.org/IDFFileService/GetFilesInformationPageableDFDocumentNotRelatedFaultFault", Name="DFDocumentNotRelatedFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/GetFilesInformationPageableDFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFUserInvalid), Action="http://tempuri.org/IDFFileService/GetFilesInformationPageableDFUserInvalidFault", Name="DFUserInvalid", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/GetFilesInformationPageableDFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/GetFilesInformationPageableOpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.FileInformationResult2 GetFilesInformationPageable(MELRIRIA.OpenSpaceService.FileInformationRequest3 request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/GetFilesInformationPageable", ReplyAction="http://tempuri.org/IDFFileService/GetFilesInformationPageableResponse")]
        System.IAsyncResult BeginGetFilesInformationPageable(MELRIRIA.OpenSpaceService.FileInformationRequest3 request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.FileInformationResult2 EndGetFilesInformationPageable(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/DownloadFileRequest", ReplyAction="http://tempuri.org/IDFFileService/DownloadFileRequestResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFUserInvalid), Action="http://tempuri.org/IDFFileService/DownloadFileRequestDFUserInvalidFault", Name="DFUserInvalid", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/DownloadFileRequestDFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFFileNotLinkedToAccount), Action="http://tempuri.org/IDFFileService/DownloadFileRequestDFFileNotLinkedToAccountFault", Name="DFFileNotLinkedToAccount", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFDocumentNotRelatedFault), Action="http://tempuri.org/IDFFileService/DownloadFileRequestDFDocumentNotRelatedFaultFault", Name="DFDocumentNotRelatedFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFStorageFault), Action="http://tempuri.org/IDFFileService/DownloadFileRequestDFStorageFaultFault", Name="DFStorageFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/DownloadFileRequestOpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/DownloadFileRequestDFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.DownloadRequestResult DownloadFileRequest(MELRIRIA.OpenSpaceService.DownloadRequest2 request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/DownloadFileRequest", ReplyAction="http://tempuri.org/IDFFileService/DownloadFileRequestResponse")]
        System.IAsyncResult BeginDownloadFileRequest(MELRIRIA.OpenSpaceService.DownloadRequest2 request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.DownloadRequestResult EndDownloadFileRequest(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/MultipleFileUploadNotification", ReplyAction="http://tempuri.org/IDFFileService/MultipleFileUploadNotificationResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/MultipleFileUploadNotificationOpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.MultipleFileUploadNotificationResponse MultipleFileUploadNotification(MELRIRIA.OpenSpaceService.MultipleFileUploadNotificationrequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/MultipleFileUploadNotification", ReplyAction="http://tempuri.org/IDFFileService/MultipleFileUploadNotificationResponse")]
        System.IAsyncResult BeginMultipleFileUploadNotification(MELRIRIA.OpenSpaceService.MultipleFileUploadNotificationrequest request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.MultipleFileUploadNotificationResponse EndMultipleFileUploadNotification(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/MultipleFileNotification", ReplyAction="http://tempuri.org/IDFFileService/MultipleFileNotificationResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/MultipleFileNotificationOpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/MultipleFileNotificationDFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/MultipleFileNotificationDFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.MultipleFileNotificationResponse MultipleFileNotification(MELRIRIA.OpenSpaceService.MultipleFileNotificationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/MultipleFileNotification", ReplyAction="http://tempuri.org/IDFFileService/MultipleFileNotificationResponse")]
        System.IAsyncResult BeginMultipleFileNotification(MELRIRIA.OpenSpaceService.MultipleFileNotificationRequest request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.MultipleFileNotificationResponse EndMultipleFileNotification(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/ReSendClientEmail", ReplyAction="http://tempuri.org/IDFFileService/ReSendClientEmailResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/ReSendClientEmailOpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/ReSendClientEmailDFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/ReSendClientEmailDFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.ReSendClientEmailResult ReSendClientEmail(MELRIRIA.OpenSpaceService.ReSendClientEmailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/ReSendClientEmail", ReplyAction="http://tempuri.org/IDFFileService/ReSendClientEmailResponse")]
        System.IAsyncResult BeginReSendClientEmail(MELRIRIA.OpenSpaceService.ReSendClientEmailRequest request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.ReSendClientEmailResult EndReSendClientEmail(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/DeleteFile", ReplyAction="http://tempuri.org/IDFFileService/DeleteFileResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFUserInvalid), Action="http://tempuri.org/IDFFileService/DeleteFileDFUserInvalidFault", Name="DFUserInvalid", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFDocumentNotRelatedFault), Action="http://tempuri.org/IDFFileService/DeleteFileDFDocumentNotRelatedFaultFault", Name="DFDocumentNotRelatedFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFStorageFault), Action="http://tempuri.org/IDFFileService/DeleteFileDFStorageFaultFault", Name="DFStorageFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/DeleteFileOpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFFileNotLinkedToAccount), Action="http://tempuri.org/IDFFileService/DeleteFileDFFileNotLinkedToAccountFault", Name="DFFileNotLinkedToAccount", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFNoPermissionToDelete), Action="http://tempuri.org/IDFFileService/DeleteFileDFNoPermissionToDeleteFault", Name="DFNoPermissionToDelete", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/DeleteFileDFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/DeleteFileDFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.DeleteRequestResult DeleteFile(MELRIRIA.OpenSpaceService.DeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/DeleteFile", ReplyAction="http://tempuri.org/IDFFileService/DeleteFileResponse")]
        System.IAsyncResult BeginDeleteFile(MELRIRIA.OpenSpaceService.DeleteRequest request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.DeleteRequestResult EndDeleteFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/GetClientInformation", ReplyAction="http://tempuri.org/IDFFileService/GetClientInformationResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFUserInvalid), Action="http://tempuri.org/IDFFileService/GetClientInformationDFUserInvalidFault", Name="DFUserInvalid", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFDocumentNotRelatedFault), Action="http://tempuri.org/IDFFileService/GetClientInformationDFDocumentNotRelatedFaultFault", Name="DFDocumentNotRelatedFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/GetClientInformationDFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/GetClientInformationOpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/GetClientInformationDFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFStorageFault), Action="http://tempuri.org/IDFFileService/GetClientInformationDFStorageFaultFault", Name="DFStorageFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.ClientInformationResult GetClientInformation(MELRIRIA.OpenSpaceService.ClientInformationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/GetClientInformation", ReplyAction="http://tempuri.org/IDFFileService/GetClientInformationResponse")]
        System.IAsyncResult BeginGetClientInformation(MELRIRIA.OpenSpaceService.ClientInformationRequest request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.ClientInformationResult EndGetClientInformation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/SearchClients", ReplyAction="http://tempuri.org/IDFFileService/SearchClientsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFDocumentNotRelatedFault), Action="http://tempuri.org/IDFFileService/SearchClientsDFDocumentNotRelatedFaultFault", Name="DFDocumentNotRelatedFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFUserInvalid), Action="http://tempuri.org/IDFFileService/SearchClientsDFUserInvalidFault", Name="DFUserInvalid", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/SearchClientsDFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/SearchClientsOpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/SearchClientsDFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFStorageFault), Action="http://tempuri.org/IDFFileService/SearchClientsDFStorageFaultFault", Name="DFStorageFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.ClientSearchResult SearchClients(MELRIRIA.OpenSpaceService.ClientSearchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/SearchClients", ReplyAction="http://tempuri.org/IDFFileService/SearchClientsResponse")]
        System.IAsyncResult BeginSearchClients(MELRIRIA.OpenSpaceService.ClientSearchRequest request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.ClientSearchResult EndSearchClients(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/CreateClient", ReplyAction="http://tempuri.org/IDFFileService/CreateClientResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFDocumentNotRelatedFault), Action="http://tempuri.org/IDFFileService/CreateClientDFDocumentNotRelatedFaultFault", Name="DFDocumentNotRelatedFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/CreateClientDFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/CreateClientDFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFStorageFault), Action="http://tempuri.org/IDFFileService/CreateClientDFStorageFaultFault", Name="DFStorageFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFUserInvalid), Action="http://tempuri.org/IDFFileService/CreateClientDFUserInvalidFault", Name="DFUserInvalid", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/CreateClientOpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.CreateClientResult CreateClient(MELRIRIA.OpenSpaceService.CreateClientRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/CreateClient", ReplyAction="http://tempuri.org/IDFFileService/CreateClientResponse")]
        System.IAsyncResult BeginCreateClient(MELRIRIA.OpenSpaceService.CreateClientRequest request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.CreateClientResult EndCreateClient(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/GetSiteStatus", ReplyAction="http://tempuri.org/IDFFileService/GetSiteStatusResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.ServiceDownFault), Action="http://tempuri.org/IDFFileService/GetSiteStatusServiceDownFaultFault", Name="ServiceDownFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.GetSiteStatusResponse GetSiteStatus(MELRIRIA.OpenSpaceService.GetSiteStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/GetSiteStatus", ReplyAction="http://tempuri.org/IDFFileService/GetSiteStatusResponse")]
        System.IAsyncResult BeginGetSiteStatus(MELRIRIA.OpenSpaceService.GetSiteStatusRequest request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.GetSiteStatusResponse EndGetSiteStatus(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/GetClientUserInformation", ReplyAction="http://tempuri.org/IDFFileService/GetClientUserInformationResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/GetClientUserInformationDFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/GetClientUserInformationDFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/GetClientUserInformationOpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFClientNotExist), Action="http://tempuri.org/IDFFileService/GetClientUserInformationDFClientNotExistFault", Name="DFClientNotExist", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.UserInformationResult GetClientUserInformation(MELRIRIA.OpenSpaceService.ClientInformationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/GetClientUserInformation", ReplyAction="http://tempuri.org/IDFFileService/GetClientUserInformationResponse")]
        System.IAsyncResult BeginGetClientUserInformation(MELRIRIA.OpenSpaceService.ClientInformationRequest request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.UserInformationResult EndGetClientUserInformation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/AddClientUsers", ReplyAction="http://tempuri.org/IDFFileService/AddClientUsersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/AddClientUsersDFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/AddClientUsersDFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFClientNotExist), Action="http://tempuri.org/IDFFileService/AddClientUsersDFClientNotExistFault", Name="DFClientNotExist", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/AddClientUsersOpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.ClientUserAddResult AddClientUsers(MELRIRIA.OpenSpaceService.ClientUserAddRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/AddClientUsers", ReplyAction="http://tempuri.org/IDFFileService/AddClientUsersResponse")]
        System.IAsyncResult BeginAddClientUsers(MELRIRIA.OpenSpaceService.ClientUserAddRequest request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.ClientUserAddResult EndAddClientUsers(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/DeleteClientUsers", ReplyAction="http://tempuri.org/IDFFileService/DeleteClientUsersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/DeleteClientUsersDFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFClientNotExist), Action="http://tempuri.org/IDFFileService/DeleteClientUsersDFClientNotExistFault", Name="DFClientNotExist", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/DeleteClientUsersDFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/DeleteClientUsersOpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.ClientUserDeletionResult DeleteClientUsers(MELRIRIA.OpenSpaceService.ClientUserDeletionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/DeleteClientUsers", ReplyAction="http://tempuri.org/IDFFileService/DeleteClientUsersResponse")]
        System.IAsyncResult BeginDeleteClientUsers(MELRIRIA.OpenSpaceService.ClientUserDeletionRequest request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.ClientUserDeletionResult EndDeleteClientUsers(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/SendFileNotification", ReplyAction="http://tempuri.org/IDFFileService/SendFileNotificationResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/SendFileNotificationDFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/SendFileNotificationDFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/SendFileNotificationOpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.ServiceDownFault), Action="http://tempuri.org/IDFFileService/SendFileNotificationServiceDownFaultFault", Name="ServiceDownFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.SendFileNotificationResponse SendFileNotification(MELRIRIA.OpenSpaceService.SendFileNotificationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/SendFileNotification", ReplyAction="http://tempuri.org/IDFFileService/SendFileNotificationResponse")]
        System.IAsyncResult BeginSendFileNotification(MELRIRIA.OpenSpaceService.SendFileNotificationRequest request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.SendFileNotificationResponse EndSendFileNotification(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/GetNotifications", ReplyAction="http://tempuri.org/IDFFileService/GetNotificationsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/GetNotificationsDFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/GetNotificationsOpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFNotificationFault), Action="http://tempuri.org/IDFFileService/GetNotificationsDFNotificationFaultFault", Name="DFNotificationFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.ServiceDownFault), Action="http://tempuri.org/IDFFileService/GetNotificationsServiceDownFaultFault", Name="ServiceDownFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MELRIRIA.OpenSpaceService.NotificationResult GetNotifications(MELRIRIA.OpenSpaceService.NotificationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/GetNotifications", ReplyAction="http://tempuri.org/IDFFileService/GetNotificationsResponse")]
        System.IAsyncResult BeginGetNotifications(MELRIRIA.OpenSpaceService.NotificationRequest request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.NotificationResult EndGetNotifications(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/DismissNotifications", ReplyAction="http://tempuri.org/IDFFileService/DismissNotificationsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFNotificationFault), Action="http://tempuri.org/IDFFileService/DismissNotificationsDFNotificationFaultFault", Name="DFNotificationFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/DismissNotificationsOpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFAccountDisabledFault), Action="http://tempuri.org/IDFFileService/DismissNotificationsDFAccountDisabledFaultFault", Name="DFAccountDisabledFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/DismissNotificationsDFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.ServiceDownFault), Action="http://tempuri.org/IDFFileService/DismissNotificationsServiceDownFaultFault", Name="ServiceDownFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        MELRIRIA.OpenSpaceService.DismissNotificationsResponse DismissNotifications(MELRIRIA.OpenSpaceService.DismissNotificationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/DismissNotifications", ReplyAction="http://tempuri.org/IDFFileService/DismissNotificationsResponse")]
        System.IAsyncResult BeginDismissNotifications(MELRIRIA.OpenSpaceService.DismissNotificationRequest request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.DismissNotificationsResponse EndDismissNotifications(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDFFileService/AddFileMetadata", ReplyAction="http://tempuri.org/IDFFileService/AddFileMetadataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFPermissionFault), Action="http://tempuri.org/IDFFileService/AddFileMetadataDFPermissionFaultFault", Name="DFPermissionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFDocumentNotRelatedFault), Action="http://tempuri.org/IDFFileService/AddFileMetadataDFDocumentNotRelatedFaultFault", Name="DFDocumentNotRelatedFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.OpenSpaceExceptionFault), Action="http://tempuri.org/IDFFileService/AddFileMetadataOpenSpaceExceptionFaultFault", Name="OpenSpaceExceptionFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.ServiceDownFault), Action="http://tempuri.org/IDFFileService/AddFileMetadataServiceDownFaultFault", Name="ServiceDownFault", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRIRIA.OpenSpaceService.DFDefaultFault))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRIRIA.OpenSpaceService.DFUserInvalid), Action="http://tempuri.org/IDFFileService/AddFileMetadataDFUserInvalidFault", Name="DFUserInvalid", Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Faults")]
        MELRIRIA.OpenSpaceService.AddFileMetadataResponse AddFileMetadata(MELRIRIA.OpenSpaceService.AddMetadataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDFFileService/AddFileMetadata", ReplyAction="http://tempuri.org/IDFFileService/AddFileMetadataResponse")]
        System.IAsyncResult BeginAddFileMetadata(MELRIRIA.OpenSpaceService.AddMetadataRequest request, System.AsyncCallback callback, object asyncState);
        
        MELRIRIA.OpenSpaceService.AddFileMetadataResponse EndAddFileMetadata(System.IAsyncResult result);
    }

}
#pragma warning restore 1591
