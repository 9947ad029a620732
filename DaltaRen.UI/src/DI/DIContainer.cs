/*
 * Holds one process-wide Unity container that maps each repository and service interface to its
 * concrete class, and hands out instances of those classes through the static Get methods.
 * Register must run once before any Get, because an interface with no mapping cannot be built by
 * the container. Mappings are recorded without a lifetime manager, so Unity's default applies and
 * each Get builds a new object, filling its constructor parameters by resolving their types from
 * the same container. Get with ConstructorParameterOverride values lets a caller supply named
 * constructor arguments that the container cannot build itself.
 */
using DaltaRen.Business.BatchProcessing;
using DaltaRen.Business.BatchProcessing.Interfaces;
using DaltaRen.Business.Services;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Repositories;
using DaltaRen.Data.Repositories.Interfaces;
using Unity;
using Unity.Injection;
using System;
using System.Linq;

namespace DaltaRen.UI.DI
{
    /// <summary>
    /// Name-value pair passed to Get; Unity matches the name against constructor parameter names of
    /// the class being built, and both values are fixed once the constructor has run.
    /// </summary>
    public class ConstructorParameterOverride
    {
        public string Name { get; private set; }

        public object Value { get; private set; }

        public ConstructorParameterOverride(string name, object value)
        {
            this.Name = name;
            this.Value = value;
        }
    }

    public static class DIContainer
    {
        /// <summary>
        /// Created when the class is first used and shared by every caller in the process; Register
        /// and all Bind calls add mappings to it, and both Get overloads resolve from it.
        /// </summary>
        private static IUnityContainer _container = new UnityContainer();

        public static void Register()
        {
            RegisterServices();
        }

        /// <summary>
        /// The order of the Bind calls does not matter, because nothing is built until Get resolves
        /// a type, and a service's repository dependencies are looked up only at that point.
        /// Binding the same interface twice would leave the later class in effect, as Unity
        /// replaces an unnamed mapping.
        /// </summary>
        private static void RegisterServices()
        {
            #region Respositories

            Bind<IBatchRepository, BatchRepository>();
            Bind<IBatchTaskRepository, BatchTaskRepository>();
            Bind<IChecklistRepository, ChecklistRepository>();
            Bind<IChecklistTaskRepository, ChecklistTaskRepository>();
            Bind<IChecklistTaskAuditRepository, ChecklistTaskAuditRepository>();
            Bind<ICompanyChecklistRepository, CompanyChecklistRepository>();
            Bind<ICompanyChecklistTaskRepository, CompanyChecklistTaskRepository>();
            Bind<ICompanyGroupCompanyRepository, CompanyGroupCompanyRepository>();
            Bind<ICompanyGroupRepository, CompanyGroupRepository>();
            Bind<ICompanyRepository, CompanyRepository>();
            Bind<IErrorWarningRepository, ErrorWarningRepository>();
            Bind<IConfigAuditRepository, ConfigAuditRepository>();
            Bind<IClientAuditRepository, ClientAuditRepository>();
            Bind<IHMRCMessageRepository, HMRCMessageRepository>();
            Bind<IRunBatchCompanyRepository, RunBatchCompanyRepository>();
            Bind<IRunBatchCompanyTaskRepository, RunBatchCompanyTaskRepository>();
            Bind<IRunBatchRepository, RunBatchRepository>();
            Bind<ITaskRepository, TaskRepository>();
            Bind<ITaskListRepository, TaskListRepository>();
            Bind<ITaskLogRepository, TaskLogRepository>();
            Bind<ITaskTypeRepository, TaskTypeRepository>();
            Bind<IUserRepository, UserRepository>();
            Bind<IReportPackReportRepository, ReportPackReportRepository>();
            Bind<IReportPackRepository, ReportPackRepository>();
            Bind<IReportPackTemplateRepository, ReportPackTemplateRepository>();
            Bind<IReportRecordFromPayrollRepository, ReportRecordFromPayrollRepository>();
            Bind<IUserSettingsRepository, UserSettingsRepository>();
            Bind<ICompanyAssignmentRepository, CompanyAssignmentRepository>();
            Bind<IChecklistAssignmentRepository, ChecklistAssignmentRepository>();
            
            Bind<ICompanyVariancesRepository, CompanyVariancesRepository>();
            Bind<IVarianceTemplateRepository, VarianceTemplateRepository>();
            Bind<IVarianceTemplateVariancesRepository, VarianceTemplateVariancesRepository>();
            Bind<IVarianceRepository, VarianceRepository>();
            Bind<IClientListRepository, ClientListRepository>();

            #endregion Respositories

            #region Services

            Bind<IBatchService, BatchService>();
            Bind<IBatchTaskService, BatchTaskService>();
            Bind<IChecklistService, ChecklistService>();
            Bind<IChecklistTaskService, ChecklistTaskService>();
            Bind<IChecklistTaskAuditService, ChecklistTaskAuditService>();
            Bind<ICompanyChecklistService, CompanyChecklistService>();
            Bind<ICompanyChecklistTaskService, CompanyChecklistTaskService>();
            Bind<ICompanyGroupCompanyService, CompanyGroupCompanyService>();
            Bind<ICompanyGroupService, CompanyGroupService>();
            Bind<ICompanyService, CompanyService>();
            Bind<IErrorWarningService, ErrorWarningService>();
            Bind<IConfigAuditService, ConfigAuditService>();
            Bind<IClientAuditService, ClientAuditService>();
            Bind<IHMRCMessageService, HMRCMessageService>();
            Bind<IRunBatchCompanyService, RunBatchCompanyService>();
            Bind<IRunBatchCompanyTaskService, RunBatchCompanyTaskService>();
            Bind<IRunBatchService, RunBatchService>();
            Bind<ITaskService, TaskService>();
            Bind<ITaskListService, TaskListService>();
            Bind<ITaskLogService, TaskLogService>();
            Bind<ITaskTypeService, TaskTypeService>();
            Bind<IUserService, UserService>();
            Bind<IReportPackReportService, ReportPackReportService>();
            Bind<IReportPackService, ReportPackService>();
            Bind<IReportPackTemplateService, ReportPackTemplateService>();
            Bind<IReportRecordFromPayrollService, ReportRecordFromPayrollService>();
            Bind<IUserSettingsService, UserSettingsService>();
            Bind<ICompanyAssignmentService, CompanyAssignmentService>();
            Bind<IChecklistAssignmentService, ChecklistAssignmentService>();
            
            
            Bind<IClientListService, ClientListService>();

            Bind<IBatchProcessor, BatchProcessor>();
            Bind<ICompanyVarianceService, CompanyVarianceService>();
            Bind<IVarianceTemplateService, VarianceTemplateService>();
            Bind<IVarianceTemplateVarianceService, VarianceTemplateVarianceService>();
            Bind<IVarianceService, VarianceService>();

            #endregion Services
        }

        #region Methods

        /// <summary>
        /// Returns an instance of type I
        /// </summary>
        /// <typeparam name="I">Interface Type</typeparam>
        /// <returns>Implementation </returns>
        public static I Get<I>()
        {
            // For an interface with no Bind this throws a Unity resolution exception, since an
            // interface cannot be constructed directly.
            return _container.Resolve<I>();
        }
        public static I Get<I>(params ConstructorParameterOverride[] args)
        {
            // Each override becomes a Unity ParameterOverride keyed by constructor parameter name.
            // An empty args array gives no overrides and behaves like the plain Get, while a null
            // array makes Select throw ArgumentNullException.
            System.Collections.Generic.IEnumerable<Unity.Resolution.ParameterOverride> enumerables = System.Linq.Enumerable.Select(args, (ConstructorParameterOverride a) => {
                return new Unity.Resolution.ParameterOverride(a.Name, a.Value);
            });
            Unity.Resolution.ParameterOverride[] array = System.Linq.Enumerable.ToArray<Unity.Resolution.ParameterOverride>(enumerables);
            return _container.Resolve<I>(array);
        }

        /// <summary>
        /// Registers class C as the implementation of type I
        /// </summary>
        /// <typeparam name="I">Interface Type</typeparam>
        /// <typeparam name="C">Class Type</typeparam>
        public static void Bind<I, C>() where C : I
        {
            // C is constrained to implement I, so a mismatched pair fails at compile time rather
            // than when Get is called.
            _container.RegisterType<I, C>();
        }

        /// <summary>
        /// Parameterless factory signature taken by the Bind overload below.
        /// </summary>
        public delegate T BindMethod<T>();

        /// <summary>
        /// Registers a factory method that creates instances of type I
        /// </summary>
        /// <typeparam name="I">Interface Type</typeparam>
        public static void Bind<I>(BindMethod<I> bindMethod)
        {
            _container.RegisterType<I>(new InjectionFactory(u => bindMethod()));
        }

        #endregion Methods
    }
}
