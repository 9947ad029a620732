/*
 * Turns Modulr error responses into validation messages grouped by record, and provides the Modulr
 * publisher that collects payment items, loads connection settings and credentials, and sends
 * them. ModlrPublisher.LoadConfiguration copies the settings into the base address, authentication
 * service details and batch size. The Connector property and ValidateUser read those values, so
 * configuration must be loaded before either is used. Send runs the base send and, when the
 * settings have Debug on, writes an encrypted dump next to the assembly. CreateSubmissions gathers
 * all pending Payment items into one Payments submission.
 */
using Brarozo.Payroll.Components.ModulrPublisher.Models;
using Brarozo.Payroll.Components.PublisherCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Resources;
using System.Security.Cryptography.X509Certificates;

namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    public static class Extensions
    {
        /// <summary>
        /// Parses the response body as a list of problem details and groups the messages by record.
        /// Fields without a bracket go under the key "$" as "field: message". Bracketed fields are
        /// keyed by the text between the first '[' and ']', and their messages drop the first
        /// dotted segment. For example, "payments[3].amount" with message "required" gives key "3"
        /// with the entry "amount: required".
        /// </summary>
        public static IDictionary<string, string[]> ValidationErrors(this Brarozo.Payroll.Components.PublisherCore.Response source)
        {
            var textInfo = new CultureInfo("en-GB", false).TextInfo;
            var rootErrors = JsonConvert.DeserializeObject<List<ModulrProblemDetail>>(source.Content);
            var fieldErrors = from it in rootErrors
                              where !it.Field.Contains("[")
                              select it;

            var result = new Dictionary<string, string[]>();
            if (fieldErrors?.Any() == true)
            {
                result.Add("$", fieldErrors
                               .Select(i => i.Field + ": " + string.Join(", ", new string[] { i.Message }))
                               .ToArray());
            }

            var recordErrors = from it in rootErrors
                               where it.Field.Contains("[")
                               select it;

            if (recordErrors.Count() == 0)
            {
                return result;
            }


            // Each distinct record key is matched back with "[key]", so key "3" picks up "[3]" but
            // not "[13]".
            recordErrors.Select(it => it.Field.Split(new[] { '[', ']' })[1])
                       .Distinct()
                       .Each(it =>
                       {
                           result.Add(it, recordErrors
                                          .Where(i => i.Field.Contains("[" + it + "]"))
                                          .Select(i => string.Join(".", i.Field.Split('.').Skip(1)) + ": " + string.Join(", ", new string[] { i.Message }))
                                          .ToArray());
                       });

            return result;
        }

        /// <summary>
        /// Blocks on the read through .Result and converts the body text into a token.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public static AuthenticationToken ExtractAuthenticationToken(this HttpResponseMessage source)
        {
            return source.Content.ReadAsStringAsync()
                                    .Result
                                    .JConvert<AuthenticationToken>();
        }
    }

    public class ModlrPublisher : Publisher
    {
        internal ModulrPublisher.Models.Properties.Settings Settings;
        /// <summary>
        /// Loads the default settings source and hands it to the settings constructor.
        /// </summary>
        public ModlrPublisher() : this( Brarozo.Payroll.Components.ModulrPublisher.Models.Properties.Settings.Default.Load() )
        {
        }

        public ModlrPublisher(ModulrPublisher.Models.Properties.Settings settings) : base( "Modulr" )
        {
            this.LoadConfiguration( settings );
        }

        /// <summary>
        /// Reads the shared default settings object rather than this instance's Settings, so it may
        /// not name the file loaded by LoadConfigurationFile.
        /// </summary>
        public string LoadedConfigFile
        {
            get
            {
                return ModulrPublisher.Models.Properties.Settings.Default.LoadedSourceFile;
            }
        }

        public string DefaultConfigFilename
        {
            get
            {
                return ModulrPublisher.Models.Properties.Settings.Default.DefaultConfigFilename;
            }
        }

        #region overrides

        public override string SendingDescription => "Awaiting approval of";

        /// <summary>
        /// A new connector is built on every read, so it picks up the current Username, Password
        /// and loaded configuration.
        /// </summary>
        public override Connector Connector => new ModulrConnector( this.Username, this.Password, BaseAddress, this.AuthenticationServiceUri, this.AuthenticationServiceClientId, this.AuthenticationServiceClientSecret ) { BaseUri = this.BaseAddress };

        #endregion

        /// <summary>
        /// Adds a new payment to the publisher.
        /// </summary>
        /// <returns>Returns an empty Payment object as the item added.</returns>
        public Payment AddPayment() => this.Add(new Payment());

        /// <summary>
        /// Adds a new payment account to the publisher.
        /// </summary>
        /// <returns>Returns an empty PaymentAccount object as the item added.</returns>
        public PaymentAccount AddPaymentAccount() => this.Add(new PaymentAccount());

        #region new properties

        /// <summary>
        /// The authenticated username to use when connecting to the target API.
        /// </summary>
        public string Username { get; set; }
        /// <summary>
        /// The authenticated password to use when connecting to the target API.
        /// </summary>
        public string Password { get; set; }

        public IEnumerable<IModulrChange> Changes => this.Items.OfType<IModulrChange>();

        public IEnumerable<IModulrReport> Reports => this.Items.OfType<IModulrReport>();

        public Uri AuthenticationServiceUri { get; private set; }
        public string AuthenticationServiceClientId { get; private set; }
        public string AuthenticationServiceClientSecret { get; private set; }

        #endregion

        #region new public methods

        public void AddChange(IModulrChange change) => this.Add(change);

        /// <summary>
        /// Unlike AddChange, this appends straight to Items and does not go through the base Add.
        /// </summary>
        public void AddChanges(IEnumerable<IModulrChange> changes) => this.Items.AddRange(changes);

        public void AddReport(IModulrReport report) => this.Add(report);

        public void AddReports(IEnumerable<ISubmissionItem> changes) => this.Items.AddRange(changes);

        /// <summary>
        /// Must run before Connector, ValidateUser or Send are used, because those read the
        /// addresses, client credentials and BatchSize set here.
        /// </summary>
        public void LoadConfiguration(ModulrPublisher.Models.Properties.Settings settings)
        {
            this.Settings = settings;
            this.BaseAddress = Settings.ModulrUri.ToUri();
            this.AuthenticationServiceUri = Settings.AuthenticationServiceUri.ToUri();
            this.AuthenticationServiceClientId = Settings.AuthenticationServiceClientId;
            this.AuthenticationServiceClientSecret = Settings.AuthenticationServiceClientSecret;
            this.BatchSize = Settings.BatchSize.ToInt();
        }

        /// <summary>
        /// Builds the file name by inserting the id before the ".config" extension of the default
        /// name. For example, "Modulr.config" with id "Test" gives "Modulr.Test.config". If that
        /// file is missing, it returns false and the current configuration stays as it is.
        /// </summary>
        public bool LoadAlternateConfiguration(string alternateConfigurationId)
        {
            var alternateConfigFilename = ModulrPublisher.Models.Properties.Settings.Default.DefaultConfigFilename;
            alternateConfigFilename = alternateConfigFilename.Replace(".config", string.Empty) + "." + alternateConfigurationId + ".config";
            if (File.Exists(alternateConfigFilename))
            {
                LoadConfigurationFile(alternateConfigFilename);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs the action on every report whose EeID matches. If no report matches, nothing
        /// happens.
        /// </summary>
        public void UpdateReportData(int eeID, Action<IModulrReport> action)
        {
            this.Items.OfType<IModulrReport>()
                .Where(it => it.EeID.Equals(eeID))
                .Each(it => action(it));
        }

        /// <summary>
        /// Null arguments fall back to the stored Username and Password. Only the message is
        /// returned.
        /// </summary>
        public string ValidateUser(string username = null, string password = null)
        {
            string message;
            ValidateUser(username ?? Username, password ?? Password, out message);
            return message;
        }

        public delegate void OnAuthenticationTokenReceivedHandler(AuthenticationToken token);

        /// <summary>
        /// Sets process-wide ServicePointManager options before calling the authentication service.
        /// The token is not stored here; it only reaches OnAuthenticationTokenReceived subscribers.
        /// Any exception becomes a false result, with its text in the message.
        /// </summary>
        public bool ValidateUser(string bureauUsername, string bureauPassword, out string message)
        {
            try
            {
                System.Net.ServicePointManager.Expect100Continue = true;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                var authenticationConnector = new ModulrAuthConnector(this.AuthenticationServiceUri, this.AuthenticationServiceClientId, this.AuthenticationServiceClientSecret);
                this.UpdateAction("Awaiting approval of sign in");
                var token = authenticationConnector.GetAuthenticationToken(bureauUsername, bureauPassword);
                this.OnAuthenticationTokenReceived?.Invoke(token);
                message = "User validated";
                return true;
            }
            catch (Exception e)
            {
                message = e.Message;
            }
            return false;
        }

        public event OnAuthenticationTokenReceivedHandler OnAuthenticationTokenReceived;

        public override string Dump()
        {
            return base.Dump();
        }

        /// <summary>
        /// The old dump is deleted before sending so that a file from an earlier run is not left
        /// behind. File.Delete does not throw when the file is absent.
        /// </summary>
        public override bool Send()
        {
            var dump = this.GetType().Assembly.Location + ".dump.json";
            File.Delete(dump);
            var result = base.Send();
            if (this.Settings.Debug)
            {
                var dumped = this.Dump();
                File.WriteAllText(dump, dumped.EncryptString(this.Settings.InternalEncryptionKey));
            }
            return result;
        }

        /// <summary>
        /// Stores the credentials first, because the Connector built during Send reads them.
        /// </summary>
        public bool Send(string username, string password)
        {
            this.Username = username;
            this.Password = password;
            return this.Send();
        }

        public virtual string EncryptString(string valueToEncrypt, string encryptionKey = null) => valueToEncrypt.EncryptString(encryptionKey ?? this.Settings.InternalEncryptionKey);

        public virtual string DecryptString(string encryptedValue, string encryptionKey = null) => encryptedValue.DecryptString(encryptionKey ?? this.Settings.InternalEncryptionKey);

        #endregion

        #region internal methods

        /// <summary>
        /// Only pending Payment items produce a submission. Any other pending type produces none,
        /// so the result can be empty.
        /// </summary>
        protected override IEnumerable<ISubmission> CreateSubmissions(IEnumerable<Type> pendingTypes, IEnumerable<ISubmissionItem> pendingItems)
        {
            var result = new List<ISubmission>();
            if (pendingTypes.Contains(typeof(Payment)))
            {
                result.Add(new Payments(pendingItems.OfType<Payment>()));
            }

            return result;
        }

        internal void LoadConfigurationFile(string filename)
        {
            this.LoadConfiguration(Brarozo.Payroll.Components.ModulrPublisher.Models.Properties.Settings.Default.Load(filename));
        }

        private T Add<T>(T item) where T : ISubmissionItem
        {
            base.Add(item);
            return item;
        }

        #endregion

    }
}
