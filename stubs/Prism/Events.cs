// Stand-in for Prism's event aggregator (Microsoft.Practices.Prism.Events), which no registry serves.
// Only what the library calls: one event object per event type, subscribe, unsubscribe and publish.
// There is no UI thread here, so subscribers always run on the publishing thread.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.Events
{
    /// <summary>
    /// The thread a subscriber runs on.
    /// </summary>
    public enum ThreadOption
    {
        PublisherThread,
        UIThread,
        BackgroundThread
    }

    /// <summary>
    /// Hands out the events of an application.
    /// </summary>
    public interface IEventAggregator
    {
        /// <summary>
        /// Gets the one instance of the event type.
        /// </summary>
        TEvent GetEvent<TEvent>() where TEvent : new();
    }

    /// <summary>
    /// Keeps one event object per event type.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, object> _events = new Dictionary<Type, object>();

        /// <summary>
        /// Gets the one instance of the event type, made on first use.
        /// </summary>
        public TEvent GetEvent<TEvent>() where TEvent : new()
        {
            lock (_events)
            {
                object existing;
                if (!_events.TryGetValue(typeof(TEvent), out existing))
                {
                    existing = new TEvent();
                    _events.Add(typeof(TEvent), existing);
                }
                return (TEvent)existing;
            }
        }
    }

    /// <summary>
    /// An event with a payload of type T.
    /// </summary>
    public class CompositePresentationEvent<T>
    {
        private readonly List<Action<T>> _subscribers = new List<Action<T>>();

        /// <summary>
        /// Adds a subscriber; it is always held by a strong reference.
        /// </summary>
        public void Subscribe(Action<T> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            lock (_subscribers)
            {
                _subscribers.Add(action);
            }
        }

        /// <summary>
        /// Removes a subscriber.
        /// </summary>
        public void Unsubscribe(Action<T> action)
        {
            lock (_subscribers)
            {
                _subscribers.Remove(action);
            }
        }

        /// <summary>
        /// Calls every subscriber present when the call starts.
        /// </summary>
        public void Publish(T payload)
        {
            Action<T>[] current;
            lock (_subscribers)
            {
                current = _subscribers.ToArray();
            }
            foreach (var action in current)
            {
                action(payload);
            }
        }
    }
}
