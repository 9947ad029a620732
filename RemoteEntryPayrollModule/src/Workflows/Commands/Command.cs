/*
 * Abstract base for every command. It holds the receiver passed from command to command and a
 * user-facing description, and requires an async Execute that reports success as a boolean.
 */
using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    internal abstract class Command
    {
        public abstract Task<bool> Execute(IProgressManager progressManager , Logger logger);

        protected Receiver Receiver { get; set; }

        public string Description { get; private set; }
        public Command(Receiver receiver, string description)
        {
            this.Receiver = receiver;
            Description = description;
        }

        public string GetErrorMessage()
        {
            // Yields null instead of throwing when the receiver or its returned data is absent.
            return this.Receiver?.HRServiceReturnedData?.APIResponseErrorMessage;
        }
    }
}
