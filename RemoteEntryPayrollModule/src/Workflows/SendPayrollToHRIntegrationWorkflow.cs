using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.Commands;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System;
using System.Collections.Generic;

namespace RemoteEntryPayrollModule.Workflows
{
    /// <summary>
    /// Sends payroll to hris
    /// </summary>
    /// <seealso cref="RemoteEntryPayrollModule.Workflows.BaseWorkflow" />
    class SendPayrollToHRIntegrationWorkflow : BaseWorkflow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SendPayrollToHRIntegrationWorkflow" /> class.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="IProgressManager">The i progress manager.</param>
        /// <param name="payroll">The payroll.</param>
        /// <param name="timesheetFields">The timesheet fields.</param>
        /// <param name="departments">The departments.</param>
        /// <param name="hrIntegrationSettings">The HR integration settings.</param>
        /// <param name="hrUsername">The hr username.</param>
        /// <param name="hrPassword">The hr password.</param>
        /// <param name="hrCompanyID">The hr company identifier.</param>
        /// <param name="payFrequency">The pay frequency.</param>
        /// <param name="companyName">Name of the company.</param>
        /// <param name="periodStartDate">The period start date.</param>
        /// <param name="periodEndDate">The period end date.</param>
        public SendPayrollToHRIntegrationWorkflow(Configuration configuration, Logger logger, IProgressManager IProgressManager, Payroll payroll, List<TimesheetField> timesheetFields, List<Department> departments, HRIntegrationSettings hrIntegrationSettings, string hrUsername, string hrPassword, string hrCompanyID, string payFrequency, string companyName, DateTime periodStartDate, DateTime periodEndDate) : base(IProgressManager, logger, configuration)
        {

            this.CommandQueue = new Queue<Command>();
            // The company check has to pass before any payroll data is sent.
            this.CommandQueue.Enqueue(new CheckHRCompanyExistsCommand(_receiver, hrIntegrationSettings, hrUsername,hrPassword,hrCompanyID, companyName));
            // Note that the argument order here differs from the constructor's: companyName comes
            // last, after the period dates.
            this.CommandQueue.Enqueue(new SendPayrollToHRIntegrationCommand(payroll, _receiver, timesheetFields, departments, hrIntegrationSettings, hrUsername, hrPassword, hrCompanyID, payFrequency, periodStartDate, periodEndDate ,companyName));

        }


    }
}
