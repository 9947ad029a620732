using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using RemoteEntryWebModels.Logging;
using System;
using System.Threading.Tasks;
using RemoteEntryPayrollModule;
using RemoteEntryPayrollModule.Helpers;
using System.Windows.Forms;
using RemoteEntryPayrollModule.Logging;
using RemoteEntryWebModels.Helpers;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    /// <summary>
    /// Upload the timesheet to a specified payroll
    /// </summary>
    internal class UploadTimesheetCommand : BasePayrollCommand
    {
        /// <summary>
        /// Shown to the user as the progress text while this command runs.
        /// </summary>
        private const string CommandDescription = "Uploading Timesheet";
        /// <summary>
        /// Set once by the constructor and used for the upload call.
        /// </summary>
        private IPayrollAPI PayrollAPI
        {
            get;
            set;
        }

        /// <summary>
        /// Creates a new instance of UploadTimesheetCommand
        /// </summary>
        /// <param name="payrollAPI">The API used to send the timesheet configuration</param>
        /// <param name="receiver">Holds the payroll whose timesheet is uploaded</param>
        public UploadTimesheetCommand(IPayrollAPI payrollAPI,Receiver receiver)
            : base(receiver, CommandDescription)
        {
            PayrollAPI = payrollAPI;
        }

        /// <summary>
        /// Executes the current command. This will send the timesheet configuration of the first payroll period to the server
        /// </summary>
        /// <returns>True if the processing went ok, false otherwise</returns>
        public async override Task<bool> Execute(IProgressManager progressManager, Logger logger = null)
        {
            // A missing receiver, payroll or period list is logged as an error and reported as
            // failure before any call to the API.
            if (Receiver == null
                || Receiver.Payroll == null
                || Receiver.Payroll.Periods == null)
            {
                logger?.LogMessage("Receiver is not in a valid state.", "Receiver Payroll or Periods has not been supplied.", LogType.Error);
                return false;
            }

            // Logged so the log file records which payroll the upload targeted.
            logger?.LogMessage("PID value is '" + Receiver.Payroll.PID + "'");

            // Only the first payroll period's timesheet configuration is sent, keyed by the
            // payroll's PID.
            return await PayrollAPI.SendTimesheetConfigurationAsync(Receiver.Payroll.PID, Receiver.Payroll.Periods[0].TimesheetConfig);
        }
    }
}
