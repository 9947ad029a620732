using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.Commands;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System.Collections.Generic;

namespace RemoteEntryPayrollModule.Workflows
{
    /// <summary>
    /// Send calendar to hris workflow
    /// sends calendar to hris: store a calendar off into the other system after deleting all calendars in the system
    /// </summary>
    /// <seealso cref="RemoteEntryPayrollModule.Workflows.BaseWorkflow" />
    class SendCalendarToHRIntegrationWorkflow : BaseWorkflow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SendCalendarToHRIntegrationWorkflow" /> class.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="IProgressManager">The i progress manager.</param>
        /// <param name="hrIntegrationSettings">The HR integration settings.</param>
        /// <param name="hrUsername">The hr username.</param>
        /// <param name="hrPassword">The hr password.</param>
        /// <param name="hrCompanyID">The hr company identifier.</param>
        /// <param name="companyName">Name of the company.</param>
        /// <param name="calendars">The calendars.</param>
        public SendCalendarToHRIntegrationWorkflow(Configuration configuration, Logger logger, IProgressManager IProgressManager, HRIntegrationSettings hrIntegrationSettings, string hrUsername, string hrPassword, string hrCompanyID, string companyName, List<HRPayrollCalendar> calendars) : base(IProgressManager, logger, configuration)
        {

            this.CommandQueue = new Queue<Command>();
            // The company check runs first, so the calendars are only sent once it passes.
            this.CommandQueue.Enqueue(new CheckHRCompanyExistsCommand(_receiver, hrIntegrationSettings, hrUsername, hrPassword, hrCompanyID, companyName));
            // This command is given no company ID, only the credentials and the calendar list.
            this.CommandQueue.Enqueue(new SendCalendarToHRIntegrationCommand(_receiver, hrIntegrationSettings, calendars, hrUsername, hrPassword));


        }


    }
}
