/*
 * Declares a publish/subscribe contract: publishers send progress, messages or file content, and
 * subscribers register handlers for a given message type.
 */
using System;
using System.Timers;

namespace LorvaTro.HostViewAdapter
{
    public interface IEventAggregator
    {
        void PublishProgress(String message, int percent, Boolean cancelling, Boolean completed, int increment);
        void PublishMessage(Message msg);
        void PublishFile(String xDoc);
        /// <summary>
        /// The returned subscription exposes the registered handler and the aggregator that issued
        /// it.
        /// </summary>
        ISubscription<TMessage> Subscribe<TMessage>(Action<TMessage> action) where TMessage : IMessage;
        void ClearAllSubscriptions();
    }

    public interface ISubscription<TMessage> where TMessage : IMessage
    {
        Action<TMessage> Action { get; }
        IEventAggregator EventAggregator { get; }
    }
}
