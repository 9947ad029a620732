/*
 * Lists pipeline add-ins through System.AddIn, activates the one whose id matches, and runs its
 * upload, download and status-check jobs on background tasks for a COM client. Initialise must run
 * first, because it creates the add-in's configuration, data holders, event aggregator, token
 * source and the bag of running tasks that every job method reads. The caller fills Header and
 * Detail, calls AddDetail once per record, then sets credentials and destination before calling
 * PostData, GetData or RetrieveProcessingStatus. A new job starts only when the bag is empty, and
 * the bag is cleared only once a tracked task has finished. Progress, message and file
 * notifications from the add-in come through its event aggregator and are posted to the captured
 * SynchronizationContext as COM events.
 */
using System;
using System.AddIn.Hosting;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using LorvaTro.HostViewAdapter;

namespace LorvaTro
{
    /// <summary>
    /// The class gets no generated class interface, and its COM events are sourced from
    /// IControllerEvents. The fixed Guid is the CLSID that registered COM clients bind to, so
    /// changing it breaks existing registrations.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IControllerEvents))]
    [Guid("8D51802D-0DAE-40F2-8559-7BF63C92E261")]
    
    public class Controller : IController
    {
        /// <summary>
        /// The caller's working header. PostData hands this same object to the add-in through
        /// SetExportHeader, replacing the empty header that Initialise gave the add-in.
        /// </summary>
        [ComVisible(true)]
        public Header Header 
        {
            get { return _header; }
            set { _header = value; }
        }
        private Header _header;

        /// <summary>
        /// The working record the caller fills in. AddDetail copies it into the add-in's list and
        /// then replaces this field with a new Detail, so a reference taken before AddDetail no
        /// longer points at the working record.
        /// </summary>
        [ComVisible(true)]
        public Detail Detail
        {
            get { return _detail; }
            set { _detail = value; }
        }
        private Detail _detail;

        /// <summary>
        /// The getter returns the object set here or by LoadConfigurationOptions. The setter pushes
        /// the value into the activated add-in and has it reapply its settings, so it needs
        /// Initialise to have set Export first.
        /// </summary>
        [ComVisible(true)]
        public Configuration Configuration 
        {    
            get { return _configuration; }
            set{ 
                _configuration = value;
                Export.Configuration = value;
                Export.SetInitialSettings();
            }
        }
        private Configuration _configuration;

        [ComVisible(true)]
        public ArrayList PostDataResponses
        {
            get 
            { 
                try
                {
                    // ToArray and the ArrayList constructor copy the add-in's list, so the caller
                    // gets a read-only snapshot that later responses do not change. Any exception,
                    // for example when no add-in is active, returns null instead.
                    return ArrayList.ReadOnly(
                        new ArrayList(Export.PostDataResponses.ToArray()));
                }catch
                {
                    return null;
                }
                
            }
        }

        [ComVisible(true)]
        public HostViewAdapter.PostOrCheckResponse CheckStatusResponse 
        {
            get 
            {
                if (Export != null)
                {
                    // A response is returned only while the bag holds a POST checkStatus task.
                    // CheckProcessingStatus registers that task, and it stays visible until
                    // SetupContexAndRunningTasks clears the finished bag at the start of the next
                    // job.
                    if (_runningTasks.Where(x => x.Method == "POST" && x.Service == WebService.checkStatus).Count() > 0)
                    {
                        if (Export.CheckStatusResponse != null)
                        {
                            return Export.CheckStatusResponse;
                        }
                    }
                }
                return null;
            }
        }

        [ComVisible(true)]
        public HostViewAdapter.RetrieveUpdateContributionsResponse RetrieveUpdateContributionsResponse
        {
            get 
            {
                if (Export != null)
                {
                    // A GET updateContributions entry comes from GetUpdateContributionsData. It
                    // also comes from PostUpdateContributionsData when the add-in is web-only, so
                    // the retrieve response is exposed after such a post as well.
                    if (_runningTasks.Where(x => x.Method == "GET" && x.Service == WebService.updateContributions).Count() > 0)
                    {
                        if (Export.RetrieveUpdateContributionsResponse != null)
                        {
                            return Export.RetrieveUpdateContributionsResponse;
                        }
                    }
                }
                return null;
            }
        }

        [ComVisible(true)]
        public HostViewAdapter.RetrieveMemberEnrolmentResponse RetrieveMemberEnrolmentResponse
        {
            get
            {
                if (Export != null)
                {
                    // As above, a GET enrollingWorkers entry is added by GetMemberEnrolmentData
                    // and by PostMemberEnrolmentData for a web-only add-in. Without a matching
                    // entry the getter returns null even if the add-in holds a response.
                    if (_runningTasks.Where(x => x.Method == "GET" && x.Service == WebService.enrollingWorkers).Count() > 0)
                    {
                        if (Export.RetrieveMemberEnrolmentResponse != null)
                        {
                            return Export.RetrieveMemberEnrolmentResponse;
                        }
                    }
                }
                return null;
            }
        }




        #region IController Methods

        public void Shutdown()
        {
            try
            {
                // Tears down in order: running tasks first, then aggregator subscriptions and COM
                // event sinks, and last the add-in itself through System.AddIn's AddInController.
                // Any exception is swallowed, so Shutdown never throws to the caller.
                if (_runningTasks != null && _runningTasks.Count > 0)
                {
                    foreach (RunningTask task in _runningTasks)
                    {
                        if (task.Task != null)
                        {
                            // Finished tasks are disposed straight away. For a running task, the
                            // shared token source is cancelled within a 5 second limit and the
                            // task is disposed only if that call returned in time. Cancelling does
                            // not wait for the task to stop, so a task still running is not disposed.
                            if (task.Task.IsCanceled || task.Task.IsCompleted || task.Task.IsFaulted)
                            {
                                task.Task.Dispose();
                            }
                            else
                            {
                                if (Utils.ExecuteWithTimeLimit(TimeSpan.FromMilliseconds(5000), () =>
                                {
                                    _ts.Cancel();
                                }) && task.Task.IsCompleted)
                                {
                                    task.Task.Dispose();
                                }
                            }
                        }
                    }
                    // Only Initialise creates a new bag, so after Shutdown no job method or
                    // response getter should be used until Initialise has run again.
                    _runningTasks = null;
                }
                // ClearAllSubscriptions drops the handlers registered by SubscribeToMessages.
                if (Export != null && Export.EventAggregator != null)
                {
                    Export.EventAggregator.ClearAllSubscriptions();
                }
                // Nulling the subscription properties lets SubscribeToMessages register again on
                // the next Initialise, and nulling the events detaches every COM sink.
                progressSubscription = null;
                messageSubscription = null;
                fileSubscription = null;
                ProgressChangedEvent = null;
                MessageEvent = null;
                AuditFileEvent = null;
                if (Export != null)
                {
                    // Export is the host view, so System.AddIn is asked for the controller that
                    // owns it. Shutting that controller down ends the add-in's activation.
                    var controller = AddInController.GetAddInController(Export);
                    if (controller != null)
                    {
                        controller.Shutdown();
                    }
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                // Runs whether or not teardown succeeded, forcing a collection and pending
                // finalizers to release the add-in's objects straight away.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>
        /// Builds one AddInDetail per token from its qualification data, then lets the settings XML
        /// files override it. Disabled add-ins are dropped, and for each provider only the highest
        /// version is kept, plus any entry flagged ShowRegardlessOfVersion. The result is sorted by
        /// Provider and is always a read-only ArrayList; any exception ends in an empty one.
        /// </summary>
        public ArrayList GetAvailableAddIns(string pipelineDirectory = "")
        {
            try
            {
                Collection<AddInToken> tokens = null;
                tokens = GetTokensForPipelineDirectory(pipelineDirectory);
                List<AddInDetail> addInDetails = null;
                if (tokens != null && tokens.Count > 0)
                {
                    var tempAddInDetails = new List<AddInDetail>();
                    foreach (AddInToken token in tokens)
                    {
                        var addInDetail = new AddInDetail();
                        addInDetail.Version = token.Version;
                        addInDetail.AddInToken = token;
                        addInDetail.AssemblyName = token.AssemblyName.Name;
                        // Each qualification item is a name/value pair declared on the add-in.
                        // ReadStringToAddInDetail converts booleans with Convert.ToBoolean, so
                        // text other than true/false throws FormatException here, outside the
                        // inner try, and the whole call returns the empty list.
                        foreach (var qualificationData in token)
                        {
                            ReadStringToAddInDetail(ref addInDetail, qualificationData.Name, qualificationData.Value);
                        }
                        // Errors while reading the settings files are swallowed, so the add-in
                        // keeps its qualification-data values. An AddInSetting element without an
                        // Id child makes the int cast throw, which skips the rest of that file.
                        try
                        {
                            string pipelineDirectoryToUse = "";
                            if (!String.IsNullOrWhiteSpace(pipelineDirectory))
                            {
                                pipelineDirectoryToUse = pipelineDirectory;
                            }
                            else
                            {
                                pipelineDirectoryToUse = Environment.CurrentDirectory + "\\Pipeline";
                            }
                            // The pipeline-root file is applied first and the AddIns\V1 file
                            // second. Both go through the same reader, so a value present in both
                            // ends up with the V1 file's value.
                            if (File.Exists(pipelineDirectoryToUse + "\\LorvaTroAddInSettings.xml"))
                            {
                                var addInElements = LoadAddInSettingsFromXMLFile(addInDetail, pipelineDirectoryToUse + "\\LorvaTroAddInSettings.xml");
                                if (addInElements != null)
                                {
                                    ReadElementsToAddInDetail(ref addInDetail, addInElements);
                                }
                            }
                            if (File.Exists(pipelineDirectoryToUse + "\\AddIns\\V1\\LorvaTroAddInSettings.xml"))
                            {
                                var addInElements = LoadAddInSettingsFromXMLFile(addInDetail, pipelineDirectoryToUse + "\\AddIns\\V1\\LorvaTroAddInSettings.xml");
                                if (addInElements != null)
                                {
                                    ReadElementsToAddInDetail(ref addInDetail, addInElements);
                                }
                            }
                        }
                        catch { }
                    
                        // Disabled can come from the qualification data or from either settings
                        // file. A disabled entry never reaches the grouping below, not even with
                        // ShowRegardlessOfVersion set.
                        if (!addInDetail.Disabled)
                        {
                            if (addInDetail.ShowRegardlessOfVersion)
                            {
                                tempAddInDetails.Add(addInDetail);
                            }
                            else
                            {
                                // Versions are compared as System.Version here, so "1.10" is
                                // higher than "1.9". The grouping below also orders by
                                // System.Version.
                                if (tempAddInDetails.Where(x => x.Provider == addInDetail.Provider).Count() == 0)
                                {
                                    // This is the first entry seen for this provider.
                                    tempAddInDetails.Add(addInDetail);
                                }
                                else if (tempAddInDetails.Where(x => x.Provider == addInDetail.Provider && new Version(x.Version) > new Version(addInDetail.Version)).Count() == 0)
                                {
                                    tempAddInDetails.Add(addInDetail);
                                }
                            }
                        } 
                    }
                    addInDetails = tempAddInDetails;
                }
                if (addInDetails != null)
                {
                    // Flagged entries sit in addInDetails too, so one of them can be the latest
                    // for its provider. Among equal versions, the stable sort keeps the one that
                    // appeared first.
                    var latestAddinList = 
                        (from e in addInDetails.OrderByDescending(e => new Version(e.Version)) 
                            group e by e.Provider into grp
                            select new { Key = grp.Key, LatestAddIn = 
                                grp.OrderByDescending(x => new Version(x.Version)).First()}).ToList();
                    var groupedAddinList = new List<AddInDetail>();
                    foreach (var providerLatest in latestAddinList)
                    {
                        var provider = providerLatest.Key;
                        var latestAddIn = providerLatest.LatestAddIn;
                        groupedAddinList.Add(latestAddIn);
                    }
                    // Flagged entries not already chosen are appended, matched by AddInId.
                    // Example: provider A has a normal 2.0 and a flagged 1.0 with id 7. The list
                    // holds 2.0 from the grouping, and 1.0 is added here because no entry with id
                    // 7 is present yet.
                    foreach (var addInDetail in addInDetails)
                    {
                        if (addInDetail.ShowRegardlessOfVersion)
                        {
                            if (groupedAddinList.Where(x => x.AddInId == addInDetail.AddInId).Count() == 0)
                            {
                                groupedAddinList.Add(addInDetail);
                            }
                        }
                    }
                    // Read-only, so a COM caller cannot change the list it receives.
                    return ArrayList.ReadOnly(
                        new ArrayList(groupedAddinList.OrderBy(x => x.Provider).ToArray()));
                }
                else
                {
                    return ArrayList.ReadOnly(
                        new ArrayList((new List<AddInDetail>()).ToArray()));
                }
            }
            catch (Exception)
            {

            }
            return ArrayList.ReadOnly(
                        new ArrayList((new List<AddInDetail>()).ToArray()));
        }

        /// <summary>
        /// Names are upper-cased before matching, so the keys match case-insensitively, and names
        /// not listed here are ignored. Scalar keys overwrite any earlier value. PROVIDERALIAS,
        /// REDUCEDREASON and LEAVERREASON call an Add method once per occurrence across
        /// qualification data and both XML files.
        /// </summary>
        private static void ReadStringToAddInDetail(ref AddInDetail addInDetail, string name, string value)
        {
            switch (name.ToUpper())
            {
                case "PROVIDER":
                    addInDetail.Provider = value;
                    break;
                case "EWENABLED":
                    addInDetail.ewEnabled = Convert.ToBoolean(value);
                    break;
                case "UCENABLED":
                    addInDetail.ucEnabled = Convert.ToBoolean(value);
                    break;
                case "CHECKSTATUSSERVICEENABLED":
                    addInDetail.checkStatusEnabled = Convert.ToBoolean(value);
                    break;
                case "RETRIEVESERVICEENABLED":
                    addInDetail.RetrieveServiceEnabled = Convert.ToBoolean(value);
                    break;
                case "DESCRIPTION":
                    addInDetail.Description = value;
                    break;
                case "FILEOUTPUTENABLED":
                    addInDetail.FileOutputEnabled = Convert.ToBoolean(value);
                    break;
                case "WEBENABLED":
                    addInDetail.WebEnabled = Convert.ToBoolean(value);
                    break;
                case "LEAVERSENABLED":
                    addInDetail.LeaversEnabled = Convert.ToBoolean(value);
                    break;
                case "ISBESPOKE":
                    addInDetail.IsBespoke = Convert.ToBoolean(value);
                    break;
                case "FILEEXTENSION":
                    addInDetail.FileExtensionType = value;
                    break;
                // AddInId is what the settings files are matched on and what Initialise selects
                // by. An AddInSetting's own Id child is read back through this case, setting the
                // same value again.
                case "ID":
                    addInDetail.AddInId = Convert.ToInt32(value);
                    break;
                case "SHOWREGARDLESSOFVERSION":
                    addInDetail.ShowRegardlessOfVersion = Convert.ToBoolean(value);
                    break;
                case "PROVIDERALIAS":
                    addInDetail.AddProviderAlias(value);
                    break;
                case "DISABLED":
                    addInDetail.Disabled = Convert.ToBoolean(value);
                    break;
                case "EWSUFFIX":
                    addInDetail.EWSuffix = value;
                    break;
                case "CSSUFFIX":
                    addInDetail.CSSuffix = value;
                    break;
                case "LEAVERSSUFFIX":
                    addInDetail.LeaversSuffix = value;
                    break;
                case "REPLACEPRODUCT":
                    addInDetail.ReplaceProduct = Convert.ToBoolean(value);
                    break;
                case "REDUCEDREASON":
                    addInDetail.AddReducedReason(value);
                    break;
                case "LEAVERREASON":
                    addInDetail.AddLeaverReason(value);
                    break;
            }
        }

        /// <summary>
        /// XName.ToString gives the local name only for elements without a namespace. A namespaced
        /// element would read as {namespace}Name and match no case in ReadStringToAddInDetail.
        /// </summary>
        private static void ReadElementsToAddInDetail(ref AddInDetail addInDetail, IEnumerable<XElement> elements)
        {
            foreach (XElement ele in elements)
            {
                ReadStringToAddInDetail(ref addInDetail, ele.Name.ToString(), ele.Value);
            }
        }

        private static IEnumerable<XElement> LoadAddInSettingsFromXMLFile(AddInDetail addInDetail, string xmlFile)
        {
            // Searches every AddInSetting element at any depth and takes the first one whose Id
            // child equals the add-in's id. With no match it returns null, and the caller then
            // applies nothing from that file.
            XElement addInSetting = XDocument.Load(xmlFile).Descendants("AddInSetting").Where(ele => (int)ele.Element("Id") == addInDetail.AddInId).FirstOrDefault();
            if (addInSetting != null)
            {
                return addInSetting.Elements();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// An empty or whitespace directory falls back to a Pipeline folder under the current
        /// working directory, the same rule GetAvailableAddIns uses for the settings files.
        /// </summary>
        private Collection<AddInToken> GetTokensForPipelineDirectory(string pipelineDirectory)
        {
            string pipelineDirectoryToUse = "";
            if (!String.IsNullOrWhiteSpace(pipelineDirectory))
            {
                pipelineDirectoryToUse = pipelineDirectory;
            }
            else
            {
                pipelineDirectoryToUse = Environment.CurrentDirectory + "\\Pipeline";
            }
            // Rebuild refreshes the pipeline and add-in caches under that root on every call, so
            // newly dropped add-ins are found without a separate registration step. FindAddIns
            // then returns the tokens usable through the ExportHVA host view.
            AddInStore.Rebuild(pipelineDirectoryToUse);
            return AddInStore.FindAddIns(typeof(ExportHVA), pipelineDirectoryToUse, new string[0]);
        }

        /// <summary>
        /// The activated add-in seen through its host view. It is null until Initialise activates
        /// one, and most members of this class go through it.
        /// </summary>
        private ExportHVA Export { get; set; }

        /// <summary>
        /// Any earlier add-in is shut down, the list is rebuilt from pipelineLocation, and the
        /// entry whose AddInId matches is chosen. The order of the steps inside the if matters: the
        /// configuration and aggregator need Export, and SubscribeToMessages needs the aggregator.
        /// </summary>
        [ComVisible(true)]
        public bool Initialise(int addInId, string productName, string productVersion, string pipelineLocation)
        {
            try
            {
                if (Export != null)
                {
                    Shutdown();
                }
                var addInDetails = GetAvailableAddIns(pipelineLocation);
                if (addInDetails == null)
                {
                    return false;
                }
                // Cleared first so that a failed match does not leave the previous add-in's detail
                // in place.
                ExportAddInDetail = null;
                foreach (AddInDetail addInDetail in addInDetails)
                {
                    if (addInDetail.AddInId == addInId)
                    {
                        ExportAddInDetail = addInDetail;
                        break;
                    }
                }
                if (ExportAddInDetail != null)
                {
                    // Activates the add-in in the host's own AppDomain rather than in an isolated
                    // one.
                    Export = ExportAddInDetail.AddInToken.Activate<ExportHVA>(AppDomain.CurrentDomain);
                    LoadConfigurationOptions(productName, productVersion);
                    Export.DetailList = new List<HostViewAdapter.Detail>();
                    Export.Header = new Header();
                    Export.Header.Employer = new Employer();
                    Export.Header.Frequency = new Frequency();
                    Export.Header.PaymentSource = new PaymentSource();
                    Export.Header.ScheduleAndBulkUpdateDetails = new ScheduleAndBulkUpdateDetails();
                    Export.Header.PensionRefDetails = new PensionRefDetails();
                    // The add-in's containers are given fresh empty objects so that its code and
                    // the response getters do not meet nulls before the first job.
                    Export.PostDataResponses = new List<HostViewAdapter.PostOrCheckResponse>();
                    Export.RetrieveUpdateContributionsResponse = new RetrieveUpdateContributionsResponse();
                    Export.RetrieveMemberEnrolmentResponse = new RetrieveMemberEnrolmentResponse();
                    Export.EventAggregator = new EventAggregator();
                    SubscribeToMessages();
                    // A new token source and an empty bag let the first job pass the Count == 0
                    // check in the job methods.
                    _ts = new CancellationTokenSource(); 
                    _runningTasks = new ConcurrentBag<RunningTask>();
                    _header = new Header();
                    _detail = new Detail();
                }   
                return Export != null;
            }
            catch (Exception ex)
            {
                // The exception message is written to the Windows Application event log under the
                // source name "Application", and false is returned.
                using (EventLog eventLog = new EventLog("Application"))
                {
                    eventLog.Source = "Application";
                    eventLog.WriteEntry(ex.Message);

                }
                return false;
            }
        }

        [ComVisible(true)]
        public void RetrieveProcessingStatus(string url)
        {
            // CheckProcessingStatus calls SetupContexAndRunningTasks again. The second call finds
            // the same bag state, because no task is added between the two calls.
            SetupContexAndRunningTasks();
            CheckProcessingStatus(url);
        }

        public void PostData()
        {
            // The header is handed over before the job starts, so the add-in reads the caller's
            // current header when it posts.
            SetExportHeader();
            SetupContexAndRunningTasks();
            // Dispatches on the service chosen through SetDestination. checkStatus has no case, so
            // PostData starts nothing for it.
            switch (Service)
            {
                case WebService.updateContributions:
                    PostUpdateContributionsData(Username, Password);
                    break;
                case WebService.enrollingWorkers:
                    PostMemberEnrolmentData(Username, Password);
                    break;
                case WebService.leavingWorkers:
                    PostLeavingWorkersData(Username, Password);
                    break;
            }
        }

        /// <summary>
        /// Set by SetCredentials. Each job passes the values current at its start to its task, so
        /// changing them later does not affect a running task.
        /// </summary>
        private string Username { get; set; }
        private string Password { get; set; }


        /// <summary>
        /// Errors accumulate until PrintXMLErrors writes them out, and CreateReport then empties
        /// the list.
        /// </summary>
        public void AddXMLError(string code, string name, string error)
        {
            if (ErrorList == null) { ErrorList = new List<ErrorEntity>(); }
            ErrorList.Add(new ErrorEntity(code, name, error));
        }

        /// <summary>
        /// Returns the path of the HTML report, built from fileLocation, companyNumber and the
        /// current date.
        /// </summary>
        public string PrintXMLErrors(string fileLocation, string companyName, string companyNumber, string title)
        {
            return CreateReport(fileLocation, companyName, companyNumber, title);
        }

        private List<ErrorEntity> ErrorList { get; set; }
        /// <summary>
        /// The host-side cancel flag. While it is set, ShouldFireEvents blocks all forwarded
        /// events. It is separate from the add-in's IsCancellationRequested flag.
        /// </summary>
        private bool CancellationRequested { get; set; }

        [ComVisible(true)]
        public bool InternetConnectionAvailable()
        {
            try
            {
                // Any exception while checking, not just a missing connection, is reported as
                // false.
                return Internet.Connected();
            }
            catch { return false; }
        }

        public void SetCredentials(string username, string password)
        {
            Username = username;
            Password = password;
        }

        /// <summary>
        /// The service is always stored. The URL reaches the add-in only when one is active and
        /// configured, and it is trimmed as TrimTrailingSlash describes.
        /// </summary>
        public void SetDestination(WebService service, string url)
        {
            Service = service;
            if (Export != null && Export.Configuration != null)
            {
                Export.Configuration.Web.URL = TrimTrailingSlash(url);
            }
        }

        public void GetData()
        {
            // In fileOnly mode GetData starts no task and touches no state.
            if (Configuration.Mode != ModeType.fileOnly)
            {
                SetupContexAndRunningTasks();
                switch (Service)
                {
                    case WebService.updateContributions:
                        GetUpdateContributionsData(Username, Password);
                        break;
                    case WebService.enrollingWorkers:
                        GetMemberEnrolmentData(Username, Password);
                        break;
                    case WebService.leavingWorkers:
                        GetLeavingWorkersData(Username, Password);
                        break;
                }
            }
        }

        /// <summary>
        /// CancellationRequested is reset when a new job is set up with no task tracked, so until
        /// then ShouldFireEvents stays false and no progress, message or file events are raised.
        /// </summary>
        public void CancelAllTasks()
        {
            // Cancellation here is cooperative through the add-in's IsCancellationRequested flag.
            // The token source is not cancelled, so a running task stops only if the add-in checks
            // that flag.
            CancellationRequested = true;
            if (_runningTasks.Count > 0)
            {
                //if the tasks have already completed
                if (_runningTasks.Where(x => x.Task.Status == TaskStatus.RanToCompletion).Count() > 0)
                {
                    // The bag is cleared and the add-in flag reset, so the next job can start
                    // right away.
                    _runningTasks = new ConcurrentBag<RunningTask>();
                    Export.IsCancellationRequested = false;
                }
                else
                {
                    Export.IsCancellationRequested = true;
                    // The third argument sets the message's Cancelling flag, which lets it pass
                    // the add-in-cancellation check in progress_changed.
                    Export.EventAggregator.PublishProgress("Cancelling...", 0, true, false, 0);
                }
            }
        }

        [ComVisible(true)]
        public void AddDetail()
        {
            // Initialise creates this list, so this branch only runs if the add-in or a caller has
            // set it to null since then.
            if (Export.DetailList == null)
            {
                Export.DetailList = new List<HostViewAdapter.Detail>();
            }
            Detail detailCopy;
            // The copy decouples the stored record from _detail, which is replaced just after.
            CloneDetail(out detailCopy);
            Export.DetailList.Add(detailCopy);
            _detail = new Detail();
        }

        /// <summary>
        /// Copies the listed values one by one into a new Detail. It assigns into nested objects
        /// such as Member.Address without creating them, so it relies on the Detail constructor
        /// building that object graph. A property added to Detail is not carried into the list
        /// until a line for it is added here.
        /// </summary>
        private void CloneDetail(out Detail tempDetail)
        {
            tempDetail = new Detail();

            #region Clone

            tempDetail.ContributionReasonsRelatedFields.ContributionReasonEffectiveDate = _detail.ContributionReasonsRelatedFields.ContributionReasonEffectiveDate;
            tempDetail.ContributionReasonsRelatedFields.Group.GroupChangeEffectiveDate = _detail.ContributionReasonsRelatedFields.Group.GroupChangeEffectiveDate;
            tempDetail.ContributionReasonsRelatedFields.Group.GroupName = _detail.ContributionReasonsRelatedFields.Group.GroupName;
            tempDetail.ContributionReasonsRelatedFields.Group.NewOrSecondGroupName = _detail.ContributionReasonsRelatedFields.Group.NewOrSecondGroupName;
            tempDetail.ContributionReasonsRelatedFields.MemberEarningsForFamilyLeave.EmployeeEarningsFamilyLeave = _detail.ContributionReasonsRelatedFields.MemberEarningsForFamilyLeave.EmployeeEarningsFamilyLeave;
            tempDetail.ContributionReasonsRelatedFields.NewOrSecondGroupContributions.EmployerContribution = _detail.ContributionReasonsRelatedFields.NewOrSecondGroupContributions.EmployerContribution;
            tempDetail.ContributionReasonsRelatedFields.NewOrSecondGroupContributions.MemberContribution = _detail.ContributionReasonsRelatedFields.NewOrSecondGroupContributions.MemberContribution;
            tempDetail.ContributionReasonsRelatedFields.NewOrSecondGroupContributions.PensionableEarnings = _detail.ContributionReasonsRelatedFields.NewOrSecondGroupContributions.PensionableEarnings;
            tempDetail.ContributionReasonsRelatedFields.NewPaymentSource.PaymentSourceName = _detail.ContributionReasonsRelatedFields.NewPaymentSource.PaymentSourceName;
            tempDetail.ContributionReasonsRelatedFields.OptOutDetails._optOutNoticeReceivedInTime = _detail.ContributionReasonsRelatedFields.OptOutDetails._optOutNoticeReceivedInTime;
            tempDetail.ContributionReasonsRelatedFields.OptOutDetails.OptOutNoticeReceivedInTime = _detail.ContributionReasonsRelatedFields.OptOutDetails.OptOutNoticeReceivedInTime;
            tempDetail.ContributionReasonsRelatedFields.OptOutDetails.OptOutReferenceNumber = _detail.ContributionReasonsRelatedFields.OptOutDetails.OptOutReferenceNumber;
            tempDetail.ContributionReasonsRelatedFields.Reason = _detail.ContributionReasonsRelatedFields.Reason;
            tempDetail.ContributionReasonsRelatedFields.ReasonForReducedOrLeaver = _detail.ContributionReasonsRelatedFields.ReasonForReducedOrLeaver;
            tempDetail.ContributionReasonsRelatedFields.SecondEnrolmentContributions.EmployerContribution = _detail.ContributionReasonsRelatedFields.SecondEnrolmentContributions.EmployerContribution;
            tempDetail.ContributionReasonsRelatedFields.SecondEnrolmentContributions.MemberContribution = _detail.ContributionReasonsRelatedFields.SecondEnrolmentContributions.MemberContribution;
            tempDetail.ContributionReasonsRelatedFields.SecondEnrolmentContributions.PensionableEarnings = _detail.ContributionReasonsRelatedFields.SecondEnrolmentContributions.PensionableEarnings;
            tempDetail.Member._informationAboutWorkerEnrolmentReceived = _detail.Member._informationAboutWorkerEnrolmentReceived;
            tempDetail.Member._isMemberAnOverseasNationalAwaitingAnNINumber = _detail.Member._isMemberAnOverseasNationalAwaitingAnNINumber;
            tempDetail.Member._isNINumberUnavailable = _detail.Member._isNINumberUnavailable;
            tempDetail.Member.Address.AddressLine1 = _detail.Member.Address.AddressLine1;
            tempDetail.Member.Address.AddressLine2 = _detail.Member.Address.AddressLine2;
            tempDetail.Member.Address.CountryName = _detail.Member.Address.CountryName;
            tempDetail.Member.Address.County = _detail.Member.Address.County;
            tempDetail.Member.Address.PostCode = _detail.Member.Address.PostCode;
            tempDetail.Member.Address.TownOrCity = _detail.Member.Address.TownOrCity;
            tempDetail.Member.AlternativeUniqueId = _detail.Member.AlternativeUniqueId;
            tempDetail.Member.DateOfBirth = _detail.Member.DateOfBirth;
            tempDetail.Member.EnrolmentType = _detail.Member.EnrolmentType;
            tempDetail.Member.Forename = _detail.Member.Forename;
            tempDetail.Member.Gender = _detail.Member.Gender;
            tempDetail.Member.Group.GroupChangeEffectiveDate = _detail.Member.Group.GroupChangeEffectiveDate;
            tempDetail.Member.Group.GroupName = _detail.Member.Group.GroupName;
            tempDetail.Member.Group.NewOrSecondGroupName = _detail.Member.Group.NewOrSecondGroupName;
            tempDetail.Member.InformationAboutWorkerEnrolmentReceived = _detail.Member.InformationAboutWorkerEnrolmentReceived;
            tempDetail.Member.IsMemberAnOverseasNationalAwaitingAnNINumber = _detail.Member.IsMemberAnOverseasNationalAwaitingAnNINumber;
            tempDetail.Member.IsNINumberUnavailable = _detail.Member.IsNINumberUnavailable;
            tempDetail.Member.Middlename = _detail.Member.Middlename;
            tempDetail.Member.NINumber = _detail.Member.NINumber;
            tempDetail.Member.PaymentSource.PaymentSourceName = _detail.Member.PaymentSource.PaymentSourceName;
            tempDetail.Member.PersonalEmailAddress = _detail.Member.PersonalEmailAddress;
            tempDetail.Member.StartDate = _detail.Member.StartDate;
            tempDetail.Member.Surname = _detail.Member.Surname;
            tempDetail.Member.Title = _detail.Member.Title;
            tempDetail.Member.UniqueRecordIdentifier = _detail.Member.UniqueRecordIdentifier;
            tempDetail.Member.WorkEmailAddress = _detail.Member.WorkEmailAddress;
            tempDetail.Schedule.EmployerContribution = _detail.Schedule.EmployerContribution;
            tempDetail.Schedule.MemberContribution = _detail.Schedule.MemberContribution;
            tempDetail.Schedule.PensionableEarnings = _detail.Schedule.PensionableEarnings;
            tempDetail.Member.AEDate = _detail.Member.AEDate;
            tempDetail.Member.CompanyLeaveDate = _detail.Member.CompanyLeaveDate;
            tempDetail.Member.CompanyStartDate = _detail.Member.CompanyStartDate;
            tempDetail.Member.CurrentAnnualSalary = _detail.Member.CurrentAnnualSalary;
            tempDetail.Member.EmployeeContribRegularAmount = _detail.Member.EmployeeContribRegularAmount;
            tempDetail.Member.EmployeeContribRegularPercent = _detail.Member.EmployeeContribRegularPercent;
            tempDetail.Member.EmployerContribRegularAmount = _detail.Member.EmployerContribRegularAmount;
            tempDetail.Member.EmployerContribRegularPercent = _detail.Member.EmployerContribRegularPercent;
            tempDetail.Member.JoinDate = _detail.Member.JoinDate;
            tempDetail.Member.MaritalStatus = _detail.Member.MaritalStatus;
            tempDetail.Member.MemberOfQualifyingScheme = _detail.Member.MemberOfQualifyingScheme;
            tempDetail.Member.OptInDate = _detail.Member.OptInDate;
            tempDetail.Member.PayDate = _detail.Member.PayDate;
            tempDetail.Member.PayFrequency = _detail.Member.PayFrequency;
            tempDetail.Member.PensionableAnnualSalary = _detail.Member.PensionableAnnualSalary;
            tempDetail.Member.SalaryExchange = _detail.Member.SalaryExchange;
            tempDetail.Member.Telephone = _detail.Member.Telephone;
            tempDetail.Member.WorkerStatus = _detail.Member.WorkerStatus;
            tempDetail.Member.WorksOutsideUK = _detail.Member.WorksOutsideUK;
            tempDetail.Schedule.GrossEarnings = _detail.Schedule.GrossEarnings;
            tempDetail.Schedule.PayPeriod = _detail.Schedule.PayPeriod;
            tempDetail.Schedule.QualifyingEarnings = _detail.Schedule.QualifyingEarnings;
            tempDetail.ContributionReasonsRelatedFields.OptOutDetails.ContributionsCeasedDate = _detail.ContributionReasonsRelatedFields.OptOutDetails.ContributionsCeasedDate;
            tempDetail.ContributionReasonsRelatedFields.OptOutDetails.OptOutDate = _detail.ContributionReasonsRelatedFields.OptOutDetails.OptOutDate;
            tempDetail.Member.PostponementDate = _detail.Member.PostponementDate;
            tempDetail.Member.PensionRefDetails.CategoryOrSchemeCode = _detail.Member.PensionRefDetails.CategoryOrSchemeCode;
            tempDetail.Member.PensionRefDetails.PayGroupOrPayCode = _detail.Member.PensionRefDetails.PayGroupOrPayCode;
            tempDetail.Member.PensionRefDetails.SchemeRef = _detail.Member.PensionRefDetails.SchemeRef;
            tempDetail.Member.PensionRefDetails.UniqueIdOrERCode = _detail.Member.PensionRefDetails.UniqueIdOrERCode;
            tempDetail.Member.PensionRefDetails.WorkerGroup = _detail.Member.PensionRefDetails.WorkerGroup;

            #endregion Clone

        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Removes any report from an earlier run on the same day, so the new report takes its
        /// place.
        /// </summary>
        private void DeleteFile(string strFileName)
        {
            if (File.Exists(strFileName))
            {
                File.Delete(strFileName);
            }
        }

        /// <summary>
        /// Writes the collected errors as XML, adds Company, Title and LastReportRunDate under the
        /// root element, saves the file and transforms it to HTML with the stylesheet under the XSL
        /// subfolder. Example: fileLocation ending in one or more backslashes is trimmed, and
        /// company number 123 gives PenComms Errors - 123 followed by eight date digits, with .xml
        /// and .htm versions.
        /// </summary>
        private string CreateReport(string fileLocation, string companyName, string companyNumber, string title)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode xmlNode = default(XmlNode);
            string strFile = null;
            string xslFile = null;
            string htmlFile = null;
            string outputHistory = null;

            if (fileLocation.EndsWith("\\"))
            {
                fileLocation = fileLocation.TrimEnd('\\');
            }
            xslFile = fileLocation 
                + "\\XSL\\PenComms_Errors.xsl";
            outputHistory = fileLocation;
            strFile =  outputHistory
                + "\\PenComms Errors - "
                + companyNumber
                + System.DateTime.Now.ToString("ddMMyyyy") 
                + ".xml";
            htmlFile = strFile.Replace(".xml", ".htm");
            DeleteFile(strFile);
            DeleteFile(htmlFile);
            // A null ErrorList, meaning no errors were added, is serialised as an empty list, so a
            // report is still produced.
            MemoryStream ms = Utils.SerialiseErrorsToXml((ErrorList ?? new List<ErrorEntity>()).ToList());
            xmlDoc.Load(ms);
            xmlNode = xmlDoc.CreateElement("Company");
            xmlNode.InnerText = companyName;
            xmlDoc.DocumentElement.AppendChild(xmlNode);
            xmlNode = xmlDoc.CreateElement("Title");
            xmlNode.InnerText = title;
            xmlDoc.DocumentElement.AppendChild(xmlNode);
            xmlNode = xmlDoc.CreateElement("LastReportRunDate");
            xmlNode.InnerText = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm");
            xmlDoc.DocumentElement.AppendChild(xmlNode);
            // The HTML is produced only when the XML was saved, but the HTML path is returned
            // either way.
            if (Utils.SaveXmlFile(xmlDoc, strFile))
            {
                Utils.TransformXMLToHTML(strFile, xslFile, htmlFile);
            }
            xmlDoc = null;
            ms.Close();
            // Clearing the list means each report holds only the errors added since the previous
            // one.
            ErrorList = new List<ErrorEntity>();
            return htmlFile;
        }

        private void SetExportHeader()
        {
            // Gives the add-in the caller's header object, replacing the empty one Initialise
            // created.
            Export.Header = _header;
        }

        /// <summary>
        /// In dev mode the URL is returned unchanged. Otherwise at most one trailing slash is
        /// removed, so a URL ending in // keeps one slash. A null URL comes back as null.
        /// </summary>
        private string TrimTrailingSlash(string url)
        {
            string tempUrl = url;
            if (Configuration.Mode == ModeType.dev)
            {
                return tempUrl;
            }
            if (tempUrl != null && tempUrl.EndsWith("/"))
            {
                tempUrl = tempUrl.Substring(0, tempUrl.Length - 1);
            }
            return tempUrl;
        }

        #endregion

        #region Multithreading Code

        /// <summary>
        /// The jobs this controller tracks. Each job method starts a task only when the bag is
        /// empty, and the response getters filter on the Service and Method recorded in each entry.
        /// </summary>
        private ConcurrentBag<RunningTask> _runningTasks { get; set; }

        /// <summary>
        /// Registers the status check as a POST checkStatus task, the combination the
        /// CheckStatusResponse getter looks for. A fresh response object is set at the start of the
        /// task so that the getter does not return a previous result.
        /// </summary>
        private void CheckProcessingStatus(string url)
        {
            if (Configuration.Mode != ModeType.fileOnly)
            {
                SetupContexAndRunningTasks();
                if (_runningTasks.Count == 0)
                {
                    _ts = new CancellationTokenSource();
                    CancellationToken ct = _ts.Token;
                    // The token only prevents a task that has not yet started from running. The
                    // body does not check it, so cancelling _ts does not stop a task already
                    // running.
                    RunningTask task = new RunningTask(Task.Factory.StartNew(() =>
                    {
                        Export.CheckStatusResponse = new PostResponse();
                        Export.CheckProcessingStatus(TrimTrailingSlash(url), Username, Password);

                    }, ct), WebService.checkStatus, "POST");
                    _runningTasks.Add(task);
                }
            }
        }

        /// <summary>
        /// Captures the caller's SynchronizationContext so that events are posted back to the
        /// thread that started the job. Without one, the base SynchronizationContext posts
        /// callbacks to the thread pool.
        /// </summary>
        private void SetupContexAndRunningTasks()
        {
            _context = SynchronizationContext.Current;
            if (_context == null)
            {
                _context = new SynchronizationContext();
            }
            // Clearing the bag only when at least one task has finished is what lets a new
            // job start. It also resets the add-in's cancellation flag so that a cancel from an
            // earlier run does not stop the next one.
            if (_runningTasks.Count > 0)
            {
                //if the tasks have already completed
                if (_runningTasks.Where(x => x.Task.IsCompleted).Count() > 0)
                {
                    _runningTasks = new ConcurrentBag<RunningTask>();
                    Export.IsCancellationRequested = false;
                }
            }
            if (_runningTasks.Count == 0)
            {
                // The host cancel flag is cleared only when no job is tracked, so a cancel made
                // during a still-running job keeps events silent until that job's entry is
                // cleared.
                CancellationRequested = false;
            }
        }

        /// <summary>
        /// Starts nothing while any job is tracked. PostDataResponses is reset inside the task, so
        /// the PostDataResponses snapshot is empty until the add-in adds new results.
        /// </summary>
        private void PostUpdateContributionsData(string username, string password)
        {
            if (_runningTasks.Count == 0)
            {
                _ts = new CancellationTokenSource();
                CancellationToken ct = _ts.Token;
                Task task = Task.Factory.StartNew(() =>
                {
                    Export.PostDataResponses = new List<HostViewAdapter.PostOrCheckResponse>();
                    Export.PostUpdateContributionsData(username, password);
                }, ct);
                // A web-only add-in, one with neither check-status nor retrieve service enabled,
                // has its post recorded as GET. That is the entry
                // RetrieveUpdateContributionsResponse looks for, so the add-in's response is
                // exposed after this post.
                if(ExportAddInDetail.WebEnabled && !ExportAddInDetail.checkStatusEnabled && !ExportAddInDetail.RetrieveServiceEnabled)
                {
                    RunningTask runningTask = new RunningTask(task, WebService.updateContributions, "GET");
                    _runningTasks.Add(runningTask);
                    return;
                }
                RunningTask runningPostTask = new RunningTask(task, WebService.updateContributions, "POST");
                _runningTasks.Add(runningPostTask);
            }
        }

        /// <summary>
        /// Same pattern as the update-contributions post, but it calls the add-in's member
        /// enrolment post and records the job under enrollingWorkers.
        /// </summary>
        private void PostMemberEnrolmentData(string username, string password)
        {
            if (_runningTasks.Count == 0)
            {
                _ts = new CancellationTokenSource();
                CancellationToken ct = _ts.Token;
                Task task = Task.Factory.StartNew(() =>
                {
                    Export.PostDataResponses = new List<HostViewAdapter.PostOrCheckResponse>();
                    Export.PostMemberEnrolmentData(username, password);

                }, ct);
                // For a web-only add-in the GET entry is what RetrieveMemberEnrolmentResponse
                // filters on.
                if(ExportAddInDetail.WebEnabled && !ExportAddInDetail.checkStatusEnabled && !ExportAddInDetail.RetrieveServiceEnabled)
                {
                    RunningTask runningTask = new RunningTask(task, WebService.enrollingWorkers, "GET");
                    _runningTasks.Add(runningTask);
                    return;
                }
                RunningTask runningPostTask = new RunningTask(task, WebService.enrollingWorkers, "POST");
                _runningTasks.Add(runningPostTask);
            }
        }

        /// <summary>
        /// Same pattern for leaving workers, recorded under leavingWorkers. No response getter in
        /// this class filters on leavingWorkers.
        /// </summary>
        private void PostLeavingWorkersData(string username, string password)
        {
            if (_runningTasks.Count == 0)
            {
                _ts = new CancellationTokenSource();
                CancellationToken ct = _ts.Token;
                Task task = Task.Factory.StartNew(() =>
                {
                    Export.PostDataResponses = new List<HostViewAdapter.PostOrCheckResponse>();
                    Export.PostLeavingWorkersData(username, password);

                }, ct);
                if (ExportAddInDetail.WebEnabled && !ExportAddInDetail.checkStatusEnabled && !ExportAddInDetail.RetrieveServiceEnabled)
                {
                    RunningTask runningTask = new RunningTask(task, WebService.leavingWorkers, "GET");
                    _runningTasks.Add(runningTask);
                    return;
                }
                RunningTask runningPostTask = new RunningTask(task, WebService.leavingWorkers, "POST");
                _runningTasks.Add(runningPostTask);
            }
        }

        /// <summary>
        /// The response object is replaced at the start of the task. The getter shows the add-in's
        /// result while this GET entry is in the bag.
        /// </summary>
        private void GetUpdateContributionsData(string username, string password)
        {
            if (_runningTasks.Count == 0)
            {
                _ts = new CancellationTokenSource();
                CancellationToken ct = _ts.Token;
                RunningTask runningTask = new RunningTask(Task.Factory.StartNew(() =>
                {
                    Export.RetrieveUpdateContributionsResponse = new RetrieveUpdateContributionsResponse();
                    Export.GetUpdateContributionsResponse(username, password);

                }, ct), WebService.updateContributions, "GET");
                _runningTasks.Add(runningTask);
            }
        }

        /// <summary>
        /// Mirrors GetUpdateContributionsData for member enrolment, feeding
        /// RetrieveMemberEnrolmentResponse.
        /// </summary>
        private void GetMemberEnrolmentData(string username, string password)
        {
            if (_runningTasks.Count == 0)
            {
                _ts = new CancellationTokenSource();
                CancellationToken ct = _ts.Token;
                RunningTask runningTask = new RunningTask(Task.Factory.StartNew(() =>
                {
                    Export.RetrieveMemberEnrolmentResponse = new RetrieveMemberEnrolmentResponse();
                    Export.GetMemberEnrolmentResponse(username, password);

                }, ct), WebService.enrollingWorkers, "GET");
                _runningTasks.Add(runningTask);
            }
        }

        /// <summary>
        /// Because no task is added, GetData for leavingWorkers leaves the bag as it was.
        /// </summary>
        private void GetLeavingWorkersData(string username, string password)
        {
            //RETURNS NO DATA AT PRESENT.
        }

        #region EventAggregator

        /// <summary>
        /// Each subscription is made only once per controller; the null checks stop duplicate
        /// handlers on repeat calls. Shutdown clears the aggregator and nulls these
        /// properties.
        /// </summary>
        private bool SubscribeToMessages()
        {
            if (progressSubscription == null)
            {
                progressSubscription = Export.EventAggregator.
                    Subscribe<ProgressMessage>(message => progress_changed(message));
            }
            if (messageSubscription == null)
            {
                messageSubscription = Export.EventAggregator.
                    Subscribe<HostMessage>(message => message_recieved(message));
            }
            if (fileSubscription == null)
            {
                fileSubscription = Export.EventAggregator.
                    Subscribe<XMLFile>(message => file_recieved(message));
            }
            // Returns true only when all three subscriptions are held. Initialise does not use the
            // result.
            return progressSubscription != null && messageSubscription != null && fileSubscription != null;
        }

        /// <summary>
        /// For a handler whose target implements ISynchronizeInvoke, the call goes through that
        /// target's Invoke, which runs it on the target's thread and blocks until it finishes.
        /// Other handlers are called directly with DynamicInvoke on the current thread.
        /// </summary>
        private void RaiseEventOnUIThread(Delegate theEvent, ProgressMessage args)
        {
            foreach (Delegate d in theEvent.GetInvocationList())
            {
                if (d.Target is ISynchronizeInvoke syncer)
                {
                    syncer.Invoke(theEvent, new object[] { args });
                }
                else
                {
                    d.DynamicInvoke(new object[] { args });
                }
            }
        }

        #region Events

        /// <summary>
        /// The DispId values are the dispatch ids COM sinks see for these events, so changing them
        /// changes the event contract with existing clients.
        /// </summary>
        [DispId(1)]
        public event ProgressChanged ProgressChangedEvent;
        [ComVisible(false)]
        public delegate void ProgressChanged(ProgressMessage message);

        [DispId(2)]
        public event MessageRecieved MessageEvent;
        public delegate void MessageRecieved(HostMessage message);

        [DispId(3)]
        public event AuditFileRecieved AuditFileEvent;
        public delegate void AuditFileRecieved(XMLFile xmlFile);

        #endregion

        /// <summary>
        /// Set by SetupContexAndRunningTasks before each job. All three forwarding handlers post
        /// through it.
        /// </summary>
        private SynchronizationContext _context;

        /// <summary>
        /// These keep the aggregator subscriptions. A null value tells SubscribeToMessages to
        /// subscribe again.
        /// </summary>
        private ISubscription<ProgressMessage> progressSubscription { get; set; }
        private ISubscription<HostMessage> messageSubscription { get; set; }
        private ISubscription<XMLFile> fileSubscription { get; set; }

        /// <summary>
        /// Progress is dropped while the host cancel flag is set. While only the add-in's flag is
        /// set, just the messages marked Cancelling or Completed pass, so the user sees the cancel
        /// and finish but no stale progress.
        /// </summary>
        private void progress_changed(ProgressMessage message)
        {
            
            if (ShouldFireEvents())
            {
                if (!Export.IsCancellationRequested || message.Cancelling || message.Completed )
                {
                    if (ProgressChangedEvent != null)
                    {
                        // Post is asynchronous, so the handler runs later on the captured
                        // context's thread with the captured message, and the add-in's thread does
                        // not wait for the COM client.
                        _context.Post(new SendOrPostCallback(c =>
                        {
                            ProgressChangedEvent(message);
                        }), null);
                    }
                }
            }
        }

        private bool ShouldFireEvents()
        {
            // Events are forwarded only while the host has not requested cancellation.
            return !CancellationRequested;
        }

        /// <summary>
        /// Audit files are gated only by the host cancel flag. Unlike progress, there is no
        /// exception for the add-in's own cancellation state.
        /// </summary>
        private void file_recieved(XMLFile xmlFile)
        {
            if (ShouldFireEvents() && AuditFileEvent != null)
            {
                _context.Post(new SendOrPostCallback(c =>
                {
                    AuditFileEvent(xmlFile);
                }), null);
            }
        }

        /// <summary>
        /// Host messages follow the same gating and posting as audit files.
        /// </summary>
        private void message_recieved(HostMessage message)
        {
            if (ShouldFireEvents() && MessageEvent != null)
            {
                _context.Post(new SendOrPostCallback(c => 
                {
                    MessageEvent(message);
                }), null);   
            }
        }

        #endregion

        #endregion

        #region Choose a version of export
        /// <summary>
        /// Returns null for an empty collection. With no version it takes the token with the
        /// greatest Version string. That is a string comparison, so 1.9 sorts above 1.10, unlike
        /// the System.Version ordering in GetAvailableAddIns. With a version it needs an exact
        /// string match, and otherwise returns null.
        /// </summary>
        private static AddInToken ChooseExport(Collection<AddInToken> tokens, string version)
        {
            if (tokens.Count == 0)
            {
                return null;
            }
            AddInToken export = null;
            if (string.IsNullOrWhiteSpace(version))
            {
                var validTokens = tokens.DefaultIfEmpty(null);
                export = (from x in tokens
                          orderby x.Version descending
                          select x).FirstOrDefault();
            }
            else
            {
                var validTokens = tokens.DefaultIfEmpty(null);
                export = (from x in tokens
                          where x.Version == version
                          select x).FirstOrDefault();
            }
            return export;
        }
        #endregion

        #region Host View Adapter Event Handler

        #region LoadConfigurationOptions
        /// <summary>
        /// Sets the defaults for a newly activated add-in: at most 2,000,000 bytes per posted file,
        /// validation on, info log level with logging and auditing off, a 60 second request timeout
        /// and live mode.
        /// </summary>
        private void LoadConfigurationOptions(string productName, string productVersion)
        {
            Export.Configuration = new Configuration();
            Export.Configuration.Web.MaxBytesPerPostFile = 2000000;
            Export.Configuration.ValidationEnabled = true;
            Export.Configuration.LogLevel = LogType.info;
            Export.Configuration.LogMethod = LogMethodType.off;
            Export.Configuration.AuditMethod = LogMethodType.off;
            Export.Configuration.Web.RequestTimeoutInSeconds = 60;
            Export.Configuration.Mode = ModeType.live;
            Export.Configuration.Web.ProductName = productName;
            Export.Configuration.Web.ProductVersion = productVersion;
            // The field is set directly, bypassing the Configuration setter, so SetInitialSettings
            // is not called here. The controller and the add-in share this one configuration
            // object.
            _configuration = (Configuration)Export.Configuration;

        }
        #endregion

        #endregion

        /// <summary>
        /// The detail of the activated add-in. Its WebEnabled, checkStatusEnabled and
        /// RetrieveServiceEnabled flags decide whether a post is recorded as GET or POST.
        /// </summary>
        private AddInDetail ExportAddInDetail { get; set; }
        /// <summary>
        /// Chosen by SetDestination. PostData and GetData dispatch on it.
        /// </summary>
        private WebService Service { get; set; }
        /// <summary>
        /// Replaced at the start of each job, so Shutdown's Cancel applies only to the token of the
        /// most recently started job.
        /// </summary>
        private CancellationTokenSource _ts { get; set; }
    }
}
