/*
 * Provides a publish and subscribe hub keyed by message type, exposed to COM with a dual
 * interface. Subscribe stores a Subscription for the generic type argument, and Publish sends a
 * message to each subscription stored under that same type. UnSubscribe and the
 * ClearAllSubscriptions overloads remove entries from the shared dictionary. Two helpers wrap
 * progress text and RemoteEntryMessage objects so they can be published.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using RemoteEntryWebModels;

namespace RemoteEntryPayrollModule
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("9E9CD4ED-F774-4ED1-BE9F-4C8063B3F62A")]
    public class EventAggregator : IEventAggregator
    {
        #region Private Properties
        /// <summary>
        /// Each value is a List&lt;ISubscription&lt;T&gt;&gt; whose T matches its key. Publish
        /// relies on this when it casts the untyped IList back.
        /// </summary>
        private readonly IDictionary<Type, IList> _subscriptions = new Dictionary<Type, IList>();
        #endregion Private Properties

        #region Event Handling
        public void Publish<TMessage>(TMessage message) where TMessage : IMessage
        {
            if (message == null) throw new ArgumentNullException("message");

            // Routing uses the compile-time type argument, not message.GetType(). A subscriber to
            // a base type therefore receives nothing when a derived type is published.
            var messageType = typeof(TMessage);

            if (_subscriptions.ContainsKey(messageType))
            {
                // Iterates over a copy, so a handler can subscribe or unsubscribe during dispatch
                // without breaking the loop.
                foreach (var subscription in new List<ISubscription<TMessage>>((IEnumerable<ISubscription<TMessage>>)_subscriptions[messageType]))
                {
                    subscription.Action(message);
                }
            }
        }

        public void PublishProgress(string message, bool completed = false)
        {
            var progressMessage = new ProgressMessage(message, completed);
            this.Publish(progressMessage);
        }

        public void PublishMessage(RemoteEntryMessage msg)
        {
            this.Publish(msg);
        }

        /// <summary>
        /// The returned subscription is the handle that UnSubscribe needs. It must be called with
        /// the same TMessage so the lookup finds the right list.
        /// </summary>
        public ISubscription<TMessage> Subscribe<TMessage>(Action<TMessage> action) where TMessage : IMessage
        {
            var messageType = typeof(TMessage);
            var subscription = new Subscription<TMessage>(this, action);

            if (_subscriptions.ContainsKey(messageType))
            {
                _subscriptions[messageType].Add(subscription);
            }
            else
            {
                _subscriptions.Add(messageType, new List<ISubscription<TMessage>> { subscription });
            }

            return subscription;
        }

        /// <summary>
        /// Does nothing if no list exists for the type or the subscription is not in it. An emptied
        /// list stays in the dictionary.
        /// </summary>
        public void UnSubscribe<TMessage>(ISubscription<TMessage> subscription) where TMessage : IMessage
        {
            var messageType = typeof(TMessage);

            if (_subscriptions.ContainsKey(messageType))
            {
                _subscriptions[messageType].Remove(subscription);
            }
        }

        public void ClearAllSubscriptions()
        {
            ClearAllSubscriptions(null);
        }

        /// <summary>
        /// A null exceptMessages clears every type. Otherwise it clears every type except the ones
        /// listed.
        /// </summary>
        public void ClearAllSubscriptions(Type[] exceptMessages)
        {
            // Enumerates a copy because entries are removed from the live dictionary inside the
            // loop.
            foreach (var subscription in new Dictionary<Type, IList>(_subscriptions))
            {
                var clear = true;

                if (exceptMessages != null)
                {
                    clear = !exceptMessages.Contains(subscription.Key);
                }

                if (clear)
                {
                    // Removes the key/value pair through the dictionary's collection interface, so
                    // it is removed only when both the key and the stored list match.
                    _subscriptions.Remove(subscription);
                }
            }
        }
        #endregion Event Handling
    }  
}
