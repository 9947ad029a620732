/*
 * Replaces the payroll's timesheet fields through the payroll API and stores the outcome on the
 * receiver's first period. Execute needs a receiver with a payroll and a periods list, and returns
 * false without calling the API when no configuration was supplied. It first attaches the supplied
 * configuration to the first period, then overwrites that configuration's field list with whatever
 * the API returns. Because the same object is attached, the caller's configuration also ends up
 * holding the returned list.
 */
using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    internal class ReplacePayrollFieldsCommand : BasePayrollCommand
    {
        const string CommandDescription = "Replacing Payroll Fields";

        TimesheetConfiguration TimesheetConfig { get; set; }
        IPayrollAPI PayrollAPI { get; set; }

        public ReplacePayrollFieldsCommand(IPayrollAPI payrollAPI, Receiver receiver, string pid, string frequency, int periodNo, int taxYear, TimesheetConfiguration timesheetConfig)
            : base(receiver, pid, frequency, periodNo, taxYear, CommandDescription)
        {
            TimesheetConfig = timesheetConfig;
            PayrollAPI = payrollAPI;
        }

        public async override Task<bool> Execute(IProgressManager progressManager, Logger logger)
        {
            if (Receiver == null || Receiver.Payroll == null || Receiver.Payroll.Periods == null)
            {
                logger?.LogMessage("Receiver is not in a valid state.", "Receiver Payroll or Periods has not been supplied.", LogType.Error, false);
                return false;
            }

            logger?.LogMessage("PID value is '" + Receiver.Payroll.PID + "'", "", LogType.Information, false);

            // A missing configuration is the one input case that returns false; an empty or null
            // field list only produces a warning and is still sent.
            if (TimesheetConfig == null)
            {
                logger?.LogMessage("TimesheetConfig hasn't been supplied.", "", LogType.Warning, false);
                return false;
            }
            else if (TimesheetConfig.TimesheetFields == null || TimesheetConfig.TimesheetFields.Count == 0)
            {
                logger?.LogMessage("No timesheet fields have been supplied.", "", LogType.Warning, false);
            }
            else
            {
                logger?.LogMessage(TimesheetConfig.TimesheetFields.Count + " timesheet fields have been supplied", "", LogType.Information, false);
            }

            // Attached before the call so the returned fields can be written onto this same
            // configuration afterwards.
            Receiver.Payroll.Periods[0].TimesheetConfig = TimesheetConfig;
            var returnedData = await PayrollAPI.ReplacePayrollFieldsAsync(Receiver.Payroll.PID, TimesheetConfig.TimesheetFields);
            
            var timesheetFields = returnedData;

            if (timesheetFields == null || timesheetFields.Count == 0)
            {
                logger?.LogMessage("Timesheet fields have not been returned from the cloud.", "", LogType.Warning, false);
            }
            else
            {
                logger?.LogMessage(timesheetFields.Count + " timesheet fields have been returned from the cloud.", "", LogType.Information, false);
            }

            // The returned list is stored even when it is null or empty, replacing the supplied
            // fields on the period and on the caller's configuration object.
            Receiver.Payroll.Periods[0].TimesheetConfig.TimesheetFields = timesheetFields;

            return true;
        }
    }
}
