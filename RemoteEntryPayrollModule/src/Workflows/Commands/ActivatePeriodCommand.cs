using RemoteEntryWebModels;
using System.Threading.Tasks;
using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    /// <summary>
    /// Command that unlocks the first period of the receiver's payroll through the payroll period
    /// API.
    /// </summary>
    internal class ActivatePeriodCommand : Command
    {
        private const string CommandDescription = "Unlocking Payroll Period";

        private IPayrollPeriodAPI PayrollPeriodAPI { get; set; }

        //! Constructor.
        /*!
		  \code
          Receiver receiver;
          ActivatePeriodCommand cmd = new ActivatePeriodCommand(payrollPeriodAPI, receiver);
          \endcode
        */
        public ActivatePeriodCommand(IPayrollPeriodAPI payrollPeriodAPI, Receiver receiver) : base(receiver, CommandDescription)
        {
            PayrollPeriodAPI = payrollPeriodAPI;
        }

        //! Execute the Activate Period Command
        /*!        
          \code
		  Receiver receiver;
          ActivatePeriodCommand cmd = new ActivatePeriodCommand(payrollPeriodAPI, receiver);
          cmd.Execute(progressManager, logger);
          \endcode		 
		  \param progressManager The current progres manager
		  \param logger The current logger
          \return A boolean indicating the result of the task
        */
        public async override Task<bool> Execute(IProgressManager progressManager, Logger logger)
        {
            // This check runs before any logging or API call reads Payroll or Periods. A bad
            // receiver gives false and an error log instead of an exception.
            if((Receiver == null) || (Receiver.Payroll == null) || (Receiver.Payroll.Periods == null))
            {
                logger?.LogMessage("Receiver is not in a valid state.", "Receiver Payroll or Periods has not been supplied.",LogType.ErrorLog);
                return false;
            }

            logger?.LogMessage("PID value is '" + Receiver.Payroll.PID + "'","", LogType.DebugLog);
            logger?.LogMessage("PPID value is '" + Receiver.Payroll.Periods[0].PPID + "'", "",LogType.DebugLog);
            logger?.LogMessage("PayFrequency value is '" + Receiver.Payroll.Periods[0].PayFrequency + "'", "", LogType.DebugLog);

            // Only Periods[0] is activated. The pay frequency is sent as its DescriptionAttr()
            // text, not the enum name, and the API result is returned unchanged.
            bool tmp = await PayrollPeriodAPI.ActivatePayrollPeriodAsync(Receiver.Payroll.PID, Receiver.Payroll.Periods[0].PPID,
                    Receiver.Payroll.Periods[0].PayFrequency.DescriptionAttr());

            return tmp;
        }
    }      
}
