/*
 * Changes or withdraws a user's access to a payroll. The frequencies the user keeps are converted
 * to a string once, at construction. Execute fills in a missing receiver Payroll with the stored
 * PID and logs the inputs. It then removes the user's access entirely when that string is null or
 * blank. Otherwise it calls the add-access API limited to those frequencies, and returns the API's
 * boolean.
 */
using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    internal class AmendPayrollAccessCommand : Command
    {
        private const string CommandDescription = "Removing Payroll Access";

        private string EmailAddress { get; set; }

        private IPayrollAPI PayrollAPI { get; set; }
        
        private string PID { get; set; }
        
        private string PaymentFrequencies { get; set; }

        public AmendPayrollAccessCommand(IPayrollAPI payrollAPI, Receiver receiver, string pid, string emailAddress, List<PayFrequency> payFrequenciesUserStillHasAccess = null) : base(receiver, CommandDescription)
        {
            PayrollAPI = payrollAPI; EmailAddress = emailAddress;
            PID = pid;
            // With no list, PaymentFrequencies stays null, which sends Execute down the removal
            // path.
            if (payFrequenciesUserStillHasAccess != null)
            {
                PaymentFrequencies = Utils.ConvertPayFrequency(payFrequenciesUserStillHasAccess);
            }
        }

        public override async Task<bool> Execute(IProgressManager progressManager, Logger logger)
        {
            // As in the add command, an existing Payroll's PID wins over the PID passed to this
            // command.
            Receiver = CommandUtils.AddBaseReceiverPayroll(PID, Receiver);

            if (Receiver == null || Receiver.Payroll == null)
            {
                logger?.LogMessage("Receiver is not in a valid state.", "Receiver Payroll has not been supplied.", LogType.Error);
                return false;
            }
            logger?.LogMessage($"PID value is '{this.Receiver.Payroll.PID}'");
            logger?.LogMessage($"EmailAddress value is '{this.EmailAddress}'");
            logger?.LogMessage($"EmailAPaymentFrequenciesddress value is '{this.PaymentFrequencies}'");

            //if no pay frequencies have been specifed then just remove them from being a user, else, add them for those pay frequencies specified
            if (string.IsNullOrWhiteSpace(this.PaymentFrequencies))
            {
                return await PayrollAPI.RemoveUserPayrollAccessAsync(this.Receiver.Payroll.PID, EmailAddress);
            }
            else
            {
                // This reuses the same add call as AddPayrollAccessCommand, but passes the string
                // already converted in the constructor.
                return await PayrollAPI.AddUserPayrollAccessAsync(this.Receiver.Payroll.PID, EmailAddress, PaymentFrequencies);
            }            
        }
    }
}
