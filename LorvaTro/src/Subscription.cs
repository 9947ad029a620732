/*
 * Pairs a message handler with the aggregator that created it. EventAggregator.Publish calls
 * Action for each matching message.
 */
using System;
using System.Runtime.InteropServices;
using LorvaTro.HostViewAdapter;

namespace LorvaTro
{

    [Guid("D6B5FB34-6506-4660-9E4C-759B5042C0C5")]

    public class Subscription<TMessage> : ISubscription<TMessage> where TMessage : IMessage
    {
        public Action<TMessage> Action { get; private set; }
        public IEventAggregator EventAggregator { get; private set; }

        /// <summary>
        /// Create a Subscription instance to the IEventAggregator pub/sub messaging system.
        /// </summary>
        public Subscription(IEventAggregator eventAggregator, Action<TMessage> action)
        {

            // Both arguments are checked up front, so Publish never meets a null handler.
            if (eventAggregator == null) throw new ArgumentNullException("eventAggregator");
            if (action == null) throw new ArgumentNullException("action");

            EventAggregator = eventAggregator;
            Action = action;
        }

        /// <summary>
        /// Dispose does not contact the aggregator, so the subscription stays registered until
        /// UnSubscribe or ClearAllSubscriptions removes it.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
