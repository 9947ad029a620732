using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    /// <summary>
    /// command to replaces an employees
    /// </summary>
    internal class ReplaceEmployeesCommand : BasePayrollCommand
    {
        /// <summary>
        /// The description of the command. This is displayed to the user in the Remote Entry Completed form.
        /// </summary>
        private const string CommandDescription = "Updating Employees";
        /// <summary>
        /// employees requiring their details to be replaced
        /// </summary>
        private List<Employee> Employees { get; set; }
        /// <summary>
        /// The api to invoke
        /// </summary>
        private IEmployeesAPI EmployeesAPI { get; set; }

        /// <summary>
        /// the payroll api
        /// </summary>
        private IPayrollAPI PayrollAPI { get; set; }

        /// <summary>
        /// initialises the ReplacementEmployeesCommand
        /// </summary>
        /// <param name="payrollAPI">the payroll api</param>
        /// <param name="employeesAPI">The api to invoke</param>
        /// <param name="receiver">receiver to be passed through each command executed</param>
        /// <param name="pid">The PID to replace the employees for</param>
        /// <param name="frequency">the name of the frequency the frequency to replace those employees for</param>
        /// <param name="periodNo">the period no to replace those employees for</param>
        /// <param name="taxYear">the tax year to replace those employees for</param>
        /// <param name="employees">list of employees</param>
        public ReplaceEmployeesCommand(IPayrollAPI payrollAPI, IEmployeesAPI employeesAPI, Receiver receiver, string pid, string frequency, int periodNo, int taxYear, List<Employee> employees) : base(receiver, pid, frequency, periodNo, taxYear, CommandDescription)
        {
            Employees = employees; 
            this.EmployeesAPI = employeesAPI;
            PayrollAPI = payrollAPI;
        }
        /// <param name="progressManager">supplied to give progress updates for the user</param>
        /// <param name="logger">log messages via the user using the command</param>
        /// <returns>true if successful, else false</returns>
        public override async Task<bool> Execute(IProgressManager progressManager, Logger logger)
        {
            // Only null is checked; an empty Periods list throws at Periods[0] below.
            if (Receiver == null || Receiver.Payroll == null || this.Receiver.Payroll.Periods == null)
            {
                logger?.LogMessage("Receiver is not in a valid state.", "Receiver Payroll or Periods has not been supplied.", LogType.Error);
                return false;
            }
            logger?.LogMessage($"PID value is '{this.Receiver.Payroll.PID}'");
            // A null or empty list is only warned about, and the replace still runs with it.
            if (Employees==null)
            {
                logger?.LogMessage("Employees has not been supplied.", "value is null", LogType.Warning);
            }
            else if (Employees.Count==0)
            {
                logger?.LogMessage("Employees has not been supplied.", "value is empty list", LogType.Warning);
            }
            else
            {
                logger?.LogMessage($"{Employees.Count} Employees supplied.");
            }

            
            // Uses the first period's PID, while the calls below use the payroll's PID.
            await this.EmployeesAPI.DeletePeriodDeletedEmployees(Receiver.Payroll.Periods[0].PID, Receiver.Payroll.Periods[0].PPID.ToString());

            //this sorts out the wages, absences and benefits, but passing customerEIDs will cause splits and analysis entries to be re added
            await EmployeesAPI.ReplaceEmployeesAsync(this.Receiver.Payroll.PID, Employees, PayFrequency);

            //get our employees back from Cloud and bulksave with the analysis entries,Employee splits - product eids will be the same
            //then get it back from the cloud as the customereids will be correct
           List<Employee> employeesSplitAndAnalysis = await EmployeesAPI.GetAllEmployeesAsync(this.Receiver.Payroll.PID, PayFrequency);

            // Splits and analysis entries are saved only when the service returns employees;
            // otherwise the first period's employees stay as before.
            if (employeesSplitAndAnalysis != null && employeesSplitAndAnalysis.Count > 0)
            {
                logger?.LogMessage($"{employeesSplitAndAnalysis.Count} employees returned from cloud.", "", LogType.Info);

                foreach (var employeeInCloud in employeesSplitAndAnalysis)
                {
                    // Matched on ProductEID, since that stays the same while the service-side ids
                    // can change on replace.
                    var employee = Employees?.FirstOrDefault(x => x.ProductEID == employeeInCloud.ProductEID);
                    if (employee != null)
                    {
                        // Employees with no match keep whatever splits the service returned.
                        employeeInCloud.EmployeeSplits = employee.EmployeeSplits;
                    }
                    else
                    {
                        logger?.LogMessage("employee in cloud not matching in product.", $"EID:{employeeInCloud.EID} ProductEID:{employeeInCloud.ProductEID}", LogType.Warning);
                    }
                }
                logger?.LogMessage("Running replace employee analysis entries step", "", LogType.Info);
                // The first period's employees are replaced with the list the service sends back,
                // which holds the ids it set.
                Receiver.Payroll.Periods[0].Employees = await EmployeesAPI.ReplaceEmployeesAnalysisEntriesAsync(this.Receiver.Payroll.PID, this.Receiver.Payroll.Periods[0].PPID.ToString(), employeesSplitAndAnalysis);
            }
            else
            {
                logger?.LogMessage("No employees returned from cloud.", "", LogType.Warning);
            }

            // Returns true once the calls complete, even when no employees came back.
            return true;
        }
    }
}
