using RemoteEntryPayrollModule;
using RemoteEntryWebModels;

namespace RemoteEntryPayrollModule
{
    /// <summary>
    /// Binds one handler to the aggregator it was created with; disposing the subscription removes
    /// it from that aggregator.
    /// </summary>
    public class Subscription<TMessage> : ISubscription<TMessage> where TMessage : IMessage
    {
        /// <summary>
        /// Gets the action that this subscription needs to invoke when a message is published.
        /// </summary>
        public System.Action<TMessage> Action { get; private set; }

        /// <summary>
        /// Get the Event Aggregator.
        /// </summary>
        public IEventAggregator EventAggregator { get; private set; }

        /// <summary>
        /// Creates a new Subscription instance.
        /// </summary>
        /// <param name="eventAggregator"></param>
        /// <param name="action">The action to execute when a message is published</param>
        public Subscription(IEventAggregator eventAggregator, System.Action<TMessage> action)
        {
            // Both arguments are rejected when null so Dispose can call EventAggregator without
            // checking it.
            if (eventAggregator == null)
            {
                throw new System.ArgumentNullException("eventAggregator");
            }

            if (action == null)
            {
                throw new System.ArgumentNullException("action");
            }

            EventAggregator = eventAggregator;
            Action = action;
        }

        /// <summary>
        /// Releases this subscription from the event aggregator.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing happens only on the disposing path; overrides should call this
                // base method so the aggregator stops holding this subscription.
                EventAggregator.UnSubscribe(this);
            }
        }
    }
}
