/*
 * Sends timesheet reminder and due dates for the receiver's first payroll period to the payroll
 * period API. Execute checks for a receiver with a payroll and periods, logs the first period's
 * identifying values and both dates, then awaits a single call that also passes the payroll's name
 * and PID. Either date may be null; a null date is logged as "null" and passed on as it is. True
 * is returned once the call completes.
 */
using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    internal class ReplacePayrollPeriodRemindersCommand : Command
    {
        const string CommandDescription = "Updating Reminder Settings";

        IPayrollAPI PayrollAPI { get; set; }
        IPayrollPeriodAPI PayrollPeriodAPI { get; set; }

        /// <summary>
        /// Both dates are nullable, and each is passed to the API as it stands, including null.
        /// </summary>
        DateTime? TimesheetReminderDate { get; set; }
        DateTime? TimesheetDueDate { get; set; }

        public ReplacePayrollPeriodRemindersCommand(IPayrollAPI payrollAPI, IPayrollPeriodAPI payrollPeriodAPI, Receiver receiver, DateTime? timesheetReminderDate, DateTime? timesheetDueDate)
            : base(receiver, CommandDescription)
        {
            PayrollAPI = payrollAPI;
            PayrollPeriodAPI = payrollPeriodAPI;

            TimesheetReminderDate = timesheetReminderDate;
            TimesheetDueDate = timesheetDueDate;
        }

        public async override Task<bool> Execute(IProgressManager progressManager, Logger logger = null)
        {
            if (Receiver == null || Receiver.Payroll == null || Receiver.Payroll.Periods == null)
            {
                logger?.LogMessage("Receiver is not in a valid state.", "Receiver Payroll or Periods has not been supplied.", LogType.Error, false);
                return false;
            }

            logger?.LogMessage("PID value is '" + Receiver.Payroll.PID + "'", "", LogType.Information, false);
            // The identifying values logged here come from the first period, which is the same
            // period sent by the call below.
            logger?.LogMessage("PPID value is '" + Receiver.Payroll.Periods[0].PPID + "'", "", LogType.Information, false);
            logger?.LogMessage("PayFrequency value is '" + Receiver.Payroll.Periods[0].PayFrequency + "'", "", LogType.Information, false);
            logger?.LogMessage("Period value is '" + Receiver.Payroll.Periods[0].PeriodNo + "'", "", LogType.Information, false);
            logger?.LogMessage("TaxYear value is '" + Receiver.Payroll.Periods[0].TaxYear + "'", "", LogType.Information, false);
            // A present date is logged as yyyy-MM-dd and an absent one as the text "null", so both
            // cases can be read in the log.
            logger?.LogMessage("Reminder Date value is '" + (TimesheetReminderDate.HasValue ? TimesheetReminderDate.Value.ToString("yyyy-MM-dd") : "null") + "'", "", LogType.Information, false);
            logger?.LogMessage("Due Date value is '" + (TimesheetDueDate.HasValue ? TimesheetDueDate.Value.ToString("yyyy-MM-dd") : "null") + "'", "", LogType.Information, false);

            // Periods.First() here and Periods[0] in the log lines refer to the same first period.
            // No try block surrounds the call, so an API exception propagates to the caller.
            await PayrollPeriodAPI.ReplaceRemindersAsync(TimesheetReminderDate, TimesheetDueDate, Receiver.Payroll.Periods.First(), Receiver.Payroll.Name, Receiver.Payroll.PID);

            return true;
        }
    }
}
