using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    /// <summary>
    /// command to create a payroll periods
    /// </summary>
    internal class CreatePeriodCommand : BasePayrollCommand
    {
        /// <summary>
        /// The description of the command. This is displayed to the user in the Remote Entry Completed form.
        /// </summary>
        private const string CommandDescription = "Creating Payroll Period";
        /// <summary>
        /// the payroll date to create the period for
        /// </summary>
        private DateTime PayrollDate { get; set; }
        /// <summary>
        /// the api to invoke to create the payroll period
        /// </summary>
        private IPayrollPeriodAPI PayrollPeriodAPI { get; set; }
        /// <summary>
        /// initialises the CreatePeriodCommand
        /// </summary>
        /// <param name="payrollPeriodApi">the api to invoke to create the payroll period</param>
        /// <param name="receiver">receiver to be passed through each command executed</param>
        /// <param name="pid">The PID to create the payroll period for</param>
        /// <param name="frequency">the name of the frequency to create the payryoll period for</param>
        /// <param name="periodNo">the period no to create the payroll period for</param>
        /// <param name="taxYear">the tax year to create the payroll period for</param>
        /// <param name="payrollDate">the payroll date to create the period for</param>
        public CreatePeriodCommand(IPayrollPeriodAPI payrollPeriodApi, Receiver receiver, string pid, string frequency, int periodNo, int taxYear, DateTime payrollDate) : base(receiver, pid, frequency, periodNo, taxYear, CommandDescription)
        {
            PayrollDate = payrollDate;
            this.PayrollPeriodAPI = payrollPeriodApi;
        }

        /// <param name="progressManager">supplied to give progress updates for the user</param>
        /// <param name="logger">log messages via the user using the command</param>
        /// <returns>true if successful, else false</returns>
        public override async Task<bool> Execute(IProgressManager progressManager, Logger logger)
        {
            // Runs before the null check, so a null receiver throws here rather than being logged
            // below.
            UpdateReceiver();
            PayrollPeriod period = CreateBasePeriod();

            if (Receiver == null || Receiver.Payroll == null)
            {
                logger?.LogMessage("Receiver is not in a valid state.", "Receiver Payroll has not been supplied.", LogType.Error);
                return false;
            }
            logger?.LogMessage($"PID value is '{this.Receiver.Payroll.PID}'");
            logger?.LogMessage($"TaxYear value is '{TaxYear}'");
            logger?.LogMessage($"PeriodNo value is '{PeriodNo}'");
            logger?.LogMessage($"PayFrequency value is '{PayFrequency}'");
            logger?.LogMessage($"PayrollDate value is '{PayrollDate.ToString("dd/MM/yyyy")}'");
            // The period is created under the receiver's payroll PID, which UpdateReceiver fills
            // only when missing or blank.
            period.PPID = await PayrollPeriodAPI.CreatePayrollPeriodAsync(this.Receiver.Payroll.PID, TaxYear, PeriodNo, PayFrequency, PayrollDate);
            // The period is added even if the service gave no valid PPID; success below means a
            // PPID above zero.
            Receiver.Payroll.AddPeriod(period);
            return period.PPID > 0;
        }

        private PayrollPeriod CreateBasePeriod()
        {
            return new PayrollPeriod()
            {
                PayrollDate = this.PayrollDate,
                PeriodNo = this.PeriodNo,
                PayFrequency = Utils.ConvertPayFrequency(this.PayFrequency),
                PID = this.Receiver.Payroll.PID,
                TaxYear = this.TaxYear
            };
        }
        
        /// <summary>
        /// Updates the receiver with a reference to the payroll
        /// </summary>
        private void UpdateReceiver()
        {
            // A payroll made by an earlier command is kept; only a missing or blank PID is filled
            // in.
            if (this.Receiver.Payroll == null)
            {
                this.Receiver.Payroll = new Payroll();
                this.Receiver.Payroll.PID = this.PID;
            }
            if (string.IsNullOrWhiteSpace(this.Receiver.Payroll.PID))
            {
                this.Receiver.Payroll.PID = this.PID;
            }
        }
    }
}
