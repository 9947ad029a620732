using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.Commands;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RemoteEntryPayrollModule.Workflows
{
    /// <summary>
    /// Get hrissalary payroll workflow
    /// Takes data from hris to rem payroll
    /// </summary>
    /// <seealso cref="RemoteEntryPayrollModule.Workflows.BaseWorkflow" />
    class GetPayrollFromHRIntegrationWorkflow : BaseWorkflow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetPayrollFromHRIntegrationWorkflow" /> class. and setup the commands that will run in this workflow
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
        /// <param name="hrRequestType">Type of the hr request.</param>
        /// <param name="timesheetfields">The timesheetfields.</param>
        /// <param name="companyName">Name of the company.</param>
        public GetPayrollFromHRIntegrationWorkflow(Configuration configuration, Logger logger, IProgressManager IProgressManager, HRIntegrationSettings hrIntegrationSettings, string hrUsername, string hrPassword, string hrCompanyID, string payFrequency, DateTime periodStartDate, DateTime periodEndDate, HRRequestType hrRequestType, List<TimesheetField> timesheetfields, string companyName) : base(IProgressManager, logger, configuration)
        {

            // The company check goes first, so payroll is never fetched from HR for a company that
            // the check rejects.
            this.CommandQueue = new Queue<Command>();
            this.CommandQueue.Enqueue(new CheckHRCompanyExistsCommand(_receiver, hrIntegrationSettings, hrUsername, hrPassword, hrCompanyID, companyName));
            // The HR request type and timesheet fields are passed through to the fetch command,
            // and the fetched result is expected to land on the shared receiver.
            this.CommandQueue.Enqueue(new GetPayrollToHRIntegrationCommand(_receiver, hrIntegrationSettings, hrUsername, hrPassword, hrCompanyID, payFrequency, periodStartDate, periodEndDate, hrRequestType, timesheetfields));



        }


    }
}
