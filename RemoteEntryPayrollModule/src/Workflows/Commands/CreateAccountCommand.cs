using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    /// <summary>
    /// command to create an account
    /// </summary>
    internal class CreateAccountCommand : Command
    {
        /// <summary>
        /// The description of the command. This is displayed to the user in the Remote Entry Completed form.
        /// </summary>
        private const string CommandDescription = "Creating Account";
        /// <summary>
        /// The email address of the account to create
        /// </summary>
        private string EmailAddress { get; set; }
        /// <summary>
        /// The api to call to create and account
        /// </summary>
        private IAccountAPI AccountAPI { get; set; }
        /// <summary>
        /// initialises a new instance of hte CreateAccountCommand command
        /// </summary>
        /// <param name="accountAPI">The api to call to create and account</param>
        /// <param name="receiver">receiver to be passed through each command executed</param>
        /// <param name="emailAddress">The email address of the account to create</param>
        public CreateAccountCommand(IAccountAPI accountAPI, Receiver receiver, string emailAddress) : base(receiver, CommandDescription)
        {
            AccountAPI = accountAPI;
            EmailAddress = emailAddress;
        }
        /// <summary>
        /// creates the account if the receiver does not already hold one
        /// </summary>
        /// <param name="progressManager">supplied to give progress updates for the user</param>
        /// <param name="logger">log messages via the user using the command</param>
        public override async Task<bool> Execute(IProgressManager progressManager, Logger logger)
        {
            // Without a receiver there is nowhere to hold the new account's SID for later
            // commands.
            if (Receiver == null)
            {
                logger?.LogMessage("Receiver is not in a valid state.", "Receiver has not been supplied.", LogType.Error);
                return false;
            }

            if (Receiver.Account == null)
            {
                // A blank User is created so the SID check below can run on a fresh receiver.
                Receiver.Account = new User();
            }
            logger?.LogMessage($"SID value is '{Receiver.Account.SID}'");
            logger?.LogMessage($"Email Address value is '{EmailAddress}'");

            // An account already holding a SID is kept, so running this command again creates no
            // second account.
            if (String.IsNullOrWhiteSpace(Receiver.Account.SID))
            {
                Receiver.Account.SID = await AccountAPI.CreateRemoteAccountAsync(EmailAddress);
            }

            // Success means a non-blank SID is held, whether it was there before or just came from
            // the API.
            return !String.IsNullOrWhiteSpace(Receiver.Account.SID);
        }
    }
}
