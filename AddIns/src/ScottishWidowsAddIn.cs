/*
 * Export add-in that turns a list of employee details into CSV contribution files. The host adds
 * details through AddDetail and then calls PostUpdateContributionsData, which sets up the progress
 * figures, logs the configuration and reaches BuildCSV through a chain of single-call methods. A
 * finally block then clears DetailList and reports completion. BuildCSV reads XML mapping files
 * from the add-in's folder, and each matching file, with its optional format file, defines the
 * columns of one CSV. The other operations only log a NotImplementedException.
 */
using System;

namespace AddIns
{
    using System.AddIn;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;
    using AddInView;
    using LogType = AddInView.Configuration.LogType;
    using LogMethodType = AddInView.Configuration.LogMethodType;
    using ModeType = AddInView.Configuration.ModeType;
    using System.Reflection;

    /// <summary>
    /// The AddIn name and these QualificationData pairs are metadata the host reads through the
    /// System.AddIn pipeline. They enable file output and the contributions service, leave web use
    /// and the other services disabled, and set the output extension to CSV.
    /// </summary>
    [AddIn("Scottish Widows", Version = "1.1.0.0")]
    [System.AddIn.Pipeline.QualificationData("ID", "2")]
    [System.AddIn.Pipeline.QualificationData("Provider", "Scottish Widows")]
    [System.AddIn.Pipeline.QualificationData("EWEnabled", "FALSE")]
    [System.AddIn.Pipeline.QualificationData("UCEnabled", "TRUE")]
    [System.AddIn.Pipeline.QualificationData("CheckStatusServiceEnabled", "FALSE")]
    [System.AddIn.Pipeline.QualificationData("RetrieveServiceEnabled", "FALSE")]
    [System.AddIn.Pipeline.QualificationData("Description", "Scottish Widows Contributions")]
    [System.AddIn.Pipeline.QualificationData("FileOutputEnabled", "TRUE")]
    [System.AddIn.Pipeline.QualificationData("WEBENABLED", "FALSE")]
    [System.AddIn.Pipeline.QualificationData("IsBespoke", "FALSE")]
    [System.AddIn.Pipeline.QualificationData("FileExtension", "CSV")] //ouput data file type
    [System.AddIn.Pipeline.QualificationData("SHOWREGARDLESSOFVERSION", "FALSE")]
    [System.AddIn.Pipeline.QualificationData("DISABLED", "FALSE")]
    [System.AddIn.Pipeline.QualificationData("CSSuffix", "")]

    // ^v Spellings Matter ^v
    public class ScottishWidowsAddInV4 : AddInView.ExportAddInView
    {
        #region Constants

        /// <summary>
        /// Compared as text with the Key of each mapping file's final entry; only files whose final
        /// Key is "2" are used for this export.
        /// </summary>
        const int THIS_PENSION_EXPORT_ID_USED_FOR_FILE_CREATION = 2;

        /// <summary>
        /// These weights feed PercentFunctions: with build weight 100 and a combined other weight
        /// of 0, the progress ceiling equals the number of details and FinalIncrement starts at 0.
        /// </summary>
        const int BUILD_SECTION_PERCENT_WEIGHT = 100;
        const int VALID_SECTION_PERCENT_WEIGHT = 0;
        const int SEND_SECTION_PERCENT_WEIGHT = 0;

        #endregion  //Constants

        #region Initialisation

        #region Class Properties
        public override Header Header { get; set; }

        public override IList<Detail> DetailList { get; set; }

        /// <summary>
        /// This add-in has no web responses: each of these getters returns null and each setter
        /// discards its value.
        /// </summary>
        public override IList<PostOrCheckResponse> PostDataResponses
        {
            get { return null; }
            set { }
        }

        public override PostOrCheckResponse CheckStatusResponse
        {
            get { return null; }
            set { }
        }

        public override RetrieveUpdateContributionsResponse RetrieveUpdateContributionsResponse
        {
            get { return null; }
            set { }
        }

        public override RetrieveMemberEnrolmentResponse RetrieveMemberEnrolmentResponse
        {
            get { return null; }
            set { }
        }

        public override Configuration Configuration { get; set; }

        public override IEventAggregator EventAggregator { get; set; }

        public override bool IsCancellationRequested { get; set; }

        #endregion Class Properties


        /// <summary>
        /// Created in PostUpdateContributionsData and read later by BuildValidCSV and
        /// CleanUpPostWebServices, so neither of those can run before that call has set it.
        /// </summary>
        private PercentFunctions PercentCalculator { get; set; }

        #endregion Initialisation

        /// <summary>
        /// Creates the list on first use; CleanUpPostWebServices sets it back to null after a run,
        /// so the next run starts with a new list.
        /// </summary>
        public override void AddDetail(Detail detail)
        {
            if (this.DetailList == null)
            {
                this.DetailList = new List<Detail>();
            }
            this.DetailList.Add(detail);
        }

        public override void SetInitialSettings()
        {
            //DO NOTHING
        }

        /// <summary>
        /// Each unsupported operation logs its NotImplementedException as an Error rather than
        /// throwing it, so the host gets an Error message instead of an exception.
        /// </summary>
        public override void CheckProcessingStatus(string url, string username, string password)
        {
            this.LogUnhandledException(new NotImplementedException("AddIn doesn't use web"));
        }

        public override void PostLeavingWorkersData(string username, string password)
        {
            this.LogUnhandledException(new NotImplementedException("Scottish Widows doesn't have a leavers file."));
        }

        public override void PostMemberEnrolmentData(string username, string password)
        {
            this.LogUnhandledException(new NotImplementedException("Scottish Widows doesn't have an enrolling workers file."));
        }

        public override void GetMemberEnrolmentResponse(string username, string password)
        {
            this.LogUnhandledException(new NotImplementedException("Scottish Widows doesn't use Web Services"));
        }

        public override void GetUpdateContributionsResponse(string username, string password)
        {
            this.LogUnhandledException(new NotImplementedException("Scottish Widows doesn't use Web Services"));
        }

        #region Private Member Functions

        /// <summary>
        /// A null DetailList logs a warning and returns before the try block, so no completion
        /// progress is published. An empty but non-null list carries on and can produce files that
        /// hold only a header.
        /// </summary>
        public override void PostUpdateContributionsData(string username, string password)
        {
            if (this.DetailList != null)
            {
                //Calculate Percentages and Set Up Percentage Calculator

                this.PercentCalculator = new PercentFunctions(this.DetailList.Count, BUILD_SECTION_PERCENT_WEIGHT, VALID_SECTION_PERCENT_WEIGHT + SEND_SECTION_PERCENT_WEIGHT);
            }
            else
            {
                this.LogMessage("No Employees included in request", LogType.Warning);
                return;
            }
            try
            {
                this.LogConfigurationSettings();
                // CalculateTotalPercentageCeiling must run before BuildValidCSV calls
                // CalculateIncrement, because it sets the ceiling and FinalIncrement those steps
                // use. With this add-in's weights, the value published here is the detail count.
                this.EventAggregator.PublishProgress("Creating Data.", this.PercentCalculator.CalculateTotalPercentageCeiling(), false, false, 0);

                this.LogMessage("Creating Scottish Widows Data...");
                BuildValidCSV(WebService.enmUpdateContributions, username, password);
            }
            catch (Exception ex)
            {
                this.LogUnhandledException(ex);
            }
            finally
            {
                // Runs whether or not building threw, so DetailList is cleared and the completion
                // progress is sent after an error as well.
                this.CleanUpPostWebServices();
            }
        }

        #region Logging
        /// <summary>
        /// Wraps any exception as an Error message with a fixed user-facing description; the full
        /// exception text, including its stack trace, goes into Detail.
        /// </summary>
        private void LogUnhandledException(Exception ex)
        {
            Message msg = new AddInMessage();
            msg.Severity = LogType.Error;
            msg.Description = "An error occured, please contact support for assistance.";
            msg.Detail = ex.ToString();
            this.LogOrPublishErrorMessage(msg);
        }

        private void LogConfigurationSettings()
        {
            if (this.Configuration != null)
            {
                this.LogMessage("Configuration Settings Start.............................................................................");
                this.LogMessage("Audit Method: " + this.Configuration.AuditMethod);
                this.LogMessage("Log Method: " + this.Configuration.LogMethod);
                this.LogMessage("Log Level: " + this.Configuration.LogLevel);
                this.LogMessage("Validation Enabled: " + this.Configuration.ValidationEnabled);
                this.LogMessage("Mode: " + this.Configuration.Mode);
                this.LogMessage("Company No: " + this.Configuration.Web.CompanyNo);
                this.LogMessage("From Date: " + this.Configuration.Web.FromDate);
                this.LogMessage("To Date: " + this.Configuration.Web.ToDate);
                this.LogMessage("Product Name: " + this.Configuration.Web.ProductName);
                this.LogMessage("Product Version: " + this.Configuration.Web.ProductVersion);
                this.LogMessage("Max Bytes Per Post File: " + this.Configuration.Web.MaxBytesPerPostFile);
                this.LogMessage("Request Timeout In Seconds: " + this.Configuration.Web.RequestTimeoutInSeconds);
                this.LogMessage("URL: " + this.Configuration.Web.URL);
                this.LogMessage("File Output Location: " + this.Configuration.FileLocations.FileOutputLocation);
                this.LogMessage("Log Location: " + this.Configuration.FileLocations.LogLocation);
                this.LogMessage("Xsd Folder: " + this.Configuration.FileLocations.XsdFolder);
                this.LogMessage("Configuration Settings End..............................................................................");
            }

        }

        /// <summary>
        /// Builds an Info message by default; forceLog bypasses both the level filter and the
        /// cancellation check in LogOrPublishErrorMessage.
        /// </summary>
        private void LogMessage(string message, LogType logLevel = LogType.Info, bool forceLog = false)
        {
            Message msg = new AddInMessage();
            msg.Description = message;
            msg.Severity = logLevel;
            this.LogOrPublishErrorMessage(msg, forceLog);
        }

        /// <summary>
        /// Sends a message to two independent outputs. The log file is written only when the
        /// message passes the level filter, or forceLog is set, and LogMethod is File or Both. The
        /// event aggregator has its own condition, which ignores the level filter. Every exception
        /// is swallowed, so logging does not stop the export.
        /// </summary>
        private void LogOrPublishErrorMessage(Message msg, bool forceLog = false)
        {
            try
            {
                //If log is to an error, message will have the correct log type
                if (msg != null)
                {
                    if (forceLog || this.MessageShouldBeLogged(msg))
                    {
                        // File Logging

                        if (!string.IsNullOrWhiteSpace(this.Configuration.FileLocations.LogLocation))
                        {
                            if (this.Configuration.LogMethod == LogMethodType.Both || this.Configuration.LogMethod == LogMethodType.File)
                            {
                                // LogLocation works as a prefix, not a folder: a LogLocation of
                                // Logs\sw_ gives a file named Logs\sw_ plus the year and month
                                // digits and .txt, so one file collects a month of entries.
                                var location = this.Configuration.FileLocations.LogLocation + DateTime.Now.ToString("yyyyMM") + ".txt";

                                if (!File.Exists(location))
                                {
                                    Directory.CreateDirectory(Path.GetDirectoryName(location));
                                    // Creating the folder first lets File.Create succeed on a new
                                    // path; Close releases the handle so that AppendText below can
                                    // open the file.
                                    File.Create(location).Close();
                                }

                                using (StreamWriter w = File.AppendText(location))
                                {
                                    Log(msg.Severity.ToString(), msg.Description, msg.Detail, w);
                                }
                            }
                        }
                    }
                }


                //Event aggregator logging.


                if (forceLog || (!IsCancellationRequested && (this.Configuration.LogMethod == LogMethodType.Both || this.Configuration.LogMethod == LogMethodType.Log || msg.Severity == LogType.Warning || msg.Severity == LogType.Error)))
                {
                    // Reached when forceLog is set, or when the run isn't cancelled and either
                    // LogMethod is Both or Log or the message is a Warning or Error. Warnings and
                    // errors therefore reach the aggregator even with file-only logging.
                    this.EventAggregator.PublishMessage(msg);
                }
                // An Error message also sends a progress update announcing that processing cannot
                // continue, whether or not it was published above.
                if (msg.Severity == LogType.Error)
                {
                    this.EventAggregator.PublishProgress("Errors Occured, unable to continue.", 0, false, true, 0);
                }
            }
            catch
            {
                //When logging not set up, just skip everything.
            }
        }

        /// <summary>
        /// Writes one pipe-separated line: local timestamp to the millisecond, level, description
        /// and detail. A null detail leaves the last field empty.
        /// </summary>
        private static void Log(string logLevel, string logMessage, string detail, TextWriter w)
        {
            w.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "|" + logLevel + "|" + logMessage + "|" + detail);
        }

        /// <summary>
        /// Filters by the configured level, with Info as the most verbose setting. Error always
        /// passes, Warning passes at Warning, Debug or Info, Debug passes at Debug or Info, and
        /// Info passes only at Info. For example, with LogLevel Debug an Info message is dropped.
        /// With no Configuration, every message passes.
        /// </summary>
        public bool MessageShouldBeLogged(Message msg)
        {

            if (this.Configuration == null)
            {
                return true;
            }

            switch (msg.Severity)
            {
                case LogType.Error:
                    return true;
                case LogType.Warning:
                    return this.Configuration.LogLevel == LogType.Warning || this.Configuration.LogLevel == LogType.Info || this.Configuration.LogLevel == LogType.Debug;
                case LogType.Debug:
                    return this.Configuration.LogLevel == LogType.Info || this.Configuration.LogLevel == LogType.Debug;
                case LogType.Info:
                    return this.Configuration.LogLevel == LogType.Info;
                default:
                    return false;
            }
        }

        #endregion Logging

        /// <summary>
        /// Publishes a fixed step of 1 unless the call is estimating only, the run is cancelled or
        /// tracking is disabled; it returns true in every case.
        /// </summary>
        private bool UpdateProgress(bool disableProgressTracking, bool estimatingOnly, int val, int total)
        {
            if (!(estimatingOnly || this.IsCancellationRequested || disableProgressTracking))
            {
                this.EventAggregator.PublishProgress("Preparing Data... ", 0, false, false, 1);
            }

            return true;
        }

        private void BuildValidCSV(WebService webService, string username, string password)
        {
            // CalculateIncrement(10, 0) scales a section weight of 0, so this increment is 0 and
            // the message moves no progress.
            this.EventAggregator.PublishProgress("Preparing Data... ", 0, false, false, this.PercentCalculator.CalculateIncrement(10, VALID_SECTION_PERCENT_WEIGHT));

            this.GenerateCSVDoc(webService);
        }

        private void GenerateCSVDoc(WebService webService)
        {
            this.SetupGenerateCSVDocsProcess(webService);
        }

        private void BuildCSVTask(WebService webService)
        {
            Message msg = new AddInMessage();
            msg.Description = "Building CSV file started for " + this.DetailList.Count + " employees.";
            msg.Severity = LogType.Info;
            this.LogOrPublishErrorMessage(msg);

            this.BuildCSV(webService);

            msg = new AddInMessage();
            msg.Description = "Building CSV file completed for " + this.DetailList.Count + " employees.";
            msg.Severity = LogType.Info;
            this.LogOrPublishErrorMessage(msg);
        }

        private void SetupGenerateCSVDocsProcess(WebService webService)
        {
            this.BuildCSVTask(webService);
        }

        /// <summary>
        /// Prohibit makes the reader throw on any DTD, and a null resolver stops it fetching
        /// external resources; both the mapping and the format files are read with these settings.
        /// </summary>
        private static XmlReaderSettings CreateSafeReaderSettings()
        {
            return new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
        }

        /// <summary>
        /// Handles every *.xml file in the add-in's folder on its own. A mapping file deserialises
        /// to a list of ExportField pairs. Each entry but the last is a column, its Key the heading
        /// and its Value a property path, or empty for a computed column. The last entry holds the
        /// export ID and the service's short code. Each matching file writes one CSV with a header
        /// and one row per detail, and exportedOnce records whether any row was written.
        /// </summary>
        private void BuildCSV(WebService service)
        {
            bool exportedOnce = false;
            string[] fileNames;
            fileNames = Directory.GetFiles(Extensions.AssemblyDirectory, "*.xml");
            if (fileNames.Length == 0)
            {
                this.LogMessage("XML file not in directory.", LogType.Warning);
                return;
            }
            int fileCounter = 0;

            foreach (string fileName in fileNames)
            {
                try
                {

                    // Load the contents of the mapping file
                    List<KeyValuePair<string, string>> kvpList = null;

                    XmlSerializer mappingXmlSerializer = new XmlSerializer(typeof(List<KeyValuePair<string, string>>));

                    using (Stream mappingStream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        try
                        {
                            // A file that fails to deserialise leaves kvpList null and is skipped
                            // without a log entry.
                            kvpList = (List<KeyValuePair<string, string>>)mappingXmlSerializer.Deserialize(XmlReader.Create(mappingStream, CreateSafeReaderSettings()));

                        }
                        catch
                        {

                        }
                    }
                    // Create the format, if it exists
                    if (kvpList != null && kvpList.Count > 0)
                    {
                        // Example: a final entry with Key "2" and Value "WC" matches this add-in
                        // running the contributions service; any other pair falls through to the
                        // mismatch message below.
                        if (kvpList[kvpList.Count - 1].Key == THIS_PENSION_EXPORT_ID_USED_FOR_FILE_CREATION.ToString())
                        {
                            if (kvpList[kvpList.Count - 1].Value == Extensions.WebserviceToShortDesc(service))
                            {
                                List<Formats<string, string, string>> formatList = null;
                                try
                                {

                                    XmlSerializer formatSpecXmlSerializer = new XmlSerializer(typeof(List<Formats<string, string, string>>));

                                    // The format file sits beside the mapping file, named as its
                                    // file name upper-cased with "XML" replaced by "FORMAT".
                                    using (Stream formatSpecStream = File.Open(Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileName(fileName).ToUpper().Replace("XML", "FORMAT")), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                                    {
                                        // A missing or unreadable format file leaves formatList
                                        // null, so ApplyFormat falls back to plain ToString and
                                        // computed columns come out empty.
                                        formatList = (List<Formats<string, string, string>>)formatSpecXmlSerializer.Deserialize(XmlReader.Create(formatSpecStream, CreateSafeReaderSettings()));
                                    }
                                }
                                catch
                                {
                                    this.LogMessage(fileName.Replace("xml", "format") + " either wasn't available or invalid.", LogType.Debug);
                                }

                                string lineOut = "";
                                string valOut;
                                string output;

                                // if we are here we have located a file that we need to use.
                                this.LogMessage(fileName + " identified as the file that we need to use.");

                                // add headings to the file
                                foreach (KeyValuePair<string, string> kvp in kvpList.Take(kvpList.Count - 1))
                                {
                                    lineOut = lineOut + kvp.Key + ",";
                                }

                                // removing the trailing ,
                                if (!string.IsNullOrEmpty(lineOut) && lineOut.Length > 1)
                                {
                                    lineOut = lineOut.Substring(0, lineOut.Length - 1);
                                }

                                // output
                                output = this.Configuration.FileLocations.FileOutputLocation;
                                // Creates the output folder if needed; a folder that already
                                // exists is not an error.
                                System.IO.Directory.CreateDirectory(Path.GetDirectoryName(output));

                                // The first matching file writes to FileOutputLocation itself.
                                // Later ones go to the same folder, named after their mapping file
                                // but with the output extension, so output Out\contrib.csv and
                                // mapping Extra.xml give Out\Extra.csv. fileCounter counts only
                                // matching files.
                                if (fileCounter > 0)
                                {
                                    output = output.Substring(0, output.LastIndexOf("\\") + 1) + (new FileInfo(fileName)).Name;
                                    output = output.Substring(0, output.LastIndexOf(".")) + (new FileInfo(this.Configuration.FileLocations.FileOutputLocation)).Extension;
                                }

                                // FileMode.Create replaces any earlier file at that path, and
                                // Encoding.Default writes in the system's ANSI code page.
                                using (StreamWriter tw = new StreamWriter(File.Open(output, FileMode.Create), Encoding.Default))
                                {

                                    AddText(tw, lineOut);

                                    //details
                                    foreach (Detail detail in DetailList)
                                    {
                                        bool firstInLine = true;
                                        lineOut = "";
                                        //outputting fields
                                        foreach (KeyValuePair<string, string> kvp in kvpList.Take(kvpList.Count - 1))
                                        {
                                            // there are two types of field, those that we identified as a property of an AddInEmployee and those that we need computing.
                                            // the leading @ is our signal
                                            if (!string.IsNullOrEmpty(kvp.Value))
                                            {
                                                // A null result from GetPropValue gives an empty
                                                // field.
                                                object value = Extensions.GetPropValue(detail, kvp.Value);
                                                if (value != null)
                                                {
                                                    valOut = Extensions.ApplyFormat(value, formatList, kvp.Key, false);
                                                }
                                                else
                                                {
                                                    valOut = "";
                                                }
                                            }
                                            else
                                            {
                                                // A column with an empty mapping Value takes its
                                                // text from the format entry with the same Key. Text
                                                // starting with @ names a method to call; any other
                                                // text is written unchanged in every row.
                                                valOut = Extensions.ApplyFormat("", formatList, kvp.Key, true);

                                                if (valOut != null && valOut.Length > 0 && valOut.Substring(0, 1) == "@")
                                                {
                                                    // GetMethod with only a name finds public methods of
                                                    // this class; the method is called with the current
                                                    // Detail and must return a string. If no method
                                                    // matches, the @ text itself is written.
                                                    MethodInfo theMethod = typeof(ScottishWidowsAddInV4).GetMethod(valOut.Substring(1));
                                                    if (theMethod != null)
                                                    {
                                                        valOut = (string)theMethod.Invoke(this, new object[] { detail });

                                                    }
                                                }
                                            }

                                            if (firstInLine)
                                            {
                                                lineOut = valOut;
                                                firstInLine = false;
                                            }
                                            else
                                            {
                                                lineOut = lineOut + "," + valOut;
                                            }
                                        }
                                        AddText(tw, lineOut);
                                        // Set only once a row is written, so an empty DetailList
                                        // gives header-only files and still ends with the
                                        // no-valid-file warning.
                                        exportedOnce = true;
                                    }

                                    fileCounter++;
                                    // Skips the mismatch message below for a file that has been
                                    // used.
                                    continue;
                                }
                            }
                        }
                        this.LogMessage(fileName + " valid file found but doesn't match what we are outputting.", LogType.Info);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    // An error in one file is logged, and the loop moves on to the next file.
                    this.LogUnhandledException(ex);
                }
            }
            if (!exportedOnce)
            {
                this.LogMessage("no valid file found to output.", LogType.Warning);
            }
        }

        /// <summary>
        /// WriteLine ends each line with the writer's default newline.
        /// </summary>
        private static void AddText(StreamWriter sw, string value)
        {
            sw.WriteLine(value);
        }

        /// <summary>
        /// Called from the finally block in PostUpdateContributionsData. DetailList is cleared
        /// first, so that happens even when cancellation suppresses the completion report.
        /// </summary>
        private void CleanUpPostWebServices()
        {
            // Tidy up the DetailList in case the AddIn is executed again.
            this.DetailList = null;

            // Done.
            if (!this.IsCancellationRequested)
            {
                // The final message depends on Mode and carries what PercentCalculator has left in
                // FinalIncrement, which is 0 with this add-in's weights.
                if (this.Configuration.Mode == ModeType.ExportOnly)
                {
                    this.EventAggregator.PublishProgress("File Creation Complete.", 0, false, true, this.PercentCalculator.FinalIncrement);
                }
                else
                {
                    this.EventAggregator.PublishProgress("Posting Data Complete.", 0, false, true, this.PercentCalculator.FinalIncrement);
                }
            }
        }
        #endregion  //Private Functions

    }

    /// <summary>
    /// Being declared in namespace AddIns, this struct takes precedence over
    /// System.Collections.Generic.KeyValuePair in the add-in code. Its settable properties let
    /// XmlSerializer fill it from the ExportField elements of mapping files.
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "ExportField")]
    public struct KeyValuePair<K, V>
    {
        public K Key { get; set; }
        public V Value { get; set; }
    }

    [Serializable]
    [XmlType(TypeName = "ExportFieldFormat")]
    public struct Formats<K, V, L>
    {
        public K Key { get; set; }
        public V Value { get; set; }
        public L Length { get; set; }
    }

    /// <summary>
    /// Only enmUpdateContributions is passed in by this add-in; WebserviceToShortDesc maps these
    /// values to the short codes found in mapping files.
    /// </summary>
    enum WebService
    {
        enmUpdateContributions = 1,
        enmMemberEnrolment = 2,
        enmCheckProcessingStatus = 3,
        enmLeavers = 4
    }

}
