using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.Commands;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System.Collections.Generic;

namespace RemoteEntryPayrollModule.Workflows
{
    /// <summary>
    /// Provisioning a user
    /// </summary>
    /// <seealso cref="RemoteEntryPayrollModule.Workflows.BaseWorkflow" />
    class ProvisionUserWorkflow : BaseWorkflow
    {




        /// <summary>
        /// Initializes a new instance of the <see cref="ProvisionUserWorkflow" /> class that will provision a rem user account.
        /// setup the commands that will run in this workflow
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="payrollAPI">The payroll API.</param>
        /// <param name="accountAPI">The account API.</param>
        /// <param name="IProgressManager">The i progress manager.</param>
        /// <param name="pid">The pid.</param>
        /// <param name="productCode">The product code.</param>
        /// <param name="licenceKey">The licence key.</param>
        /// <param name="companyRefNo">The company reference no.</param>
        /// <param name="name">The name.</param>
        /// <param name="payeRef">The paye reference.</param>
        /// <param name="emailAddress">The email address.</param>
        /// <param name="payFrequencies">The pay frequencies.</param>
        /// <param name="multipleAccountGroupsEnabled">if set to <c>true</c> [multiple account groups enabled].</param>
        /// <param name="useAnalysislevels">if set to <c>true</c> [use analysislevels].</param>
        public ProvisionUserWorkflow(Configuration configuration, Logger logger, IPayrollAPI payrollAPI, IAccountAPI accountAPI, IProgressManager IProgressManager, string pid, string productCode, string licenceKey, int companyRefNo, string name, string payeRef, string emailAddress, List<PayFrequency> payFrequencies, bool multipleAccountGroupsEnabled, bool useAnalysislevels) : base(IProgressManager, logger, configuration)
        {

            this.CommandQueue = new Queue<Command>();

            // The payroll has to exist before access to it can be granted further down the queue.
            this.CommandQueue.Enqueue(new CreateUpdatePayrollCommand(payrollAPI, _receiver, pid, productCode, licenceKey, companyRefNo, name, payeRef, multipleAccountGroupsEnabled, useAnalysislevels));
            // The account is created before access is added, since access is granted by email
            // address to a user that must already exist.
            this.CommandQueue.Enqueue(new CreateAccountCommand(accountAPI, _receiver, emailAddress));
            this.CommandQueue.Enqueue(new AddPayrollAccessCommand(payrollAPI, _receiver, pid, emailAddress, payFrequencies));


        }


    }
}
