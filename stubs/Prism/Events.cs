// Stand-in for Prism 4's events (Microsoft.Practices.Prism.Events): only the members that ObnoNix calls.
namespace Microsoft.Practices.Prism.Events
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Hands out one shared event per event type.
    /// </summary>
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : new();
    }

    /// <summary>
    /// Keeps the events that have been asked for, one per type.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, object> events = new Dictionary<Type, object>();

        public TEventType GetEvent<TEventType>() where TEventType : new()
        {
            lock (this.events)
            {
                object existing;
                if (!this.events.TryGetValue(typeof(TEventType), out existing))
                {
                    existing = new TEventType();
                    this.events.Add(typeof(TEventType), existing);
                }

                return (TEventType)existing;
            }
        }
    }

    /// <summary>
    /// An event that reaches every subscriber on the publisher's thread.
    /// </summary>
    /// <typeparam name="TPayload">The type of the value published.</typeparam>
    public class CompositePresentationEvent<TPayload>
    {
        private readonly List<Action<TPayload>> subscribers = new List<Action<TPayload>>();

        /// <summary>
        /// Adds a subscriber. ObnoNix always asks to keep the subscriber alive, so every
        /// subscriber is held by a strong reference.
        /// </summary>
        public void Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive)
        {
            lock (this.subscribers)
            {
                this.subscribers.Add(action);
            }
        }

        public void Publish(TPayload payload)
        {
            Action<TPayload>[] current;
            lock (this.subscribers)
            {
                current = this.subscribers.ToArray();
            }

            foreach (Action<TPayload> action in current)
            {
                action(payload);
            }
        }
    }
}
