/*
 * Resets the first period held on the shared receiver's payroll through the period API. The
 * receiver, its Payroll and its Periods list must already be set; if any is null, Execute logs an
 * error and returns false. The API is given the PID, the first period's PPID and its pay
 * frequency's description. The command returns true once the awaited call completes, without
 * checking any result.
 */
using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    internal class ResetPeriodCommand : Command
    {
        private const string CommandDescription = "Resetting Payroll Period";

        private IPayrollPeriodAPI PayrollPeriodAPI { get; set; }

        public ResetPeriodCommand(IPayrollPeriodAPI payrollPeriodAPI, Receiver receiver) : base(receiver, CommandDescription) { PayrollPeriodAPI = payrollPeriodAPI; }

        public override async Task<bool> Execute(IProgressManager progressManager, Logger logger = null)
        {
            if (Receiver == null || Receiver.Payroll == null || Receiver.Payroll.Periods == null)
            {
                logger?.LogMessage("Receiver is not in a valid state.", "Receiver Payroll or Periods has not been supplied.", LogType.Error);
                return false;
            }
            logger?.LogMessage($"PID value is '{Receiver.Payroll.PID}'");
            logger?.LogMessage($"PPID value is '{Receiver.Payroll.Periods[0].PPID}'");
            logger?.LogMessage($"PayFrequency value is '{Receiver.Payroll.Periods[0].PayFrequency}'");

            await PayrollPeriodAPI.ResetPayrollPeriodAsync(Receiver.Payroll.PID, Receiver.Payroll.Periods[0].PPID, Receiver.Payroll.Periods[0].PayFrequency.DescriptionAttr());
            return true;
        }
    }
}
