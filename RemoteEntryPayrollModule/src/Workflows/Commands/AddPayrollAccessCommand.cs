/*
 * Grants a user access to a payroll for a set of pay frequencies. The API, PID, email and
 * frequency list are kept from construction. Execute first makes sure the shared receiver has a
 * Payroll, then logs the inputs. It then asks the payroll API to add access, with the frequencies
 * converted to text by Utils.ConvertPayFrequency. The API's boolean becomes the command's result.
 */
using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    internal class AddPayrollAccessCommand : Command
    {
        private const string CommandDescription = "Adding Payroll Access";

        private string EmailAddress { get; set; }

        private IPayrollAPI PayrollAPI { get; set; }
        
        private string PID { get; set; }
        
        private List<PayFrequency> PayFrequencies { get; set; }

        public AddPayrollAccessCommand(IPayrollAPI payrollAPI, Receiver receiver, string pid, string emailAddress, List<PayFrequency> payFrequencies) : base(receiver, CommandDescription)
        {
            PayrollAPI = payrollAPI; EmailAddress = emailAddress;
            PID = pid;
            PayFrequencies = payFrequencies;
        }

        public override async Task<bool> Execute(IProgressManager progressManager, Logger logger)
        {
            // A receiver that already holds a Payroll keeps that Payroll's PID, so the call below
            // uses the receiver's PID rather than the one given here.
            Receiver = CommandUtils.AddBaseReceiverPayroll(PID, Receiver);

            // Only a null receiver can still fail here, because the helper fills in any missing
            // Payroll.
            if (Receiver == null || Receiver.Payroll == null)
            {
                logger?.LogMessage("Receiver is not in a valid state.", "Receiver Payroll has not been supplied.", LogType.Error);
                return false;
            }
            logger?.LogMessage($"PID value is '{this.Receiver.Payroll.PID}'");
            logger?.LogMessage($"EmailAddress value is '{this.EmailAddress}'");
            logger?.LogMessage($"PayFrequency values are '{Utils.ConvertPayFrequency(PayFrequencies)}'");

            return await PayrollAPI.AddUserPayrollAccessAsync(this.Receiver.Payroll.PID, EmailAddress, Utils.ConvertPayFrequency(PayFrequencies));
        }
    }
}
