/*
 * Collects employers, employees, pay periods and year-to-date records as items and turns them into
 * typed submissions sent over a lazily built connector. Construction runs LoadConfiguration, which
 * takes the address, authentication values, batch size and help link from the settings for the
 * chosen mode. CreateSubmissions groups pending items by type, and SetCachingRequirement records
 * from each response status whether caching is needed.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Brarozo.Payroll.Components.EVC.Models.Properties;
using Brarozo.Payroll.Components.PublisherCore;

namespace Brarozo.Payroll.Components.EVC.Models
{
	[ComVisible(true)]
	[ProgId("EVC.Publisher")]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("510eb46c-16da-441a-bfb6-19aafc65c742")]
	public class EVCPublisher : Publisher
	{
		/// <summary>
		/// Filled on the first read of EVCConnector and reused after that.
		/// </summary>
		private EVCConnector _connector;
		/// <summary>
		/// Settings last passed to LoadConfiguration; Send and the encryption helpers read Debug
		/// and InternalEncryptionKey from it.
		/// </summary>
		protected Settings Settings;

		public bool RequiresCaching { get; set; }
		public string LoadedConfigFile
		{
			get { return Settings.Default.LoadedSourceFile; }
		}
		public string DefaultConfigFilename
		{
			get { return Settings.Default.DefaultConfigFilename; }
		}
		public Uri AuthenticationServiceUri { get; set; }

		public Uri HelpLink { get; private set; }

		[JsonIgnore]
		public string AuthenticationServiceClientId { get; private set; }

		[JsonIgnore]
		public string AuthenticationServiceClientSecret { get; private set; }

		public EVCPublisher() : this(Settings.Default.Load(), SubmissionMode.DevLive) { }

		public EVCPublisher(SubmissionMode mode) : this(Settings.Default.Load(), mode) { }

		/// <summary>
		/// Passes the name EVC to the base publisher, then applies the settings and mode.
		/// </summary>
		public EVCPublisher(Settings settings, SubmissionMode mode) : base("EVC")
		{
			LoadConfiguration(settings, mode);
		}

		/// <summary>
		/// Reloads default settings under a new mode; a connector already built keeps the values it
		/// was created with.
		/// </summary>
		public void Initialize(SubmissionMode mode)
		{
			LoadConfiguration(Settings.Default.Load(), mode);
		}

		public override string SendingDescription
		{
			get { return "Sending"; }
		}
		/// <summary>
		/// When no employer item exists, reading this adds a new empty employer to Items and
		/// returns it.
		/// </summary>
		public EVCEmployer Employer
		{
			get { return Items.OfType<EVCEmployer>().FirstOrDefault() ?? this.Add(new EVCEmployer()); }
		}

		public override Connector Connector
		{
			get { return EVCConnector; }
		}
		/// <summary>
		/// Built from the address and credentials current at first access; later LoadConfiguration
		/// calls do not rebuild it.
		/// </summary>
		public EVCConnector EVCConnector
		{
			get
			{
				return _connector = _connector ?? new EVCConnector(BaseAddress, AuthenticationServiceUri, AuthenticationServiceClientId, AuthenticationServiceClientSecret);
			}
		}

		/// <summary>
		/// Writes the mode into the settings object passed in, so the caller's instance is changed
		/// as well.
		/// </summary>
		public void LoadConfiguration(Settings settings, SubmissionMode mode)
		{
			Settings = settings;
			Settings.ComponentMode = mode;

			BaseAddress = Settings.EmployeeVerificationConnectorURI.ToUri();
			AuthenticationServiceUri = Settings.AuthenticationServiceUri.ToUri();
			AuthenticationServiceClientId = Settings.AuthenticationServiceClientId;
			AuthenticationServiceClientSecret = Settings.AuthenticationServiceClientSecret;
			BatchSize = Settings.BatchSize.ToInt();
			HelpLink = Settings.HelpLink.ToUri();
		}

		public bool LoadAlternateConfiguration(string alternateConfigurationId, SubmissionMode mode)
		{
			var configFile = Settings.Default.DefaultConfigFilename;
			// Every ".config" in the name is removed before the id is inserted: "app.config" with
			// id "test" becomes "app.test.config". Returns false and leaves the current
			// configuration as it is when that file does not exist.
			configFile = configFile.Replace(".config", string.Empty) + "." + alternateConfigurationId + ".config";

			if (File.Exists(configFile))
			{
				LoadConfiguration(Settings.Default.Load(configFile), mode);
				return true;
			}
			return false;
		}

		public void AddEmployee(IEVCEmployee employee)
		{
			Add(employee);
		}

		/// <summary>
		/// Appends the whole sequence to Items with AddRange instead of calling base.Add for each
		/// item; the other plural Add methods do the same.
		/// </summary>
		public void AddEmployees(IEnumerable<IEVCEmployee> employees)
		{
			this.Items.AddRange(employees);
		}

		public void AddEmployeePayPeriod(IEVCEmployeePayPeriod payPeriod)
		{
			Add(payPeriod);
		}

		public void AddEmployeePayPeriods(IEnumerable<IEVCEmployeePayPeriod> payPeriods)
		{
			this.Items.AddRange(payPeriods);
		}

		public void AddEmployeeYearToDate(IEVCEmployeeYearToDate employeeYearToDate)
		{
			Add(employeeYearToDate);
		}

		public void AddEmployeeYearToDates(IEnumerable<IEVCEmployeeYearToDate> employeeYearToDates)
		{
			this.Items.AddRange(employeeYearToDates);
		}

		/// <summary>
		/// OptIn becomes the employer's WROptIn, which the employer submission carries. The Employer
		/// getter adds an empty employer if none exists, so the Any check is always true by the time
		/// it runs.
		/// </summary>
		public bool SendOptInStatus(bool OptIn)
		{
			this.Employer.WROptIn = OptIn;
			return this.Employer != null && Items.OfType<EVCEmployer>().Any() && base.Send();
		}

		protected override void SetCachingRequirement(Response response)
		{
			RequiresCaching = CacheUtility.StatusRequiresCaching(response.StatusCode);
		}

		/// <summary>
		/// Deletes any earlier dump beside the assembly before sending. When Debug is on, it writes
		/// the encrypted dump after the send. An exception from the delete, the send or the write
		/// makes the method return false, even after a send that succeeded.
		/// </summary>
		public override bool Send()
		{
			try
			{
				string debugFileLocation = this.GetType().Assembly.Location + ".dump.json";
				File.Delete(debugFileLocation);
				var result = base.Send();
				if (Settings.Debug)
					File.WriteAllText(debugFileLocation, this.Dump().EncryptString(Settings.InternalEncryptionKey));
				return result;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Uses the given key, or the settings' internal key when none is passed.
		/// </summary>
		public virtual string EncryptString(string valueToEncrypt, string encryptionKey = null)
		{
			return valueToEncrypt.EncryptString(encryptionKey ?? this.Settings.InternalEncryptionKey);
		}

		public virtual string DecryptString(string encryptedValue, string encryptionKey = null)
		{
			return encryptedValue.DecryptString(encryptionKey ?? this.Settings.InternalEncryptionKey);
		}

		/// <summary>
		/// Order of submissions: one per employer, one batch of all non-deleted employees, one per
		/// deleted employee, then a pay period batch and a year-to-date batch. Employees are
		/// grouped from the items themselves rather than pendingTypes: live A and B with deleted C
		/// give [A, B] and then [C].
		/// </summary>
		protected override IEnumerable<ISubmission> CreateSubmissions(IEnumerable<Type> pendingTypes, IEnumerable<ISubmissionItem> pendingItems)
		{
			var submissions = new List<ISubmission>();

			if (pendingTypes.Contains(typeof(EVCEmployer)))
				pendingItems.OfType<EVCEmployer>().Each(er => submissions.Add(new EVCEmployerSubmission(er)));

			var employees = pendingItems.OfType<EVCEmployee>();
			if (employees.Any(ee => !ee.IsDeleted))
				submissions.Add(new EVCEmployeesSubmission(employees.Where(ee => !ee.IsDeleted)));

			if (employees.Any(ee => ee.IsDeleted))
				employees.Where(ee => ee.IsDeleted).Each(ee => submissions.Add(new EVCEmployeesSubmission(ee.ToIEnumerable())));

			if (pendingTypes.Contains(typeof(EVCEmployeePayPeriod)))
				submissions.Add(new EVCEmployeePayPeriodsSubmission(pendingItems.OfType<EVCEmployeePayPeriod>()));

			if (pendingTypes.Contains(typeof(EVCEmployeeYearToDate)))
				submissions.Add(new EVCEmployeeYearToDatesSubmission(pendingItems.OfType<EVCEmployeeYearToDate>()));

			return submissions;
		}

		/// <summary>
		/// Returns the added item so the Employer getter can add and return it in one expression.
		/// </summary>
		private T Add<T>(T item) where T : ISubmissionItem
		{
			base.Add(item);
			return item;
		}
	}
}
