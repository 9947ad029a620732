/*
 * Gives a receiver a new Payroll carrying the given PID when it has none. A null receiver, or one
 * that already has a Payroll, is returned unchanged.
 */
using RemoteEntryWebModels;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    internal static class CommandUtils
    {
        internal static Receiver AddBaseReceiverPayroll(string pid, Receiver receiver)
        {
            if (receiver != null && receiver.Payroll == null)
            {
                receiver.Payroll = new Payroll();
                receiver.Payroll.PID = pid;
            }
            return receiver;
        }
    }
}
