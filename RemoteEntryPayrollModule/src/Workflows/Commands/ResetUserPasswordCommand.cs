/*
 * Asks the account API to reset the password for the stored email address and returns the API's
 * boolean result. It neither reads nor changes the receiver, so it runs the same whatever state
 * earlier commands left. The logger is optional and defaults to null.
 */
using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using System;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    internal class ResetUserPasswordCommand : Command
    {
        private const string CommandDescription = "Resetting User Password";
        private string EmailAddress { get; set; }
        private IAccountAPI AccountAPI { get; set; }
        public ResetUserPasswordCommand(IAccountAPI acountAPI, Receiver receiver, string emailAddress) : base(receiver, CommandDescription) { AccountAPI=acountAPI; EmailAddress = emailAddress; }
        public override async Task<bool> Execute(IProgressManager progressManager, Logger logger = null)
        {
            logger?.LogMessage($"Email value is '{EmailAddress}'");
            return await AccountAPI.ResetPasswordAsync(EmailAddress);
        }
    }
}
