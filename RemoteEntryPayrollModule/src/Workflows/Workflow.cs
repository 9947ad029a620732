using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.Commands;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;


namespace RemoteEntryPayrollModule.Workflows
{
    /// <summary>
    /// Abstract Class that all Workflows will inherit. 
    /// </summary>
    abstract class Workflow : IWorkflow
    {

        /// <summary>
        /// The receiver. Used to get a result out from a command.
        /// </summary>
        public Receiver Receiver { get => _receiver; }

        /// <summary>
        /// The command queue. Queue of commands that will be carried out one by one.
        /// </summary>
        protected Queue<Command> CommandQueue;
        /// <summary>
        /// The configuration.
        /// </summary>
        private Configuration _configuration;
        /// <summary>
        /// Gets the configuration.
        /// </summary>
        protected Configuration Configuration { get => _configuration; }
        /// <summary>
        /// The progress manager.
        /// </summary>
        private IProgressManager _progressManager;

        /// <summary>
        /// Gets the progress manager.
        /// </summary>
        protected IProgressManager ProgressManager { get => _progressManager; }
        /// <summary>
        /// The logger.
        /// </summary>
        private Logger _logger;
        /// <summary>
        /// Gets the logger.
        /// </summary>
        protected Logger Logger { get => _logger; }

        /// <summary>
        /// The receiver.
        /// </summary>
        protected Receiver _receiver = new Receiver();

        /// <summary>
        /// Initializes a new instance of the <see cref="Workflow"/> class.
        /// </summary>
        public Workflow()
        {

        }

        /// <summary>
        /// Parameterised Constructor that will be passed the Progress Manager that has registered itself to update the progress bar.
        /// </summary>
        /// <param name="IProgressManager">The progress manager.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="configuration">The configuration.</param>
        public Workflow(IProgressManager IProgressManager, Logger logger, Configuration configuration)
        {
            // Any of these may be null. The progress manager and logger are null-checked where
            // they are used, but Configuration is read without a check inside the catch blocks.
            _progressManager = IProgressManager;
            _logger = logger;
            _configuration = configuration;
        }

        /// <summary>
        /// Executes the workflow.
        /// </summary>
        /// <returns></returns>
        public abstract Task<bool> Execute();

        /// <summary>
        /// Execute workflow with cancellation.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Task&lt;System.Boolean&gt;.</returns>
        public abstract Task<bool> Execute(CancellationToken cancellationToken);
    }
}
