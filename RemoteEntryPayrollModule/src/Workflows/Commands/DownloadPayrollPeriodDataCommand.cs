/*
 * Fetches the employees and timesheet data for the first period on the receiver's payroll, expands
 * their splits, and stores them back on that period together with the period's deleted employees.
 * Execute checks the receiver, logs the identifiers at debug level, then awaits three API calls in
 * order: the period data download feeds the split expansion, and the deleted-employee lookup runs
 * last. Results are written onto the Receiver rather than returned, and the bool only reports
 * whether the guard passed.
 */
using RemoteEntryWebModels;
using System.Threading.Tasks;
using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    internal class DownloadPayrollPeriodDataCommand : Command
    {
        private const string CommandDescription = "Downloading Payroll Period Data";
        private IPayrollPeriodDataAPI PayrollPeriodDataAPI { get; set; }
        private IEmployeesAPI EmployeesAPI { get; set; }

        //! Constructor.
        /*!
		  \code
          Receiver receiver;
          DownloadPayrollPeriodDataCommand cmd = new DownloadPayrollPeriodDataCommand(payrollPeriodDataAPI, employeesAPI, receiver);
          \endcode
        */
        public DownloadPayrollPeriodDataCommand(IPayrollPeriodDataAPI payrollPeriodDataAPI, IEmployeesAPI employeesAPI, Receiver receiver) : base(receiver, CommandDescription)
        {
            PayrollPeriodDataAPI = payrollPeriodDataAPI;
            EmployeesAPI = employeesAPI;
        }

        //! Execute the Download Payroll Period Data Command
        /*!        
          \code
		  Receiver receiver;
          DownloadPayrollPeriodDataCommand cmd = new DownloadPayrollPeriodDataCommand(payrollPeriodDataAPI, employeesAPI, receiver);
          cmd.Execute(progressManager, logger);
          \endcode		 
		  \param progressManager The current progres manager
		  \param logger The current logger
          \return A boolean indicating the result of the task
        */
        public async override Task<bool> Execute(IProgressManager progressManager, Logger logger)
        {
            // Only the first period (index 0) is used throughout; the guard returns false if the
            // receiver, its payroll, that first period or its timesheet configuration is null.
            if ((Receiver == null) || (Receiver.Payroll == null) || (Receiver.Payroll.Periods[0] == null) || (Receiver.Payroll.Periods[0].TimesheetConfig == null))
            {
                logger?.LogMessage("Receiver is not in a valid state.", "Receiver Payroll, Period or Timesheet Configuration has not been supplied.",LogType.ErrorLog);
                return false;
            }

            logger?.LogMessage("PID value is '" + Receiver.Payroll.PID + "'","", LogType.DebugLog);
            logger?.LogMessage("PPID value is '" + Receiver.Payroll.Periods[0].PPID + "'","", LogType.DebugLog);
            logger?.LogMessage("PayFrequency value is '" + Receiver.Payroll.Periods[0].PayFrequency + "'", "", LogType.DebugLog);
            logger?.LogMessage("TID value is '" + Receiver.Payroll.Periods[0].TimesheetConfig.TID + "'", "", LogType.DebugLog);
            // This logged value mirrors the literal true passed as the final argument of the
            // download call below.
            logger?.LogMessage("submittedDataOnly value is '" + true + "'", "", LogType.DebugLog);

            var employees = await PayrollPeriodDataAPI.GetAllEmployeesExpandedAndTimesheetPeriodDataAsync(Receiver.Payroll.PID, 
                Receiver.Payroll.Periods[0].PayFrequency.DescriptionAttr(), 
                Receiver.Payroll.Periods[0].PPID,
                Receiver.Payroll.Periods[0].TimesheetConfig.TID, true);
            
            // The downloaded employees go through split expansion, with the PPID passed as a
            // string, and the expanded list replaces the period's Employees.
            Receiver.Payroll.Periods[0].Employees = await EmployeesAPI.ExpandEmployeeSplits(Receiver.Payroll.PID, Receiver.Payroll.Periods[0].PPID.ToString(), employees);
            Receiver.Payroll.DeletedEmployees = await EmployeesAPI.GetAllPeriodDeletedEmployeesAsync(Receiver.Payroll.PID, Receiver.Payroll.Periods[0].PPID);

            // Exceptions thrown by any of the three API calls are not caught here and reach the
            // caller.
            return true;
        }
    }
}
