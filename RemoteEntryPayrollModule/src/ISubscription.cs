using System;
using RemoteEntryWebModels;

namespace RemoteEntryPayrollModule
{
    /// <summary>
    /// Allows clients to track and unsubscribe from specific subscriptions.
    /// </summary>
    public interface ISubscription<TMessage> where TMessage : IMessage
    {
        /// <summary>
        /// This keeps the handler and its aggregator together so the subscription can later be
        /// found and removed.
        /// </summary>
        Action<TMessage> Action { get; }

        IEventAggregator EventAggregator { get; }
    }
}
