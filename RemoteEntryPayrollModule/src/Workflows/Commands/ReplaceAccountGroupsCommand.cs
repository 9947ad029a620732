/*
 * Sends the account groups given at construction to the payroll API as the replacement set for the
 * payroll identified by the receiver's PID. Execute stops early only when the receiver or its
 * payroll is missing; a null or empty list is logged as a warning and still sent. The command
 * returns true once the awaited call completes, and an exception from the call propagates to the
 * caller.
 */
using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    internal class ReplaceAccountGroupsCommand : BasePayrollCommand
    {
        const string CommandDescription = "Replacing Account Groups";

        List<AccountGroup> AccountGroups { get; set; }
        IPayrollAPI PayrollAPI { get; set; }

        public ReplaceAccountGroupsCommand(IPayrollAPI payrollAPI, Receiver receiver, string pid, string frequency, int periodNo, int taxYear, List<AccountGroup> accountGroups)
            : base(receiver, pid, frequency, periodNo, taxYear, CommandDescription)
        {
            AccountGroups = accountGroups;
            PayrollAPI = payrollAPI;
        }

        public async override Task<bool> Execute(IProgressManager progressManager, Logger logger)
        {
            if (Receiver == null || Receiver.Payroll == null)
            {
                logger?.LogMessage("Receiver is not in a valid state.", "Receiver Payroll has not been supplied.", LogType.Error, false);
                return false;
            }

            // The PID sent to the API is read from the receiver's payroll, not from the pid passed
            // to the base constructor.
            logger?.LogMessage("PID value is '" + Receiver.Payroll.PID + "'", "", LogType.Information, false);

            // Null and empty lists get separate warnings so the log shows which case occurred, but
            // neither case stops the call.
            if (AccountGroups == null)
            {
                logger?.LogMessage("AccountGroups has not been supplied.", "value is null", LogType.Warning, false);
            }
            else if (AccountGroups.Count == 0)
            {
                logger?.LogMessage("AccountGroups has not been supplied.", "value is empty list", LogType.Warning, false);
            }
            else
            {
                logger?.LogMessage(AccountGroups.Count + " account groups supplied.", "", LogType.Information, false);
            }

            // No try block surrounds this call, so an API failure surfaces as an exception rather
            // than a false result.
            var returnedData = await PayrollAPI.ReplaceAccountGroupsAsync(Receiver.Payroll.PID, AccountGroups);

            return true;
        }
    }
}
