using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.Commands;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System.Collections.Generic;
using System.Linq;

namespace RemoteEntryPayrollModule.Workflows
{
    /// <summary>
    /// Get timesheet workflow gets a timesheet from rem
    /// </summary>
    /// <seealso cref="RemoteEntryPayrollModule.Workflows.BaseWorkflow" />
    class GetTimesheetWorkflow : BaseWorkflow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetTimesheetWorkflow" /> class.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="payrollAPI">The payroll API.</param>
        /// <param name="payrollPeriodAPI">The payroll period API.</param>
        /// <param name="payrollPeriodDataAPI">The payroll period data API.</param>
        /// <param name="employeesAPI">The employees API.</param>
        /// <param name="IProgressManager">The i progress manager.</param>
        /// <param name="pid">The pid.</param>
        /// <param name="frequency">The frequency.</param>
        /// <param name="period">The period.</param>
        /// <param name="taxYear">The tax year.</param>
        public GetTimesheetWorkflow(Configuration configuration, Logger logger, IPayrollAPI payrollAPI, IPayrollPeriodAPI payrollPeriodAPI, IPayrollPeriodDataAPI payrollPeriodDataAPI, IEmployeesAPI employeesAPI, IProgressManager IProgressManager, string pid, string frequency, int period, int taxYear) : base(IProgressManager, logger, configuration)
        {

            // Collections and the period are retrieved before the timesheet config and the
            // download, because those later commands get no payroll identifiers of their own and
            // have to rely on what the earlier ones put on the receiver.
            this.CommandQueue = new Queue<Command>();
            this.CommandQueue.Enqueue(new RetrievePayrollCollectionsCommand(payrollAPI, payrollPeriodAPI, _receiver, pid, period, taxYear, frequency));
            this.CommandQueue.Enqueue(new RetrievePayrollPeriodCommand(payrollAPI, payrollPeriodAPI, _receiver, pid, period, taxYear, frequency));
            this.CommandQueue.Enqueue(new RetrieveTimesheetConfigCommand(payrollAPI, _receiver, pid, frequency));
            this.CommandQueue.Enqueue(new DownloadPayrollPeriodDataCommand(payrollPeriodDataAPI, employeesAPI, _receiver));
            // The period is closed only after the download succeeds, since a failed step stops the
            // queue before this command runs.
            this.CommandQueue.Enqueue(new ClosePeriodCommand(payrollPeriodAPI, _receiver));

        }

    }









}
