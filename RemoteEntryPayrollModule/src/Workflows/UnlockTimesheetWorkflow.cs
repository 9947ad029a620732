using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.Commands;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System.Collections.Generic;

namespace RemoteEntryPayrollModule.Workflows
{
    /// <summary>
    /// Unlock timesheet workflow. Unlocks a timesheet in rem (sets to open for edit)
    /// </summary>
    /// <seealso cref="RemoteEntryPayrollModule.Workflows.BaseWorkflow" />
    class UnlockTimesheetWorkflow : BaseWorkflow
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="UnlockTimesheetWorkflow" /> class.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="payrollAPI">The payroll API.</param>
        /// <param name="payrollPeriodAPI">The payroll period API.</param>
        /// <param name="IProgressManager">The i progress manager.</param>
        /// <param name="pid">The pid.</param>
        /// <param name="frequency">The frequency.</param>
        /// <param name="period">The period.</param>
        /// <param name="taxYear">The tax year.</param>
        public UnlockTimesheetWorkflow(Configuration configuration, Logger logger, IPayrollAPI payrollAPI, IPayrollPeriodAPI payrollPeriodAPI, IProgressManager IProgressManager, string pid, string frequency, int period, int taxYear) : base(IProgressManager, logger, configuration)
        {

            this.CommandQueue = new Queue<Command>();
            // The period is retrieved first because the activate command is given only the period
            // API and the receiver, so it has to work from what this step stores.
            this.CommandQueue.Enqueue(new RetrievePayrollPeriodCommand(payrollAPI, payrollPeriodAPI, _receiver, pid, period, taxYear, frequency));
            // Activating the period is the step that reopens the timesheet for editing.
            this.CommandQueue.Enqueue(new ActivatePeriodCommand(payrollPeriodAPI, _receiver));

        }


    }
}
