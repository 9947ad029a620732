/*
 * Shared base for the UI controllers. It gives subclasses thin wrappers over the business services
 * for batches, checklists, companies, assignments, errors and warnings, audits, task lists, report
 * packs, user settings, variances and client lists. The constructor captures the invoking user's
 * identifier, then binds a provider and query builder for the Ribbon data source into DIContainer
 * before it resolves any service. Four services instead receive a repository built by reflection
 * against the Dashboard data source and passed as a constructor override. A batch run is created
 * through SetRunBatches or CreateRunBatch(Dictionary), which store the new run id in BatchToRun.
 * It is then launched as an external process whose command line comes from the invocation
 * properties, and its errors and warnings are read back afterwards for the completion message.
 */
using DaltaRen.Business.Models;
using DaltaRen.Business.Services;

using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Business.Utility;
using DaltaRen.Data.Managers;
using DaltaRen.Data.Managers.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Providers;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories;
using DaltaRen.Data.Services;
using DaltaRen.UI.DI;


using DaltaRen.UI.Invocation;
using static DaltaRen.UI.Invocation.InvocationPresentation;
using static DaltaRen.UI.Invocation.InvocationProperties;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace DaltaRen.UI.Controller.Base
{
	/// <summary>
	/// Every controller built from this class calls DIContainer.Bind for IProvider and
	/// IQueryBuilder in its constructor, and each one resolves its own set of service instances.
	/// </summary>
	public class BaseController
	{
		/// <summary>
		/// Identifier of the invoking user, captured once at construction. When it is null,
		/// GetCompaniesExtended and GetCompanyExtended return null instead of querying.
		/// </summary>
		private readonly int? _userID;
		/// <summary>
		/// Holds the value from the last SetRunBatches call, which includes every
		/// CreateRunBatch(Dictionary) call. It stays 0 until one of them runs.
		/// </summary>
		public int BatchToRun;

		/// <summary>
		/// Each service is resolved once in the constructor. The fields are readonly, so a
		/// controller keeps the instances it got at construction even if container bindings change
		/// later.
		/// </summary>
		private readonly IBatchService _batchService;
		private readonly IBatchTaskService _batchTaskService;
		private readonly IChecklistService _checklistService;
		private readonly IChecklistTaskService _checklistTaskService;
		private readonly IChecklistTaskAuditService _checklistTaskAuditService;
		private readonly IChecklistAssignmentService _checklistAssignmentService;
		private readonly ICompanyChecklistService _companyChecklistService;
		private readonly ICompanyChecklistTaskService _companyChecklistTaskService;
		private readonly ICompanyGroupCompanyService _companyGroupCompanyService;
		private readonly ICompanyGroupService _companyGroupService;
		private readonly ICompanyService _companyService;
		/// <summary>
		/// These four are protected so subclasses can call them directly. They are also the four
		/// built with a Dashboard-category repository rather than from the default bindings.
		/// </summary>
		protected readonly IErrorWarningService _errorWarningService;
		protected readonly IConfigAuditService _configAuditService;
		protected readonly IClientAuditService _clientAuditService;
		protected readonly IHMRCMessageService _hmrcMessageService;
		private readonly IRunBatchCompanyService _runBatchCompanyService;
		private readonly IRunBatchCompanyTaskService _runBatchCompanyTaskService;
		private readonly IRunBatchService _runBatchService;
		private readonly ITaskService _taskService;
		private readonly ITaskTypeService _taskTypeService;
		private readonly IUserService _userService;
		private readonly IUserSettingsService _userSettingsService;
		private readonly ICompanyAssignmentService _companyAssignmentService;
		private readonly ITaskListService _taskListService;
		private readonly ITaskLogService _taskLogService;
		private readonly IClientListService _clientListService;
		private readonly IReportPackReportService _reportPackReportService;
		private readonly IReportPackService _reportPackService;
		private readonly IReportPackTemplateService _reportPackTemplateService;
		private readonly IReportRecordFromPayrollService _reportRecordFromPayrollService;
		private readonly ICompanyVarianceService _companyVarianceService;
		private readonly IVarianceTemplateService _varianceTemplateService;
		private readonly IVarianceTemplateVarianceService _varianceTemplateVarianceService;
		private readonly IVarianceService _varianceService;

		protected BaseController()
		{
			// A null Identifier is kept as null here rather than failing. Only the methods that
			// need the user check for it.
			_userID = Invocation.InvocationService.InvokedProperties.InvokedAs.Identifier;

			// This must run before the DIContainer.Get calls below so that IProvider and
			// IQueryBuilder are bound first. If no Ribbon data source is configured,
			// CreateProviderAndQuery throws NotImplementedException and construction fails.
			BindProviderAndQuery();

			_batchService = DIContainer.Get<IBatchService>();
			_batchTaskService = DIContainer.Get<IBatchTaskService>();
			_checklistService = DIContainer.Get<IChecklistService>();
			_checklistTaskService = DIContainer.Get<IChecklistTaskService>();
			_checklistAssignmentService = DIContainer.Get<IChecklistAssignmentService>();
			_companyChecklistService = DIContainer.Get<ICompanyChecklistService>();
			_companyGroupCompanyService = DIContainer.Get<ICompanyGroupCompanyService>();
			_companyGroupService = DIContainer.Get<ICompanyGroupService>();
			_companyService = DIContainer.Get<ICompanyService>();
			_runBatchService = DIContainer.Get<IRunBatchService>();
			_runBatchCompanyService = DIContainer.Get<IRunBatchCompanyService>();
			_runBatchCompanyTaskService = DIContainer.Get<IRunBatchCompanyTaskService>();
			_taskService = DIContainer.Get<ITaskService>();
			_taskTypeService = DIContainer.Get<ITaskTypeService>();
			_userService = DIContainer.Get<IUserService>();
			_userSettingsService = DIContainer.Get<IUserSettingsService>();
			_companyAssignmentService = DIContainer.Get<ICompanyAssignmentService>();
			_taskListService = DIContainer.Get<ITaskListService>();
			_taskLogService = DIContainer.Get<ITaskLogService>();
			_clientListService = DIContainer.Get<IClientListService>();
			_reportPackReportService = DIContainer.Get<IReportPackReportService>();
			_reportPackService = DIContainer.Get<IReportPackService>();
			_reportPackTemplateService = DIContainer.Get<IReportPackTemplateService>();
			_reportRecordFromPayrollService = DIContainer.Get<IReportRecordFromPayrollService>();

			// the next four services need a repository that is dependency injected at the time of consruction
			// therefore, we override the constructoc parameters with a dynamically created repository reflecting the
			// invoked data provider
			_errorWarningService = DIContainer.Get<IErrorWarningService>(ServiceBindings(ProviderService.ProviderCategories.Dashboard, typeof(ErrorWarningRepository)));
			_configAuditService = DIContainer.Get<IConfigAuditService>(ServiceBindings(ProviderService.ProviderCategories.Dashboard, typeof(ConfigAuditRepository)));
			_clientAuditService = DIContainer.Get<IClientAuditService>(ServiceBindings(ProviderService.ProviderCategories.Dashboard, typeof(ClientAuditRepository)));
			_hmrcMessageService = DIContainer.Get<IHMRCMessageService>(ServiceBindings(ProviderService.ProviderCategories.Dashboard, typeof(HMRCMessageRepository)));


			// These are resolved after the Dashboard overrides but through the plain Get, with no
			// repository override, like the services above them.
			_companyChecklistTaskService = DIContainer.Get<ICompanyChecklistTaskService>();
			_checklistTaskAuditService = DIContainer.Get<IChecklistTaskAuditService>();

			_companyVarianceService = DIContainer.Get<ICompanyVarianceService>();
			_varianceTemplateService = DIContainer.Get<IVarianceTemplateService>();
			_varianceTemplateVarianceService = DIContainer.Get<IVarianceTemplateVarianceService>();
			_varianceService = DIContainer.Get<IVarianceService>();
		}


		#region BindingDependancies
		/// <summary>
		/// Binds IAPIManager to one manager instance for the linked application and reports whether
		/// that worked. Only Earnie32 creates a manager. For any other value apiManager stays null,
		/// the IsInitialised call throws, and the catch turns that into false. An uninitialised
		/// manager also gives false and skips the Bind call, so any earlier IAPIManager binding
		/// stays as it was.
		/// </summary>
		protected bool BindAPIManager(LinkedApplications linkedApplication)
		{
			DIContainer.BindMethod<IAPIManager> bindingMethod = null;

			IAPIManager apiManager = null;

			switch (linkedApplication)
			{
				case LinkedApplications.Earnie32:
					apiManager = new Earnie32APIManager();
					break;
			}

			try
			{
				if (apiManager.IsInitialised())
				{
					// The lambda captures apiManager, so each call of the bound delegate returns
					// this same instance.
					if (bindingMethod == null)
						bindingMethod = () => apiManager;

					DIContainer.Bind<IAPIManager>(bindingMethod);
					return true;
				}
				else
					return false;
			}
			catch
			{
				// Any exception from building or checking the manager is swallowed and reported as
				// false, including the null manager for an unhandled application.
				return false;
			}

		}

		/// <summary>
		/// Binds IProvider and IQueryBuilder to the Ribbon data source. The lambdas capture the
		/// locals, so each call of a bound delegate yields the objects created here. For a Mock or
		/// unrecognised provider type, both delegates return null.
		/// </summary>
		private void BindProviderAndQuery()
		{
			IProvider provider = null;
			IQueryBuilder query = null;

			CreateProviderAndQuery(ProviderService.ProviderCategories.Ribbon, ref provider, ref query);

			DIContainer.Bind<IProvider>(() => provider);
			DIContainer.Bind<IQueryBuilder>(() => query);
		}

		/// <summary>
		/// Builds a repository of repositoryType for the given data source category and wraps it as
		/// an override for a constructor parameter named "repository". Activator.CreateInstance
		/// needs a public constructor that accepts (provider, query) in that order. For a Mock
		/// category both arguments are null.
		/// </summary>
		private ConstructorParameterOverride[] ServiceBindings(ProviderService.ProviderCategories category, Type repositoryType)
		{
			IProvider provider = null;
			IQueryBuilder query = null;

			CreateProviderAndQuery(category, ref provider, ref query);

			// Each call creates its own provider, query builder and repository, so the four
			// Dashboard services do not share a repository instance.
			object repository = Activator.CreateInstance(repositoryType, provider, query);

			return new[] { new ConstructorParameterOverride("repository", repository) };
		}

		/// <summary>
		/// Chooses a provider and query builder from the data source registered for the category
		/// and returns them through the ref parameters. Whatever the caller passed in is
		/// overwritten on every path. A category missing from DataSources throws
		/// NotImplementedException. For example, a source whose ProviderType casts to MSAccess gets
		/// a provider built from that source's ConnectionProperties plus an E32access1 query
		/// builder.
		/// </summary>
		private void CreateProviderAndQuery(ProviderService.ProviderCategories category,
								ref IProvider provider, ref IQueryBuilder query)
		{
			if (!InvocationService.InvokedProperties.DataSources.ContainsKey(category))
				throw new NotImplementedException();

			var dataSourceInfo = InvocationService.InvokedProperties.DataSources[category];
			var invocationProvider = dataSourceInfo.ProviderType;
			var providerProperties = dataSourceInfo.ConnectionProperties;

			// ProviderType is cast to InvocationDataProviders. A value that matches no case falls
			// to default and yields nulls, exactly as Mock does.
			switch ((InvocationDataProviders)invocationProvider)
			{
				case InvocationDataProviders.Mock:
					provider = null;
					query = null;
					break;
				case InvocationDataProviders.MSAccess:
					provider = ProviderService.GetProvider(ProviderService.ProviderTypes.MSAccess, providerProperties);
					query = new E32access1();
					break;
				case InvocationDataProviders.MSSQL:
					// On the MSSQL path the provider is built from
					// ProviderService.DummyProperties, so providerProperties read above is not
					// used here.
					var dummyProperties = ProviderService.DummyProperties(ProviderService.ProviderTypes.MSSQL);
					provider = ProviderService.GetProvider(ProviderService.ProviderTypes.MSSQL, dummyProperties);
					query = new IQsql1();
					break;
				default:
					provider = null;
					query = null;
					break;
			}
		}
		#endregion

		#region Batch Methods
		protected int CreateBatch(Batch item)
		{
			return _batchService.CreateItem(item);
		}
		protected bool DeleteBatch(int id)
		{
			return _batchService.DeleteItem(id);
		}
		protected Batch GetBatch(int id)
		{
			return _batchService.GetItem(id);
		}
		/// <summary>
		/// ToList runs the service query now, so callers get a materialised list they can index or
		/// modify without querying again; the other list wrappers below work the same way.
		/// </summary>
		protected List<Batch> GetBatches()
		{
			return _batchService.GetItems().ToList();
		}
		protected void UpdateBatch(Batch item)
		{
			_batchService.UpdateItem(item);
		}
		/// <summary>
		/// Starts DaltaRen.BatchProcessor.exe from the application's startup folder inside a task
		/// begun with Task.Factory.StartNew. The task completes only when that process exits, so
		/// waiting on it blocks until the batch run finishes. Exceptions from Start, such as a
		/// missing executable, fault the returned task rather than throwing at the call. The
		/// process exit code is not read here.
		/// </summary>
		public System.Threading.Tasks.Task LaunchBatchProcessor(int runBatchID, int year, string frequency, int period)
		{
			return System.Threading.Tasks.Task.Factory.StartNew(() =>
			{
				var batchProcessor = new Process();
				batchProcessor.StartInfo.FileName = Application.StartupPath + "\\DaltaRen.BatchProcessor.exe";
				batchProcessor.StartInfo.Arguments = SetProcessParameters(runBatchID, year, frequency, period);
				batchProcessor.Start();
				batchProcessor.WaitForExit();
			});
		}

		/// <summary>
		/// Builds the batch processor's command line. The first field has no prefix, the next eight
		/// are each preceded by a slash, and a quoted connection string is appended when the
		/// dashboard provider is not MSAccess. For example, run 12, year 5, frequency "W", period 3
		/// and user 4 named Admin give "12 /5 /W /3 /4 /app /branding /provider /"Admin"", with the
		/// enum and branding values printed by their ToString.
		/// </summary>
		private string SetProcessParameters(int runBatchID, int year, string frequency, int period)
		{
			var linkedApplication = Invocation.InvocationService.InvokedProperties.LinkedApplication;
			var dashboardBranding = Invocation.InvocationService.InvokedProperties.Appearence.Branding;
			var dashboardDataProvider = Invocation.InvocationService.InvokedProperties.DashboardDataProvider;
			var invokedAs = Invocation.InvocationService.InvokedProperties.InvokedAs;

			// A missing user identifier is sent as -1.
			int invokedByID = invokedAs.Identifier ?? -1;
			// The name is wrapped in double quotes so a name containing spaces stays one argument.
			string invokedByName = string.Format("\"{0}\"", invokedAs.Name) ?? "";
			string inputFormat = string.Format("{0} /{1} /{2} /{3} /{4} /{5} /{6} /{7} /{8}",
								runBatchID, year, frequency, period,
								invokedByID, linkedApplication, dashboardBranding, dashboardDataProvider,
								invokedByName);

			// Only a non-MSAccess dashboard provider appends a connection string. With MSAccess
			// the line ends after the quoted user name.
			if (Invocation.InvocationService.InvokedProperties.DashboardDataProvider != InvocationDataProviders.MSAccess)
			{
				var connectionString = string.Empty;

				// Only the value under the "Data Source" key is taken from the invocation-level
				// ConnectionProperties, not from a category data source. If that key is absent, an
				// empty quoted argument is appended.
				foreach (var property in Invocation.InvocationService.InvokedProperties.ConnectionProperties)
					if (property.Key.Equals("Data Source"))
						connectionString = property.Value.ToString();

				inputFormat += string.Format(" /\"{0}\"", connectionString);
			}

			return inputFormat;
		}

		/// <summary>
		/// Builds the text shown after a batch run from that run's errors and warnings. With none,
		/// a fixed all-clear message is returned. Otherwise the two counts head the message,
		/// followed by a generic notice, unless some error has a null CompanyID. In that case the
		/// first such error's Details replace the notice. For example, 2 errors (one with a null
		/// CompanyID and Details "X") and 1 warning give the two count lines and then "X",
		/// separated by blank lines.
		/// </summary>
		public string GetCompletionScreenMessage(int batchToRun)
		{
			var errors = GetBatchProcessErrors(batchToRun).ToList();
			var warnings = GetBatchProcessWarnings(batchToRun).ToList();

			if (errors.Count > 0 || warnings.Count > 0)
			{
				string bodyOfMessage = "Errors or warnings were detected during batch processing. You can access these from the dashboard." + Environment.NewLine + Environment.NewLine + "Click on any menu item to refresh the Bureau Dashboard.";
                

                foreach (var error in errors)
                {
                    if (error.CompanyID == null)
                    {
                        // An error not tied to a company replaces the whole generic body,
                        // including the refresh hint. The break keeps the first such error.
                        bodyOfMessage = error.Details;
                        break;
                    }
                }

                return "Number of errors = " + errors.Count.ToString() +  Environment.NewLine + Environment.NewLine +
                   "Number of warnings = " + warnings.Count.ToString() +  Environment.NewLine + Environment.NewLine +
                    bodyOfMessage;
			}
			else
				return "No errors or warnings have been detected." + Environment.NewLine + Environment.NewLine + "Click on any menu item to refresh the Bureau Dashboard.";
		}

		/// <summary>
		/// Applies the same test as the branch in GetCompletionScreenMessage. It loads both full
		/// lists rather than calling the count methods.
		/// </summary>
		public bool HasErrorsOrWarnings(int batchToRun)
		{
			var errors = GetBatchProcessErrors(batchToRun).ToList();
			var warnings = GetBatchProcessWarnings(batchToRun).ToList();

			return errors.Count > 0 || warnings.Count > 0;
		}

		#endregion

		#region BatchTask Methods
		protected int CreateBatchTask(BatchTask item)
		{
			return _batchTaskService.CreateItem(item);
		}
		protected bool DeleteBatchTask(int id)
		{
			return _batchTaskService.DeleteItem(id);
		}
		protected BatchTask GetBatchTask(int id)
		{
			return _batchTaskService.GetItem(id);
		}
		protected List<BatchTask> GetBatchTasks()
		{
			return _batchTaskService.GetItems().ToList();
		}
		protected void UpdateBatchTask(BatchTask item)
		{
			_batchTaskService.UpdateItem(item);
		}
		/// <summary>
		/// ToList runs the query immediately, so the caller gets a snapshot even though the
		/// declared return type is IEnumerable.
		/// </summary>
		protected IEnumerable<BatchTask> GetBatchTaskWithBatchID(int batchID)
		{
			return _batchTaskService.GetItemsWithBatchID(batchID).ToList();
		}
		#endregion

		#region Checlist Methods
		protected int CreateChecklist(Checklist item)
		{
			return _checklistService.CreateItem(item);
		}
		protected bool DeleteChecklist(int id)
		{
			return _checklistService.DeleteItem(id);
		}
		protected Checklist GetChecklist(int id)
		{
			return _checklistService.GetItem(id);
		}
		protected List<Checklist> GetChecklists()
		{
			return _checklistService.GetItems().ToList();
		}
		protected void UpdateChecklist(Checklist item)
		{
			_checklistService.UpdateItem(item);
		}
		/// <summary>
		/// Assigns a checklist to a company for one pay frequency. The default of -1 means there is
		/// no existing company-checklist row, so a new one is created and its returned id is
		/// discarded. Any other value becomes the row ID, and that row is overwritten with the new
		/// checklist and frequency. For example, (7, 3, 'M') creates a row, while (7, 3, 'M', 15)
		/// updates row 15 to checklist 3.
		/// </summary>
		protected void ApplyChecklistToCompany(int companyID, int checklistID, char payFreq, int currentChecklistID = -1)
		{
			CompanyChecklist clientChecklist = new CompanyChecklist();
			clientChecklist.CompanyID = companyID;
			clientChecklist.ChecklistID = checklistID;
			// The char frequency is stored as a one-character string, so 'M' becomes "M".
			clientChecklist.PayFrequency = payFreq.ToString();

			if (currentChecklistID != -1)
			{
				clientChecklist.ID = currentChecklistID;
				UpdateCompanyChecklist(clientChecklist);
			}
			else
				_companyChecklistService.CreateItem(clientChecklist);

		}
		protected List<CompanyChecklist> GetCompanyChecklist()
		{
			return _companyChecklistService.GetItems().ToList();
		}

        protected void UpdateCompanyChecklist(CompanyChecklist clientChecklist)
        {
            _companyChecklistService.UpdateItem(clientChecklist);
        }
		#endregion

		#region ChecklistTask Methods
		protected int CreateChecklistTask(ChecklistTask item)
		{
			return _checklistTaskService.CreateItem(item);
		}
		protected bool DeleteChecklistTask(int id)
		{
			return _checklistTaskService.DeleteItem(id);
		}
		protected ChecklistTask GetChecklistTask(int id)
		{
			return _checklistTaskService.GetItem(id);
		}
		protected List<ChecklistTask> GetChecklistTasks()
		{
			return _checklistTaskService.GetItems().ToList();
		}
		protected void UpdateChecklistTask(ChecklistTask item)
		{
			_checklistTaskService.UpdateItem(item);
		}

		public ChecklistTaskAudit GetChecklistTaskAuditRecord(int taskAuditID)
		{
			return _checklistTaskAuditService.GetItem(taskAuditID);
		}

        public List<ChecklistTaskAudit> GetChecklistTaskAudit()
        {
            return _checklistTaskAuditService.GetItems().ToList();
        }
		/// <summary>
		/// An ID of 0 marks a record not yet stored, so it is created. Any other ID, negative ones
		/// included, is treated as existing and updated.
		/// </summary>
		public void SaveAuditRecord(ChecklistTaskAudit checklistTaskAudit)
		{
			if (checklistTaskAudit.ID != 0)
				UpdateChecklistAuditRecord(checklistTaskAudit);
			else
				CreateChecklistAuditRecord(checklistTaskAudit);
		}

		protected void UpdateChecklistAuditRecord(ChecklistTaskAudit checklistTaskAudit)
		{
			_checklistTaskAuditService.UpdateItem(checklistTaskAudit);
		}

		protected void CreateChecklistAuditRecord(ChecklistTaskAudit checklistTaskAudit)
		{
			_checklistTaskAuditService.CreateItem(checklistTaskAudit);
		}

		/// <summary>
		/// Passes the company and period to the service as named parameters. The keys go through
		/// unchanged, so they must match the names the service expects. The tax year arrives as a
		/// string and the period as an int.
		/// </summary>
		protected List<CompanyChecklistTask> GetClientChecklistTasks(int companyID, string taxYear, string payFrequency, int payPeriod)
		{
			var parameters = new Dictionary<string, object>();
			parameters.Add("p_CompanyID", companyID);
			parameters.Add("p_TaxYear", taxYear);
			parameters.Add("p_PayFrequency", payFrequency);
			parameters.Add("p_PayPeriod", payPeriod);

            return _companyChecklistTaskService.GetItems(parameters).ToList();
		}
		#endregion

		#region Generic Assignment methods
		protected List<GenericAssignment> GetGenericAssignments(int taxYear, string payFrequency, int operatorID)
		{
			var parameters = new Dictionary<string, object>();
			parameters.Add("p_TaxYear", taxYear);
			parameters.Add("p_PayFrequency", payFrequency);

			return _checklistAssignmentService.GetItems(parameters).ToList();
		}
		#endregion

		#region Company Methods
		protected List<Company> GetCompanies()
		{
			return _companyService.GetItems().ToList();
		}
		protected Company GetCompany(int id)
		{
			return _companyService.GetItem(id);
		}
		protected List<Company> GetCompaniesForSelection(SelectionCriteria criteria)
		{
			return _companyService.GetCompaniesForSelection(criteria).ToList();
		}
		protected List<Company> GetRestrictedCompanies(SelectionCriteria criteria)
		{
			return _companyService.GetRestrictedCompanies(criteria).ToList();
		}		
		protected bool HasPermission(int groupID, string permission)
		{
            return _companyGroupService.HasPermission(groupID, permission);
		}
		/// <summary>
		/// Requires criteria.Who.UserID to have a value, because .Value on a null UserID throws
		/// InvalidOperationException. Unlike GetCompaniesExtended, this method uses the user from
		/// the criteria rather than the invoking user.
		/// </summary>
		protected List<CompanyExtended> GetExtendedCompiesForSelection(SelectionCriteria criteria)
		{
			return _companyService.GetCompaniesExtended(criteria.Who.UserID.Value,
												criteria.Period.TaxYear,
												criteria.Period.PayFrequencyChar,
												criteria.Period.PayPeriod).ToList();
		}
		protected List<CompanyExtendedWithTasks> GetExtCompaniesWithTasks(SelectionCriteria criteria)
		{
			return _companyService.GetExtCompaniesWithTasks(criteria).ToList();
		}
		/// <summary>
		/// The tax year is converted to text for this call, while the frequency char and period
		/// keep their types.
		/// </summary>
		protected string GetClientPayDate(int companyNo, SelectionCriteria criteria)
		{
			return _companyService.GetClientPayDate(companyNo, criteria.Period.TaxYear.ToString(), criteria.Period.PayFrequencyChar, criteria.Period.PayPeriod);
		}
		protected List<int> GetAssignedCompanies(int UserID)
		{
			return _companyAssignmentService.GetAssignedCompanies(UserID).ToList();
		}
		protected int GetAssignedUser(int CompanyID)
		{
			return _companyAssignmentService.GetAssignedUser(CompanyID);
		}
		protected int GetTempAssignedUser(int CompanyID, int TaxYear, char PayFrequency, int PayPeriod)
		{
			return _companyAssignmentService.GetTempAssignedUser(CompanyID, TaxYear, PayFrequency, PayPeriod);
		}

		protected List<int> GetAssignedCompaniesForPeriod(int UserID, int TaxYear, char PayFrequency, int PayPeriod)
		{
			return _companyAssignmentService.GetAssignedCompaniesForPeriod(UserID, TaxYear, PayFrequency, PayPeriod).ToList();
		}

		protected void SetCompanyAssignment(int companyID, int UserID)
		{
			_companyAssignmentService.SetCompanyAssignment(companyID, UserID);
		}
		protected void UpdateAssignCompany(int companyID, int UserID)
		{
			_companyAssignmentService.UpdateAssignCompany(companyID, UserID);
		}
		protected void SetCompanyTempAssignment(int companyID, int UserID, int TaxYear, char PayFrequency, int PayPeriod)
		{
			_companyAssignmentService.SetCompanyTempAssignment(companyID, UserID, TaxYear, PayFrequency, PayPeriod);
		}

		protected void DeleteCompanyTempAssignment(int companyID, int UserID, int TaxYear, char PayFrequency, int PayPeriod)
		{
			_companyAssignmentService.DeleteCompanyTempAssignment(companyID, UserID, TaxYear, PayFrequency, PayPeriod);
		}



		/// <summary>
		/// Uses the invoking user captured at construction. With no identifier it returns null
		/// rather than an empty list, so callers must check for null.
		/// </summary>
		protected List<CompanyExtended> GetCompaniesExtended(int TaxYear, char PayFrequency, int PayPeriod)
		{
			if (_userID == null)
				return null;
			else
				return _companyService.GetCompaniesExtended(_userID.Value, TaxYear, PayFrequency, PayPeriod).ToList();
		}

		/// <summary>
		/// Uses the same null rule as GetCompaniesExtended: no invoking user identifier gives null.
		/// </summary>
		protected CompanyExtended GetCompanyExtended(int id, int TaxYear, char PayFrequency, int PayPeriod)
		{
			if (_userID == null)
				return null;
			else
				return _companyService.GetCompanyExtended(id, _userID.Value, TaxYear, PayFrequency, PayPeriod);
		}
		#endregion

		#region CompanyGroup Methods
		protected int CreateCompanyGroup(CompanyGroup item)
		{
			return _companyGroupService.CreateItem(item);
		}
		protected bool DeleteCompanyGroup(int id)
		{
			return _companyGroupService.DeleteItem(id);
		}
		protected CompanyGroup GetCompanyGroup(int id)
		{
			return _companyGroupService.GetItem(id);
		}
		protected List<CompanyGroup> GetCompanyGroups()
		{
			return _companyGroupService.GetItems().ToList();
		}
		protected void UpdateCompanyGroup(CompanyGroup item)
		{
			_companyGroupService.UpdateItem(item);
		}
		protected CompanyGroupExtended GetCompanyGroupExtended(int id)
		{
			return _companyGroupService.GetCompanyGroupExtended(id);
		}

		protected List<CompanyGroupExtended> GetCompanyGroupsExtended()
		{
			return _companyGroupService.GetCompanyGroupsExtended().ToList();
		}

		#endregion

		#region CompanyGroupCompany Methods
		protected int CreateCompanyGroupCompany(CompanyGroupCompany item)
		{
			return _companyGroupCompanyService.CreateItem(item);
		}
		protected bool DeleteCompanyGroupCompany(int id)
		{
			return _companyGroupCompanyService.DeleteItem(id);
		}
		protected List<CompanyGroupCompany> GetCompanyGroupCompanies()
		{
			return _companyGroupCompanyService.GetItems().ToList();
		}
		protected CompanyGroupCompany GetCompanyGroupCompany(int id)
		{
			return _companyGroupCompanyService.GetItem(id);
		}
		protected void UpdateCompanyGroupCompany(CompanyGroupCompany item)
		{
			_companyGroupCompanyService.UpdateItem(item);
		}
		#endregion

		#region ErrorWarning Methods
		/// <summary>
		/// The count is scoped to the companies that the criteria select. The company service
		/// resolves their IDs first, and forceUpdate is passed to that lookup, not to the error
		/// service.
		/// </summary>
		protected int GetErrorCount(SelectionCriteria criteria, bool forceUpdate = false)
		{
			var companies = _companyService.GetCompanyIDsForSelection(criteria, forceUpdate).ToArray();
			return _errorWarningService.GetErrorCount(criteria, companies);
		}
		protected int GetWarningCount(SelectionCriteria criteria, bool forceUpdate = false)
		{
			var companies = _companyService.GetCompanyIDsForSelection(criteria, forceUpdate).ToArray();
			return _errorWarningService.GetWarningCount(criteria, companies);
		}

        protected int GetBatchProcessorErrorCount(int RunBatchID)
        {
            return _errorWarningService.GetBatchProcessErrorCount(RunBatchID);
        }

        protected int GetBatchProcessorWarningCount(int RunBatchID)
        {
            return _errorWarningService.GetBatchProcessWarningCount(RunBatchID);
        }

        /// <summary>
        /// GetCompletionScreenMessage and HasErrorsOrWarnings use this to read a finished run's
        /// errors.
        /// </summary>
        protected List<ErrorWarning> GetBatchProcessErrors(int runBatchID)
        {
            return _errorWarningService.GetBatchProcessErrors(runBatchID).ToList();
        }

        protected List<ErrorWarning> GetBatchProcessWarnings(int runBatchID)
        {
            return _errorWarningService.GetBatchProcessWarnings(runBatchID).ToList();
        }

        /// <summary>
        /// The company ID lookup here always runs with forceUpdate false. Only the two count
        /// methods let callers force it.
        /// </summary>
        protected List<ErrorWarning> GetErrors(SelectionCriteria criteria)
		{
			var companies = _companyService.GetCompanyIDsForSelection(criteria, forceUpdate: false).ToArray();
			return _errorWarningService.GetErrors(criteria, companies).ToList();
		}
		protected List<ErrorWarning> GetWarningss(SelectionCriteria criteria)
		{
			var companies = _companyService.GetCompanyIDsForSelection(criteria, forceUpdate: false).ToArray();
			return _errorWarningService.GetWarnings(criteria, companies).ToList();
		}
		protected List<ErrorWarning> GetErrorsAndWarnings(SelectionCriteria criteria)
		{
			var companies = _companyService.GetCompanyIDsForSelection(criteria, forceUpdate: false).ToArray();
			return _errorWarningService.GetErrorsAndWarnings(criteria, companies).ToList();
		}
		/// <summary>
		/// Marks the given error and warning ids as resolved under a user's FullName. When UserID
		/// is exactly 0, MyUserID is looked up instead. Any other non-null value is used directly,
		/// and a null UserID throws InvalidOperationException from .Value. For example, UserID 0
		/// with MyUserID 4 records user 4's FullName.
		/// </summary>
		protected void ResolveErrorsAndWarnings(SelectionCriteria criteria, List<int> ids)
		{
			_errorWarningService.ResolveErrorsAndWarnings(GetUser(criteria.Who.UserID == 0 && criteria.Who.UserID != null ? criteria.Who.MyUserID : criteria.Who.UserID.Value).FullName, ids);
		}
		#endregion

		#region HMRCMessage Methods
		protected List<HMRCMessageAudit> GetHMRCMessages(DateTime p_StartDate, DateTime p_EndDate, string p_FilterType)
		{
			return _hmrcMessageService.GetHMRCMessages(p_StartDate, p_EndDate, p_FilterType).ToList();
		}
		#endregion

		#region ConfigAudit Methods
		protected List<ConfigAudit> GetConfigAudit(DateTime startDate, DateTime endDate)
		{
			return _configAuditService.GetConfigAudit(startDate, endDate).ToList();
		}
		#endregion

		#region ClientAudit Methods
		protected List<ClientAudit> GetClientAudit(DateTime startDate, DateTime endDate)
		{
			return _clientAuditService.GetClientAudit(startDate, endDate).ToList();
		}
		#endregion

		#region RunBatch Methods
		protected int CreateRunBatch(RunBatch item)
		{
			return _runBatchService.CreateItem(item);
		}
		protected bool DeleteRunBatch(int id)
		{
			return _runBatchService.DeleteItem(id);
		}

        public RunBatch GetRunBatch(int id)
		{
			return _runBatchService.GetItem(id);
		}
		protected List<RunBatch> GetRunBatches()
		{
			return _runBatchService.GetItems().ToList();
		}
		protected void UpdateRunBatch(RunBatch item)
		{
			_runBatchService.UpdateItem(item);
		}
		protected RunBatchExtended GetRunBatchExtended(int id)
		{
			return _runBatchService.GetRunBatchExtended(id);
		}

		protected List<RunBatchExtended> GetRunBatchesExtended()
		{
			return _runBatchService.GetRunBatchesExtended().ToList();
		}
		#endregion

		#region RunBatchCompany Methods
		/// <summary>
		/// Stores the id returned by the run batch service in BatchToRun as well as returning it,
		/// so later reads of BatchToRun see this run.
		/// </summary>
		protected int SetRunBatches(Batch batch)
		{
			BatchToRun = _runBatchService.SetRunBatches(batch);
			return BatchToRun;
		}


		/// <summary>
		/// Creates a run batch plus its company and task rows from a map of company ID to task IDs.
		/// It opens the run batch with a null Batch and creates one RunBatchCompany row per key,
		/// marked not completed. It then re-keys the map from company ID to the new RunBatchCompany
		/// ID before the task rows are written. For example, {10: [1, 2], 11: [3]} with new row ids
		/// 40 and 41 becomes {40: [1, 2], 41: [3]}. An empty map still creates a run batch that has
		/// no companies.
		/// </summary>
		public int CreateRunBatch(Dictionary<int, List<int>> taskPairCompany)
		{
			int runBatchID = SetRunBatches(null);
			var batchCompaniesIds = new List<int>(taskPairCompany.Keys);

			Dictionary<int, List<int>> taskPairCompanies = new Dictionary<int, List<int>>();
			int runBatchCompanyID;
			foreach (var companyID in batchCompaniesIds)
			{
				runBatchCompanyID = CreateRunBatchCompany(new RunBatchCompany() { CompanyID = companyID, RunBatchID = runBatchID, Completed = false });
				// The task ID lists are the caller's own List objects placed under the new keys,
				// not copies.
				taskPairCompanies.Add(runBatchCompanyID, taskPairCompany[companyID]);
			}

			// Task rows are written only after every company row exists, because the keys must
			// already be RunBatchCompany IDs.
			SetRunBatchCompanyTasksForTaskLists(taskPairCompanies);

			BatchToRun = runBatchID;

			return runBatchID;
		}

		protected int CreateRunBatchCompany(RunBatchCompany item)
		{
			return _runBatchCompanyService.CreateItem(item);
		}
		protected bool DeleteRunBatchCompany(int id)
		{
			return _runBatchCompanyService.DeleteItem(id);
		}
		protected List<RunBatchCompany> GetRunBatchCompanies()
		{
			return _runBatchCompanyService.GetItems().ToList();
		}
		protected RunBatchCompany GetRunBatchCompany(int id)
		{
			return _runBatchCompanyService.GetItem(id);
		}
		protected void UpdateRunBatchCompany(RunBatchCompany item)
		{
			_runBatchCompanyService.UpdateItem(item);
		}
		protected List<int> SetRunBatchCompanies(int batchToRunID, List<int> companyIDs)
		{
			return _runBatchCompanyService.SetRunBatchCompanies(batchToRunID, companyIDs);
		}

		protected List<RunBatchCompany> GetRunBatchCompaniesWithRunBatchID(int runBatchID)
		{
			return _runBatchCompanyService.GetRunBatchCompaniesWithRunBatchID(runBatchID);
		}
		#endregion

		#region RunBatchCompanyTask Methods
		protected int CreateRunBatchCompanyTask(RunBatchCompanyTask item)
		{
			return _runBatchCompanyTaskService.CreateItem(item);
		}
		protected bool DeleteRunBatchCompanyTask(int id)
		{
			return _runBatchCompanyTaskService.DeleteItem(id);
		}
		protected RunBatchCompanyTask GetRunBatchCompanyTask(int id)
		{
			return _runBatchCompanyTaskService.GetItem(id);
		}
		protected List<RunBatchCompanyTask> GetRunBatchCompanyTasks()
		{
			return _runBatchCompanyTaskService.GetItems().ToList();
		}
		protected void UpdateRunBatchCompanyTask(RunBatchCompanyTask item)
		{
			_runBatchCompanyTaskService.UpdateItem(item);
		}
		protected void SetRunBatchCompanyTasks(int batchID, List<int> runBatchCompanyIDs)
		{
			_runBatchCompanyTaskService.SetRunBatchCompanyTasks(batchID, runBatchCompanyIDs);
		}

		protected void SetRunBatchCompanyTasksForTaskLists(Dictionary<int, List<int>> taskPairCompany)
		{
			_runBatchCompanyTaskService.SetRunBatchCompanyTasksForTaskLists(taskPairCompany);
		}
		#endregion

		#region Task Methods
		protected int CreateTask(Data.Models.Task item)
		{
			return _taskService.CreateItem(item);
		}
		protected bool DeleteTask(int id)
		{
			return _taskService.DeleteItem(id);
		}
		protected Data.Models.Task GetTask(int id)
		{
			return _taskService.GetItem(id);
		}
		protected List<Data.Models.Task> GetTasks()
		{
			return _taskService.GetItems().ToList();
		}
		protected void UpdateTask(Data.Models.Task item)
		{
			_taskService.UpdateItem(item);
		}
		#endregion

		#region TaskList Methods
		/// <summary>
		/// Counts outstanding tasks for the period and operator in the criteria.
		/// p_IncludeSubordinates is 1 when the criteria are not for an individual.
		/// p_IncludeCompleted is fixed at 0, so completed tasks are left out. The tax year and
		/// frequency are sent as strings, and a null UserID is passed through as null.
		/// </summary>
		protected int GetOutstandingTaskCount(SelectionCriteria criteria)
		{
			var parameters = new Dictionary<string, object>()
			{
				{ "p_TaxYear", criteria.Period.TaxYear.ToString() },
				{ "p_PayFrequency", criteria.Period.PayFrequencyChar.ToString() },
				{ "p_PayPeriod", criteria.Period.PayPeriod },
				{ "p_OperatorID", criteria.Who.UserID },
				{ "p_IncludeSubordinates", criteria.Who.Individual ? 0 : 1 },
				{ "p_IncludeCompleted", 0 }
			};

			return _taskListService.GetOutstandingTaskCount(parameters);
		}
		/// <summary>
		/// The two ref counts are handed on to the service together with the parameters. The
		/// parameters match GetOutstandingTaskCount except that completed tasks are included, so
		/// the total covers done and outstanding work.
		/// </summary>
		protected void GetTaskProgress(ref int totalNoOfTasks, ref int noOfTasksComplete, SelectionCriteria criteria)
		{
			var parameters = new Dictionary<string, object>()
			{
				{ "p_TaxYear", criteria.Period.TaxYear.ToString() },
				{ "p_PayFrequency", criteria.Period.PayFrequencyChar.ToString() },
				{ "p_PayPeriod", criteria.Period.PayPeriod },
				{ "p_OperatorID", criteria.Who.UserID },
				{ "p_IncludeSubordinates", criteria.Who.Individual ? 0 : 1 },
				{ "p_IncludeCompleted", 1 }
			};

			_taskListService.GetTaskProgress(ref totalNoOfTasks, ref noOfTasksComplete, parameters);
		}
		/// <summary>
		/// Uses the same parameters as GetTaskProgress, but the ref counts are for clients rather
		/// than tasks.
		/// </summary>
		protected void GetClientProgress(ref int totalNoOfClients, ref int noOfClientsComplete, SelectionCriteria criteria)
		{
			var parameters = new Dictionary<string, object>()
			{
				{ "p_TaxYear", criteria.Period.TaxYear.ToString() },
				{ "p_PayFrequency", criteria.Period.PayFrequencyChar.ToString() },
				{ "p_PayPeriod", criteria.Period.PayPeriod },
				{ "p_OperatorID", criteria.Who.UserID },
				{ "p_IncludeSubordinates", criteria.Who.Individual ? 0 : 1 },
				{ "p_IncludeCompleted", 1 }
			};

			_taskListService.GetClientProgress(ref totalNoOfClients, ref noOfClientsComplete, parameters);
		}

		/// <summary>
		/// Each date is sent twice: as an OLE Automation double under the p_ keys, and as a
		/// DateTime under StartDate and EndDate. No tax year, frequency or period keys are set.
		/// </summary>
		protected List<TaskListSummary> GetTaskListSummary(DateTime startDate, DateTime endDate, SelectionCriteria criteria)
		{
			var parameters = new Dictionary<string, object>()
			{
				{ "p_OperatorID", criteria.Who.UserID },
				{ "p_IncludeSubordinates", criteria.Who.Individual ? 0 : 1 },
				{ "p_StartDate", startDate.ToOADate() },
				{ "p_EndDate", endDate.ToOADate() },

				{ "StartDate", startDate },
				{ "EndDate", endDate }
			};

			return _taskListService.GetTaskListSummary(parameters).ToList();
		}

		/// <summary>
		/// Unlike the criteria-based methods, the flags here map directly: true gives 1 and false
		/// gives 0 for both includeSubordinates and includeCompleted. The service's first argument
		/// is passed as null.
		/// </summary>
		protected List<TaskListCompanySummary> GetTaskListCompanySummary(
			int taxYear, string payFrequency, int payPeriod, int operatorID, bool includeSubordinates, bool includeCompleted)
		{
			var parameters = new Dictionary<string, object>()
			{
				{ "p_TaxYear", taxYear.ToString() },
				{ "p_PayFrequency", payFrequency },
				{ "p_PayPeriod", payPeriod },
				{ "p_OperatorID", operatorID },
				{ "p_IncludeSubordinates", includeSubordinates ? 1 : 0 },
				{ "p_IncludeCompleted", includeCompleted ? 1 : 0 }
			};

			return _taskListService.GetTaskListCompanySummary(null, parameters).ToList();
		}


		/// <summary>
		/// Builds the same parameter set as GetTaskListCompanySummary but reads individual task
		/// rows through GetItems.
		/// </summary>
		protected List<TaskListTask> GetTaskListTasks(int taxYear, string payFrequency, int payPeriod, int operatorID, bool includeSubordinates, bool includeCompleted)
		{
			var parameters = new Dictionary<string, object>()
			{
				{ "p_TaxYear", taxYear.ToString() },
				{ "p_PayFrequency", payFrequency },
				{ "p_PayPeriod", payPeriod },
				{ "p_OperatorID", operatorID },
				{ "p_IncludeSubordinates", includeSubordinates ? 1 : 0 },
				{ "p_IncludeCompleted", includeCompleted ? 1 : 0 }
			};

			return _taskListService.GetItems(parameters).ToList();
		}
		/// <summary>
		/// Task log queries send no p_IncludeCompleted key.
		/// </summary>
		protected List<TaskLogTask> GetTaskLogTasks(int taxYear, string payFrequency, int payPeriod, int operatorID, bool includeSubordinates)
		{
			var parameters = new Dictionary<string, object>()
			{
				{ "p_TaxYear", taxYear.ToString() },
				{ "p_PayFrequency", payFrequency },
				{ "p_PayPeriod", payPeriod },
				{ "p_OperatorID", operatorID },
				{ "p_IncludeSubordinates", includeSubordinates ? 1 : 0 },
			};

			return _taskLogService.GetItems(parameters).ToList();
		}
		#endregion

		#region TaskType Methods
		protected int CreateTaskType(TaskType item)
		{
			return _taskTypeService.CreateItem(item);
		}
		protected bool DeleteTaskType(int id)
		{
			return _taskTypeService.DeleteItem(id);
		}
		protected TaskType GetTaskType(int id)
		{
			return _taskTypeService.GetItem(id);
		}
		protected List<TaskType> GetTaskTypes()
		{
			return _taskTypeService.GetItems().ToList();
		}
		protected void UpdateTaskType(TaskType item)
		{
			_taskTypeService.UpdateItem(item);
		}
		#endregion

		#region User Methods
		protected User GetUser(int id)
		{
			return _userService.GetItem(id);
		}
		protected List<User> GetUsers()
		{
			return _userService.GetItems().ToList();
		}
		#endregion

		#region ReportPack Methods
		protected int CreateReportPack(ReportPack item)
		{
			return _reportPackService.CreateItem(item);
		}
		protected bool DeleteReportPack(int id)
		{
			return _reportPackService.DeleteItem(id);
		}

		protected ReportPack GetReportPack(int id)
		{
			return _reportPackService.GetItem(id);
		}
		protected List<ReportPack> GetReportPacks()
		{
			return _reportPackService.GetItems().ToList();
		}
		protected void UpdateReportPack(ReportPack item)
		{
			_reportPackService.UpdateItem(item);
		}
		protected List<ReportPackExtended> GetReportPacksExtended()
		{
			return _reportPackService.GetReportPacksExtended().ToList();
		}
		protected ReportPackExtended GetReportPackExtended(int id)
		{
			return _reportPackService.GetReportPackExtended(id);
		}
		protected List<ReportPack> GetReportPacksInReportPackTemplate(int reportPackTemplateID)
		{
			return _reportPackService.GetReportPacksInReportPackTemplate(reportPackTemplateID).ToList();
		}
		protected ReportPack ConvertReportPackExtendedToBase(ReportPackExtended item)
		{
			return _reportPackService.ConvertFromExtended(item);
		}
		#endregion

		#region ReportPackReport Methods
		protected int CreateReportPackReport(ReportPackReport item)
		{
			return _reportPackReportService.CreateItem(item);
		}
		protected bool DeleteReportPackReport(int id)
		{
			return _reportPackReportService.DeleteItem(id);
		}

		protected ReportPackReport GetReportPackReport(int id)
		{
			return _reportPackReportService.GetItem(id);
		}
		protected List<ReportPackReport> GetReportPackReports()
		{
			return _reportPackReportService.GetItems().ToList();
		}

		protected List<ReportPackReport> GetReportPackReportsInReportPack(int reportPackID)
		{
			return _reportPackReportService.GetReportPackReportsInReportPack(reportPackID).ToList();
		}
		protected void UpdateReportPackReport(ReportPackReport item)
		{
			_reportPackReportService.UpdateItem(item);
		}
		#endregion

		#region ReportPackTemplate Methods
		protected int CreateReportTemplate(ReportPackTemplate item)
		{
			return _reportPackTemplateService.CreateItem(item);
		}
		protected bool DeleteReportPackTemplate(int id)
		{
			return _reportPackTemplateService.DeleteItem(id);
		}

		protected ReportPackTemplate GetReportPackTemplate(int id)
		{
			return _reportPackTemplateService.GetItem(id);
		}
		protected List<ReportPackTemplate> GetReportPackTemplates()
		{
			return _reportPackTemplateService.GetItems().ToList();
		}
		protected void UpdateReportPackTemplate(ReportPackTemplate item)
		{
			_reportPackTemplateService.UpdateItem(item);
		}

		protected List<ReportPackTemplateExtended> GetReportPackTemplatesExtended()
		{
			return _reportPackTemplateService.GetReportPackTemplatesExtended().ToList();
		}
		protected ReportPackTemplateExtended GetReportPackTemplateExtended(int id)
		{
			return _reportPackTemplateService.GetReportPackTemplateExtended(id);
		}
		protected ReportPackTemplate ConvertReportPackTemplateExtendedToBase(ReportPackTemplateExtended item)
		{
			return _reportPackTemplateService.ConvertFromExtended(item);
		}

		protected ReportPackTemplate GetReportPackTemplateForCompany(int companyID)
		{
			return _reportPackTemplateService.GetReportPackTemplateForCompany(companyID);
		}

		protected List<ReportPackTemplate> GetReportPackTemplatesByCompanyID(int companyID)
		{
			return _reportPackTemplateService.GetReportPackTemplatesByCompanyID(companyID).ToList();
		}
		#endregion

		#region ReportRecordFromPayroll
		protected int CreateReportRecordFromPayroll(ReportRecordFromPayroll item)
		{
			return _reportRecordFromPayrollService.CreateItem(item);
		}
		protected bool DeleteReportRecordFromPayroll(int id)
		{
			return _reportRecordFromPayrollService.DeleteItem(id);
		}

		protected ReportRecordFromPayroll GetReportRecordFromPayroll(int id)
		{
			return _reportRecordFromPayrollService.GetItem(id);
		}
		protected List<ReportRecordFromPayroll> GetReportRecordFromPayrollList()
		{
			return _reportRecordFromPayrollService.GetItems().ToList();
		}
		protected void UpdateReportRecordFromPayroll(ReportRecordFromPayroll item)
		{
			_reportRecordFromPayrollService.UpdateItem(item);
		}
		#endregion

		#region UserSettings Methods
		protected int CreateUserSettings(UserSettings item)
		{
			return _userSettingsService.CreateItem(item);
		}
		protected bool DeleteUserSettings(int id)
		{
			return _userSettingsService.DeleteItem(id);
		}

		protected UserSettings GetUserSettings(int id)
		{
			return _userSettingsService.GetItem(id);
		}
		/// <summary>
		/// This overload takes no id and returns every settings row. GetUsersSettings, by contrast,
		/// looks up a row by user ID rather than by settings ID.
		/// </summary>
		protected List<UserSettings> GetUserSettings()
		{
			return _userSettingsService.GetItems().ToList();
		}
		protected void UpdateUserSettings(UserSettings item)
		{
			_userSettingsService.UpdateItem(item);
		}

		protected UserSettings GetUsersSettings(int userID)
		{
			return _userSettingsService.GetUsersSettings(userID);
		}

		protected int? GetReportsTo(int UserID)
		{
			return _userSettingsService.GetReportsTo(UserID);
		}
		protected List<int> GetDirectReports(int UserID)
		{
			return _userSettingsService.GetDirectReports(UserID).ToList();
		}
		protected List<int> GetAllReports(int UserID)
		{
			return _userSettingsService.GetAllReports(UserID).ToList();
		}

		protected List<int> GetHierarchyRoots()
		{
			return _userSettingsService.GetHierarchyRoots().ToList();
		}
		protected List<int> GetAllHasReports()
		{
			return _userSettingsService.GetAllHasReports().ToList();
		}
		/// <summary>
		/// Defaults to false. A null user id, or a user with no settings row, cannot temporarily
		/// re-assign; otherwise the row's AllowReAssignment decides.
		/// </summary>
		protected bool GetUserIsAllowedToTempReAssign(int? userID)
		{
			bool allowedToTempReAssign = false;
			if (userID != null)
			{
				UserSettings userSetting = GetUsersSettings(userID.Value);
				if (userSetting != null)
				{
					allowedToTempReAssign = userSetting.AllowReAssignment;
				}
			}
			return allowedToTempReAssign;
		}
		#endregion

		#region Variance Templates Methods

		protected VarianceTemplate GetVarianceTemplate(int varianceID)
		{
			return _varianceTemplateService.GetItem(varianceID);
		}

		protected List<VarianceTemplate> GetVarianceTemplates()
		{
			return _varianceTemplateService.GetItems().ToList();
		}

		protected int CreateVarianceTemplate(VarianceTemplate item)
		{
			return _varianceTemplateService.CreateItem(item);
		}
		protected void UpdateVarianceTemplate(VarianceTemplate varianceTemplate)
		{
			_varianceTemplateService.UpdateItem(varianceTemplate);
		}
		protected void DeleteVarianceTemplate(int varianceTemplateID)
		{
			_varianceTemplateService.DeleteItem(varianceTemplateID);
		}

		protected List<CompanyVariances> GetClientVariances()
		{
			return _companyVarianceService.GetItems().ToList();
		}

		/// <summary>
		/// Follows the same pattern as ApplyChecklistToCompany. The default of -1 creates a new
		/// company-variance row and discards its id. Any other value names the row to overwrite
		/// with the new template and frequency. For example, (7, 2, 'W', 9) updates row 9 to
		/// template 2 with frequency "W".
		/// </summary>
		protected void ApplyVarianceToCompany(int companyID, int varianceTemplateID, char payFreq, int currentVarianceTemplateID = -1)
		{
			CompanyVariances clientVariance = new CompanyVariances();
			clientVariance.CompanyID = companyID;
			clientVariance.VarianceTemplateID = varianceTemplateID;
			clientVariance.PayFrequency = payFreq.ToString();

			if (currentVarianceTemplateID != -1)
			{
				clientVariance.ID = currentVarianceTemplateID;
				UpdateCompanyVariance(clientVariance);
			}
			else
				_companyVarianceService.CreateItem(clientVariance);

		}

		protected void UpdateCompanyVariance(CompanyVariances varianceList)
		{
			_companyVarianceService.UpdateItem(varianceList);
		}

		protected List<Variance> GetVarianceItems()
		{
			return _varianceService.GetItems().ToList();
		}

		#region Variance Template Variance Methods

		protected List<VarianceTemplateVariance> GetVarianceTemplateVariances()
		{
			return _varianceTemplateVarianceService.GetItems().ToList();
		}

		protected void CreateVarianceTemplateVariance(VarianceTemplateVariance varianceTemplateVariance)
		{
			_varianceTemplateVarianceService.CreateItem(varianceTemplateVariance);
		}
		protected void UpdateVarianceTemplateVariance(VarianceTemplateVariance varianceTemplateVariance)
		{
			_varianceTemplateVarianceService.UpdateItem(varianceTemplateVariance);
		}

		protected void DeleteVarianceTemplateVariance(int varianceID)
		{
			_varianceTemplateVarianceService.DeleteItem(varianceID);
		}

		#endregion
		#endregion

		#region Client List Methods
		/// <summary>
		/// Sends the same keys as the task list queries, with both flags mapped directly to 1 or 0.
		/// The frequency arrives as a string and is passed through unchanged.
		/// </summary>
		protected List<Client> GetClientListData(int taxYear, string payFreqChar, int payPeriod, int operatorID, bool inclCompleted, bool inclSubordinates)
		{
			var parameters = new Dictionary<string, object>()
			{
				{ "p_TaxYear", taxYear.ToString() },
				{ "p_PayFrequency", payFreqChar },
				{ "p_PayPeriod", payPeriod },
				{ "p_OperatorID", operatorID },
				{ "p_IncludeSubordinates", inclSubordinates ? 1 : 0 },
				{ "p_IncludeCompleted", inclCompleted ? 1 : 0 }
			};

			return _clientListService.GetItems(parameters).ToList();
		}
		#endregion

	}
}
