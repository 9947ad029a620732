/*
 * Declares the two IDispatch COM interfaces a late-bound client works with: IController for calls
 * into the component and IControllerEvents for the callbacks it raises. IController exposes the
 * header, detail and configuration objects and read-only response properties. Its methods
 * initialise from a pipeline location, set credentials and destinations, post and fetch data,
 * check status, cancel tasks, test connectivity, add details, collect and print XML errors, list
 * add-ins and shut down. Fixed DispIds keep the dispatch numbers stable for clients that bind by
 * number.
 */
using System;
using System.Runtime.InteropServices;

namespace LorvaTro
{
    [Guid("467EB602-B7C4-4752-824A-B1BC164C7962")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IController
    {
        Header Header { get; set; }

        Detail Detail { get; set; }

        Configuration Configuration { get; set; }

        //putting ArrayList means we hide the Config field, but at least we can expose both resposnes
        System.Collections.ArrayList PostDataResponses { get; }

        LorvaTro.HostViewAdapter.PostOrCheckResponse CheckStatusResponse { get; }

        LorvaTro.HostViewAdapter.RetrieveUpdateContributionsResponse RetrieveUpdateContributionsResponse { get; }

        LorvaTro.HostViewAdapter.RetrieveMemberEnrolmentResponse RetrieveMemberEnrolmentResponse { get; }

        [DispId(1)]
        bool Initialise(int addInId, string productName, string productVersion, string pipelineLocation);

        [DispId(2)]
        void RetrieveProcessingStatus(string url);

        [DispId(3)]
        void PostData();

        [DispId(4)]
        void SetCredentials(string username, string password);

        [DispId(5)]
        void SetDestination(WebService service, string url);

        [DispId(6)]
        void GetData();

        [DispId(7)]
        void CancelAllTasks();

        [DispId(8)]
        bool InternetConnectionAvailable();

        [DispId(9)]
        void AddDetail();

        [DispId(10)]
        string PrintXMLErrors(string folderlocation, string companyName, string companyNumber, string title);

        [DispId(11)]
        void AddXMLError(string code, string name, string error);

        [DispId(12)]
        void Shutdown();

        [DispId(13)]
        System.Collections.ArrayList GetAvailableAddIns(string pipelineDirectory);
    }

    #region IControllerEvents
    /// <summary>
    /// Outgoing events
    /// </summary>
    [Guid("2669EBDB-16D9-45C8-B0A3-ED2CEE26862C")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IControllerEvents
    {
        /// <summary>
        /// These DispIds restart at 1 because each dispatch interface has its own numbering space,
        /// separate from IController's.
        /// </summary>
        [DispId(1)]
        void ProgressChangedEvent(ProgressMessage message);

        [DispId(2)]
        void MessageEvent(HostMessage message);        

        [DispId(3)]
        void AuditFileEvent(XMLFile xmlFile);
    }
    #endregion
}
