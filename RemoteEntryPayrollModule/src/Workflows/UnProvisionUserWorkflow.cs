using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.Commands;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System.Collections.Generic;
using System.Linq;

namespace RemoteEntryPayrollModule.Workflows
{
    /// <summary>
    /// Un provision user from payroll
    /// </summary>
    /// <seealso cref="RemoteEntryPayrollModule.Workflows.BaseWorkflow" />
    class UnProvisionUserWorkflow : BaseWorkflow
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="UnProvisionUserWorkflow" /> class. and setup the commands that will run in this workflow
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="payrollAPI">The payroll API.</param>
        /// <param name="IProgressManager">The i progress manager.</param>
        /// <param name="pid">The pid.</param>
        /// <param name="emailAddress">The email address.</param>
        /// <param name="payFrequenciesUserStillHasAccess">The pay frequencies user still has access.</param>
        public UnProvisionUserWorkflow(Configuration configuration, Logger logger, IPayrollAPI payrollAPI, IProgressManager IProgressManager, string pid, string emailAddress, List<PayFrequency> payFrequenciesUserStillHasAccess) : base(IProgressManager, logger, configuration)
        {

            this.CommandQueue = new Queue<Command>();

            // The list holds the pay frequencies the user keeps, so the command amends access
            // rather than removing it; an empty list is passed through unchanged.
            this.CommandQueue.Enqueue(new AmendPayrollAccessCommand(payrollAPI, _receiver, pid, emailAddress, payFrequenciesUserStillHasAccess));

        }


    }
}
