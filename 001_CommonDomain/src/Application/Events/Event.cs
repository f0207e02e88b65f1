using System;
using System.Collections.Generic;

namespace Common.Domain.Application.Events
{
    /// <summary>
    /// Listener-object event; listeners are called in the order they were added.
    /// </summary>
    public class Event<TListener> : IEvent<TListener> where TListener : class
    {
        private readonly object _sync = new object();
        private List<TListener> _listeners = new List<TListener>();

        public bool HasListeners => _listeners.Count > 0;

        public void AddListener(TListener listener, bool verifyListenerIsUnique = true)
        {
            lock (_sync)
            {
                if (verifyListenerIsUnique && _listeners.Contains(listener))
                    throw new InvalidOperationException("Listener is already added");
                _listeners = new List<TListener>(_listeners) { listener };
            }
        }

        public void RemoveListener(TListener listener)
        {
            lock (_sync)
            {
                var listeners = new List<TListener>(_listeners);
                listeners.Remove(listener);
                _listeners = listeners;
            }
        }

        public void Clear()
        {
            lock (_sync)
                _listeners = new List<TListener>();
        }

        /// <summary>
        /// Calls the action for a snapshot of the listeners, so listeners may add or remove
        /// themselves while it runs.
        /// </summary>
        public void ForEachListener(Action<TListener> action)
        {
            foreach (TListener listener in _listeners)
                action(listener);
        }
    }
}
