/*
 * In-process publish/subscribe hub. Subscribe stores a Subscription in a list keyed by the exact
 * message type, and Publish looks up that list and calls each stored action synchronously, on the
 * caller's thread, in subscription order. PublishProgress, PublishFile and PublishMessage wrap
 * plain values in concrete message objects, so COM clients do not have to construct the messages
 * themselves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using LorvaTro.HostViewAdapter;

namespace LorvaTro
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), Guid("3C95CAB1-A643-4D27-B509-F783912E4160")]
    public class EventAggregator : IEventAggregator
    {

        /// <summary>
        /// Each value is a List&lt;ISubscription&lt;T&gt;&gt; for the key's type T. Lists that
        /// UnSubscribe leaves empty stay in the dictionary.
        /// </summary>
        private readonly IDictionary<Type, IList> _subscriptions = new Dictionary<Type, IList>();

        public void Publish<TMessage>(TMessage message) where TMessage : IMessage
        {
            if (message == null) throw new ArgumentNullException("message");

            // Matching uses the compile-time type argument, not the runtime type. For example,
            // Publish<IMessage>(progress) reaches only Subscribe<IMessage> handlers and not
            // Subscribe<ProgressMessage> ones.
            var type = typeof(TMessage);

            if (_subscriptions.ContainsKey(type))
            {
                // The list is copied first so that a handler can subscribe or unsubscribe during
                // delivery without changing the collection being enumerated.
                var subscriptions = new List<ISubscription<TMessage>>(_subscriptions[type].Cast<ISubscription<TMessage>>());
                foreach (var subscription in subscriptions)
                {
                    // An exception thrown by a handler propagates out of Publish, and the
                    // remaining handlers are not called.
                    subscription.Action.Invoke(message);
                }
            }
        }

        public void PublishProgress(string message, int percent, bool cancelling, bool completed, int increment)
        {
            ProgressMessage msg = new ProgressMessage(message, percent, cancelling, completed, increment);
            Publish(msg);
        }

        public void PublishFile(string xDoc)
        {
            XMLFile xmlfile = new XMLFile(xDoc);
            Publish(xmlfile);
        }

        public void PublishMessage(global::LorvaTro.HostViewAdapter.Message msg)
        {
            // The incoming message is copied field by field into a HostMessage, so subscribers
            // must register for HostMessage to receive it.
            HostMessage hostMessage = new HostMessage
                {
                    Data = msg.Data,
                    Description = msg.Description,
                    Detail = msg.Detail,
                    Field = msg.Field,
                    Severity = msg.Severity,
                    UniqueRecordIdentifier = msg.UniqueRecordIdentifier,
                    EmployeeName = msg.EmployeeName
                };

            Publish(hostMessage);
        }

        public ISubscription<TMessage> Subscribe<TMessage>(Action<TMessage> action) where TMessage : IMessage
        {
            var key = typeof(TMessage);
            var subscription = new Subscription<TMessage>(this, action);

            if (_subscriptions.ContainsKey(key))
            {
                _subscriptions[key].Add(subscription);
            }
            else
            {
                _subscriptions.Add(key, new List<ISubscription<TMessage>> { subscription });
            }
            return subscription;
        }

        public void UnSubscribe<TMessage>(ISubscription<TMessage> subscription) where TMessage : IMessage
        {
            var key = typeof(TMessage);
            // Removal is by equality. An unknown subscription or message type is ignored.
            if (_subscriptions.ContainsKey(key)) _subscriptions[key].Remove(subscription);
        }


        /// <summary>
        /// Provide a method to unsubscribe all events. This is supplied to allow screens to ensure that subscriptions are unhooked when navigating away.
        /// </summary>
        public void ClearAllSubscriptions()
        {
            ClearAllSubscriptions(null);
        }

        /// <summary>
        /// Provide a method to unsubscribe event subscribers whilst allowing exceptions. 
        /// This is supplied to allow screens to ensure that subscriptions are unhooked when navigating away from a controller.
        /// </summary>
        public void ClearAllSubscriptions(Type[] exceptMessages)
        {
            // Iterating over a copy lets entries be removed from the live dictionary inside the
            // loop. A null exceptMessages clears every message type.
            foreach (var item in new Dictionary<Type, IList>(_subscriptions))
            {
                bool allow = true;
                if (exceptMessages != null)
                {
                    allow = !exceptMessages.Contains(item.Key);
                }
                if (allow)
                {
                    _subscriptions.Remove(item);
                }
            }


        }
    }
}
