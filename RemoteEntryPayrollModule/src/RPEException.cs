/*
 * Exception that carries a RemoteEntryMessage, the same message SystemAPI otherwise publishes as
 * an event.
 */
using System;
using RemoteEntryWebModels;

namespace RemoteEntryPayrollModule
{
    public class RPEException : Exception
    {
        public RemoteEntryMessage RPEMessage { get; private set; }
        public RPEException(RemoteEntryWebModels.RemoteEntryMessage message)
        {
            RPEMessage = message;
        }
    }
}
