/*
 * Publish and subscribe contract: progress text and messages are published, and handlers subscribe
 * per message type, receiving a subscription to pass back to UnSubscribe.
 */
using RemoteEntryWebModels;
using System;

namespace RemoteEntryPayrollModule
{
    public interface IEventAggregator
    {
        void PublishProgress(string message, bool completed);
        void PublishMessage(RemoteEntryMessage msg);
        ISubscription<TMessage> Subscribe<TMessage>(Action<TMessage> action) where TMessage : IMessage;
        void ClearAllSubscriptions();
        void UnSubscribe<TMessage>(ISubscription<TMessage> subscription) where TMessage : IMessage;
    }
}
