/*
 * Closes the first payroll period held on the shared Receiver through the payroll period API, and
 * returns that call's result as the command's success. It reads the PID from Receiver.Payroll and
 * the PPID and pay frequency from Periods[0], so an earlier command must have filled
 * Receiver.Payroll and added at least one period.
 */
using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    internal class ClosePeriodCommand : Command
    {
        #region Properties

        private IPayrollPeriodAPI PayrollPeriodAPI { get; set; }
        private const string CommandDescription = "Closing Payroll Period";

        #endregion Properties

        #region Constructors

        public ClosePeriodCommand(IPayrollPeriodAPI payrollPeriodAPI, Receiver receiver) : base(receiver, CommandDescription)
        {
            PayrollPeriodAPI = payrollPeriodAPI;
        }

        #endregion Constructors

        #region Methods

        public async override Task<bool> Execute(IProgressManager progressManager, Logger logger)
        {
            // Guards against a Receiver that earlier commands have not yet filled. A null logger
            // only skips the log line; the command still returns false here.
            if (Receiver == null || Receiver.Payroll == null || Receiver.Payroll.Periods == null)
            {
                logger?.LogMessage("Receiver is not in a valid state.", "Receiver Payroll or Periods has not been supplied.", LogType.Error);
                return false;
            }

            logger?.LogMessage($"PID value is '{Receiver.Payroll.PID}'", "", LogType.Info);
            logger?.LogMessage($"PPID value is '{Receiver.Payroll.Periods[0].PPID}'", "", LogType.Info);
            logger?.LogMessage($"PayFrequency value is '{Receiver.Payroll.Periods[0].PayFrequency}'", "", LogType.Info);

            return await PayrollPeriodAPI.ClosePayrollPeriodAsync(Receiver.Payroll.PID, Receiver.Payroll.Periods[0].PPID, Receiver.Payroll.Periods[0].PayFrequency.DescriptionAttr());
        }

        #endregion Methods
    }
}
