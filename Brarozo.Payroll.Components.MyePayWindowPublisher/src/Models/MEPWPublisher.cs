using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brarozo.Payroll.Components.PublisherCore;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    /// <summary>
    /// Publisher registered as "myePayWindow". It holds the employer and the items the host adds,
    /// and sends them in the portal's order: employer, departments, employees (whose new UIDs are
    /// copied onto their reports), payslips, P45s, P60s, pension letters, then documents.
    /// </summary>
    public class MEPWPublisher : Publisher
    {
        internal Properties.Settings Settings;

        public MEPWPublisher() : this(Properties.Settings.Default.Load())
        {
        }

        public MEPWPublisher(Properties.Settings settings) : base("myePayWindow")
        {
            Employer = new Employer();
            Add(Employer);
            LoadConfiguration(settings);
        }

        public string LoadedConfigFile => Properties.Settings.Default.LoadedSourceFile;

        public string DefaultConfigFilename => Properties.Settings.Default.DefaultConfigFilename;

        /// <summary>
        /// A new connector, and so a new handshake, on every access.
        /// </summary>
        public override Connector Connector => new MEPWConnector(Username, Password, BaseAddress, AuthenticationServiceUri, AuthenticationServiceClientId, AuthenticationServiceClientSecret);

        public string Username { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// Set from the NonInteractive setting; when true the user selection is not shown.
        /// </summary>
        public bool NonInteractive { get; set; }

        public Employer Employer { get; }

        public Uri AuthenticationServiceUri { get; private set; }
        public string AuthenticationServiceClientId { get; private set; }
        public string AuthenticationServiceClientSecret { get; private set; }

        /// <summary>
        /// The folder whose documents go to the employer users chosen for documents.
        /// </summary>
        public string DocumentFolder { get; private set; }

        /// <summary>
        /// Decides which files of the document folder are published.
        /// </summary>
        public Func<string, bool> DocumentValidator { get; set; }

        public List<EmployerUser> EmployerUsers { get; set; }

        public IEnumerable<IMEPWChange> Changes => Items.OfType<IMEPWChange>();

        public IEnumerable<IMEPWReport> Reports => Items.OfType<IMEPWReport>();

        public void LoadConfiguration(Properties.Settings settings)
        {
            Settings = settings;
            BaseAddress = Settings.myePayWindowUri.ToUri();
            AuthenticationServiceUri = Settings.AuthenticationServiceUri.ToUri();
            AuthenticationServiceClientId = Settings.AuthenticationServiceClientId;
            AuthenticationServiceClientSecret = Settings.AuthenticationServiceClientSecret;
            NonInteractive = Settings.SilentMode;
        }

        /// <summary>
        /// "X.dll" with id "test" loads "X.dll.test.config" when it exists.
        /// </summary>
        public bool LoadAlternateConfiguration(string alternateConfigurationId)
        {
            var alternateConfigFilename = DefaultConfigFilename.Replace(".config", string.Empty) + "." + alternateConfigurationId + ".config";
            if (!File.Exists(alternateConfigFilename)) return false;
            LoadConfiguration(Properties.Settings.Default.Load(alternateConfigFilename));
            return true;
        }

        public Employee AddEmployee(int employeeNo, string employeeCode, string userUID)
        {
            var employee = Add(new Employee { UserUID = userUID });
            employee.EmployeeDetails.EeID = employeeNo;
            employee.EmployeeDetails.EeRef = employeeCode;
            return employee;
        }

        public AnalysisGroup AddDepartment(int departmentId, string departmentName) =>
            Add(new AnalysisGroup { Type = "Department", AnalysisID = departmentId, Name = departmentName });

        public Payslip AddPayslip(int employeeNo, string employeeCode, string userUID) =>
            Add(new Payslip { EeID = employeeNo, EeRef = employeeCode, UserUID = userUID });

        public P45 AddP45(int employeeNo, string employeeCode, string userUID) =>
            Add(new P45 { EeID = employeeNo, WorksNumber = employeeCode, UserUID = userUID });

        public P60 AddP60(int employeeNo, string employeeCode, string userUID) =>
            Add(new P60(Employer) { EeID = employeeNo, EeRef = employeeCode, UserUID = userUID });

        public PensionLetter AddPensionLetter(int employeeNo, string employeeCode, string userUID) =>
            Add(new PensionLetter(Employer) { EeID = employeeNo, EeRef = employeeCode, UserUID = userUID });

        public Document AddDocument(string filePath, string docNotes, string docType, string docSubmittedBy, string userUID) =>
            Add(new Document { DocumentPath = filePath, DocName = Path.GetFileName(filePath), DocNotes = docNotes, DocType = docType, DocSubmittedBy = docSubmittedBy, UserUID = userUID });

        /// <summary>
        /// Returns an error text when the folder does not exist, otherwise an empty string.
        /// </summary>
        public string AddDocumentsFolder(string folderPath)
        {
            if (!Directory.Exists(folderPath)) return $"Documents folder not found: {folderPath}";
            DocumentFolder = folderPath;
            return string.Empty;
        }

        /// <summary>
        /// Accepts non-empty PDF files.
        /// </summary>
        public Func<string, bool> GetDocumentValidator() =>
            path => string.Equals(Path.GetExtension(path), ".pdf", StringComparison.OrdinalIgnoreCase) && new FileInfo(path).Length > 0;

        /// <summary>
        /// The portal users of the employer (by default the publisher's); none while the employer
        /// has no UID yet.
        /// </summary>
        public List<EmployerUser> GetEmployerUsers(string employerUID)
        {
            var uid = employerUID ?? Employer.EmployerUID;
            if (uid.IsNullOrEmpty()) return new List<EmployerUser>();
            return Connector.Get($"api/EmployerUser/{uid}").Extract<List<EmployerUser>>() ?? new List<EmployerUser>();
        }

        /// <summary>
        /// Adds one document per valid file of the document folder for each of the given users.
        /// </summary>
        public void ProcessDocumentsFromFolder(List<string> users)
        {
            if (DocumentFolder.IsNullOrEmpty()) return;
            var validator = DocumentValidator ?? GetDocumentValidator();
            foreach (var file in Directory.GetFiles(DocumentFolder).Where(validator).OrderBy(f => f))
                foreach (var user in users)
                    AddDocument(file, null, null, Username, user);
        }

        /// <summary>
        /// Signs in with the given credentials; the message tells why it failed.
        /// </summary>
        public bool ValidateUser(string bureauUsername, string bureauPassword, out string message)
        {
            try
            {
                UpdateAction("Validating sign in");
                new MEPWAuthConnector(BaseAddress, AuthenticationServiceUri, AuthenticationServiceClientId, AuthenticationServiceClientSecret)
                    .GetAuthenticationToken(bureauUsername, bureauPassword);
                message = "User validated";
                return true;
            }
            catch (Exception e)
            {
                message = e.Message;
            }
            return false;
        }

        /// <summary>
        /// The credentials stay on the instance for later calls.
        /// </summary>
        public bool Send(string username, string password)
        {
            Username = username;
            Password = password;
            return Send();
        }

        /// <summary>
        /// Applies the action to every report for the employee.
        /// </summary>
        public void UpdateReportData(int eeID, Action<IMEPWReport> action) =>
            Items.OfType<IMEPWReport>().Where(it => it.EeID == eeID).Each(action);

        protected override IEnumerable<ISubmission> CreateSubmissions(IEnumerable<Type> pendingTypes, IEnumerable<ISubmissionItem> pendingItems)
        {
            var result = new List<ISubmission>();
            if (pendingTypes.Contains(typeof(Employer))) result.Add(new Employers(Employer));
            if (pendingTypes.Contains(typeof(AnalysisGroup))) result.Add(new AnalysisGroups(Employer, pendingItems.OfType<AnalysisGroup>()));
            if (pendingTypes.Contains(typeof(Employee))) result.Add(new Employees(Employer, pendingItems.OfType<Employee>(), UpdateReportData));
            if (pendingTypes.Contains(typeof(Payslip))) result.Add(new PayslipsRun(Employer, pendingItems.OfType<Payslip>()));
            if (pendingTypes.Contains(typeof(P45))) result.Add(new P45s(Employer, pendingItems.OfType<P45>()));
            if (pendingTypes.Contains(typeof(P60))) result.Add(new P60sRun(Employer, pendingItems.OfType<P60>()));
            if (pendingTypes.Contains(typeof(PensionLetter))) result.Add(new PensionLetters(Employer, pendingItems.OfType<PensionLetter>()));
            if (pendingTypes.Contains(typeof(Document))) result.Add(new Documents(Employer, pendingItems.OfType<Document>()));
            return result;
        }

        private T Add<T>(T item) where T : ISubmissionItem
        {
            base.Add(item);
            return item;
        }
    }
}
