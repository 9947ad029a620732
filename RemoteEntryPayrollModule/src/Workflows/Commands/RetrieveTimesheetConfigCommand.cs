/*
 * Fetches the timesheet configuration for a pid and pay frequency and attaches it to the first
 * period on the shared Receiver, but only when that period's status is Processed. A missing
 * configuration clears Receiver.Payroll.Periods. After that, the null-Periods guard in commands
 * such as ClosePeriodCommand stops them.
 */
using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    internal class RetrieveTimesheetConfigCommand : Command
    {
        #region Properties

        private const string CommandDescription = "Retrieving Timesheet Config";
        private IPayrollAPI PayrollAPI { get; set; }
        private string Pid { get; set; }
        private string PayFrequency { get; set; }

        #endregion Properties

        #region Constructors

        public RetrieveTimesheetConfigCommand(IPayrollAPI payrollAPI, Receiver receiver, string pid, string payFrequency) : base(receiver, CommandDescription)
        {
            PayrollAPI = payrollAPI;
            Pid = pid;
            PayFrequency = payFrequency;
        }

        #endregion Constructors

        #region Methods

        public async override Task<bool> Execute(IProgressManager progressManager, Logger logger = null)
        {
            if (Receiver == null || Receiver.Payroll == null || Receiver.Payroll.Periods == null)
            {
                logger?.LogMessage("Receiver is not in a valid state.", "Receiver Payroll or Periods has not been supplied.", LogType.Error);
                return false;
            }

            logger?.LogMessage($"PID value is '{Pid}'", "", LogType.Info);
            logger?.LogMessage($"PayFrequency value is '{PayFrequency}'", "", LogType.Info);

            // Any status other than Processed skips the fetch and falls through to return false,
            // leaving the Receiver unchanged.
            if (Receiver.Payroll.Periods[0].Status == PayrollStatus.Processed)
            {
                var timesheetConfig = await PayrollAPI.GetTimesheetConfigAsync(Pid, PayFrequency);
                if (timesheetConfig != null)
                {
                    Receiver.Payroll.Periods[0].TimesheetConfig = timesheetConfig;
                    return true;
                }
                else //if invalid, remove the period
                {
                    // Setting Periods to null discards the period that
                    // RetrievePayrollPeriodCommand added, so later commands guarded on Periods
                    // stop at their state check instead of using a period without configuration.
                    Receiver.Payroll.Periods = null; //Now since we have no fields we should invalidate the receivee payroll period object.
                    return false;
                }
            }

            return false;
        }

        #endregion Methods
    }
}
