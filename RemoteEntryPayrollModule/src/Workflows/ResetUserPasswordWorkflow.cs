using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.Commands;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System.Collections.Generic;

namespace RemoteEntryPayrollModule.Workflows
{
    /// <summary>
    /// The reset user workflow
    /// </summary>
    /// <seealso cref="RemoteEntryPayrollModule.Workflows.BaseWorkflow" />
    class ResetUserPasswordWorkflow : BaseWorkflow
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="ResetUserPasswordWorkflow" /> class. and setup the commands that will run in this workflow
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="accountAPI">The account API.</param>
        /// <param name="IProgressManager">The i progress manager.</param>
        /// <param name="emailAddress">The email address.</param>
        public ResetUserPasswordWorkflow(Configuration configuration, Logger logger, IAccountAPI accountAPI, IProgressManager IProgressManager, string emailAddress) : base(IProgressManager, logger, configuration)
        {

            // This queue holds a single command, so the workflow's result is that command's
            // result.
            this.CommandQueue = new Queue<Command>();
            this.CommandQueue.Enqueue(new ResetUserPasswordCommand(accountAPI, _receiver, emailAddress));

        }


    }
}
