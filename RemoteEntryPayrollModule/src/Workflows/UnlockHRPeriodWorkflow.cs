using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.Commands;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System;
using System.Collections.Generic;

namespace RemoteEntryPayrollModule.Workflows
{
    /// <summary>
    /// Unlock a period in hris
    /// </summary>
    /// <seealso cref="RemoteEntryPayrollModule.Workflows.BaseWorkflow" />
    class UnlockHRPeriodWorkflow : BaseWorkflow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnlockHRPeriodWorkflow" /> class. and setup the commands that will run in this workflow
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="IProgressManager">The i progress manager.</param>
        /// <param name="hrIntegrationSettings">The HR integration settings.</param>
        /// <param name="hrUsername">The hr username.</param>
        /// <param name="hrPassword">The hr password.</param>
        /// <param name="hrCompanyID">The hr company identifier.</param>
        /// <param name="payFrequency">The pay frequency.</param>
        /// <param name="periodStartDate">The period start date.</param>
        /// <param name="periodEndDate">The period end date.</param>
        /// <param name="companyName">Name of the company.</param>
        public UnlockHRPeriodWorkflow(Configuration configuration, Logger logger, IProgressManager IProgressManager, HRIntegrationSettings hrIntegrationSettings, string hrUsername, string hrPassword, string hrCompanyID, string payFrequency, DateTime periodStartDate, DateTime periodEndDate, string companyName) : base(IProgressManager, logger, configuration)
        {

            this.CommandQueue = new Queue<Command>();
            // The period is only unlocked once the HR company check passes.
            this.CommandQueue.Enqueue(new CheckHRCompanyExistsCommand(_receiver, hrIntegrationSettings, hrUsername,hrPassword,hrCompanyID, companyName));
            // The pay frequency and the start and end dates together identify which HR period gets
            // unlocked.
            this.CommandQueue.Enqueue(new UnlockPeriodInHRCommand(_receiver, hrIntegrationSettings, hrUsername, hrPassword, hrCompanyID, payFrequency, periodStartDate, periodEndDate));

        }


    }
}
