/*
 * Wraps one RemoteEntryMessage as event data, fixed at construction and read back through Message.
 */
using System;
using RemoteEntryWebModels;

namespace RemotePayrollEntryComponents.Dao
{
    public class ErrorMessageEventArgs: EventArgs
    {
        private readonly RemoteEntryMessage _message;
        public ErrorMessageEventArgs(RemoteEntryMessage message)
        {
            // Stored as given with no null check, so a null argument makes Message return null.
            _message = message;
        }

        public RemoteEntryMessage Message
        {
            get { return _message; }
        }
    }
}
