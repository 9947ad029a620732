using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    /// <summary>
    /// command to check retrieve a payroll from hrServices
    /// </summary>
    internal class RetrievePayrollCollectionsCommand : Command
    {
        /// <summary>
        /// The description of the command. This is displayed to the user in the Remote Entry Completed form.
        /// </summary>
        private const string CommandDescription = "Retrieving Payroll";
        /// <summary>
        /// The api to invoke to retrieve hte payroll
        /// </summary>
        private IPayrollPeriodAPI PayrollPeriodAPI { get; set; }


        /// <summary>
        /// Used to look up the payroll and to load its departments, account groups and analysis
        /// levels.
        /// </summary>
        private IPayrollAPI PayrollAPI { get; set; }

        /// <summary>
        /// the pid to retrieve the payroll for
        /// </summary>
        private string Pid { get; set; }
        /// <summary>
        /// the period to retrieve the payroll for
        /// </summary>
        private int Period { get; set; }
        /// <summary>
        /// the tax year to retrieve the payroll for
        /// </summary>
        private int TaxYear { get; set; }
        /// <summary>
        /// the payfrequency to retrieve the payroll for
        /// </summary>
        private string PayFrequency { get; set; }
        /// <summary>
        /// initialises the RetrievePayrollCommand
        /// </summary>
        /// <param name="receiver">receiver to be passed through each command executed</param>
        /// <param name="payrollPeriodAPI">The api to invoke to retrieve hte payroll</param>
        /// <param name="payrollAPI">The payroll api to invoke to retrieve the employees</param>
        /// <param name="pid">the pid to retrieve the payroll for</param>
        /// <param name="period">the period to retrieve the payroll for</param>
        /// <param name="taxYear">the tax year to retrieve the payroll for</param>
        /// <param name="payFrequency">the name of the frequency to retrieve the payroll for</param>
        public RetrievePayrollCollectionsCommand(IPayrollAPI payrollAPI, IPayrollPeriodAPI payrollPeriodAPI, Receiver receiver, string pid, int period, int taxYear, String payFrequency) : base(receiver, CommandDescription)
        {
            PayrollAPI = payrollAPI;
            PayrollPeriodAPI = payrollPeriodAPI;
            Pid = pid;
            Period = period;
            TaxYear = taxYear;
            PayFrequency = payFrequency;
        }
        /// <param name="progressManager">supplied to give progress updates for the user</param>
        /// <param name="logger">log messages via the user using the command</param>
        /// <returns>true if successful, else false</returns>
        public override async Task<bool> Execute(IProgressManager progressManager, Logger logger=null)
        {
            logger?.LogMessage($"PID value is '{Pid}'");

            // Throws if the receiver is null; a payroll already on the receiver is used without a
            // lookup.
            if (this.Receiver.Payroll == null)
            {
                logger?.LogMessage("payroll not supplied so getting payroll");
                var payrolls = await PayrollAPI.GetPayrollsAsync();
                
                // A null list is read as a cancelled login and stops the workflow; an empty list
                // does not.
                if(payrolls == null)
                {
                    logger?.LogMessage("payroll not found, user has cancelled the login", "", LogType.Error);
                    return false;
                }
                this.Receiver.Payroll = payrolls.FirstOrDefault(p => p.PID == Pid);
                if (this.Receiver.Payroll == null)
                {
                    logger?.LogMessage("payroll not found",logLevel:LogType.Warning);
                    // When the PID is not among the user's payrolls, a bare payroll with it is
                    // kept so the loads below still have a target.
                    this.Receiver.Payroll = new Payroll();
                    this.Receiver.Payroll.PID = this.Pid;
                }
            }

            logger?.LogMessage("retrieving departments");
            // The lists are loaded by the command's PID, even if the receiver held a payroll with
            // a different PID.
            this.Receiver.Payroll.Departments = await PayrollAPI.GetDepartmentsAsync(this.Pid);
            if (this.Receiver.Payroll.Departments==null || this.Receiver.Payroll.Departments.Count == 0)
            {
                logger?.LogMessage("no departments supplied from cloud", "",LogType.Warning);
            }
            else
            {
                logger?.LogMessage($"{this.Receiver.Payroll.Departments.Count} departments supplied from cloud.");
            }

            logger?.LogMessage("retrieving account groups");
            this.Receiver.Payroll.AccountGroups = await PayrollAPI.GetAccountGroupsAsync(this.Pid);
            if (this.Receiver.Payroll.AccountGroups == null || this.Receiver.Payroll.AccountGroups.Count == 0)
            {
                logger?.LogMessage("no AccountGroups supplied from cloud", "", LogType.Warning);
            }
            else
            {
                logger?.LogMessage($"{this.Receiver.Payroll.AccountGroups.Count} AccountGroups supplied from cloud.");
            }

            logger?.LogMessage("retrieving analysis levels & entries");
            this.Receiver.Payroll.AnalysisLevels = await PayrollAPI.GetAnalysisLevelsAndEntriesAsync(this.Pid);
            if (this.Receiver.Payroll.AnalysisLevels == null || this.Receiver.Payroll.AnalysisLevels.Count == 0)
            {
                logger?.LogMessage("no AnalysisLevels supplied from cloud", "", LogType.Warning);
            }
            else
            {
                logger?.LogMessage($"{this.Receiver.Payroll.AnalysisLevels.Count} AnalysisLevels supplied from cloud.");
            }
            // Returns true even when departments, account groups or analysis levels come back null
            // or empty; those only raise warnings.
            return true;
        }
    }
}
