using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.Context
{
    /// <summary>
    /// Listeners told in the order they were added; a listener added with notifyNow is told at once as well.
    /// </summary>
    public sealed class ListenerEvent<TListener> where TListener : class
    {
        private readonly List<TListener> _listeners = new List<TListener>();
        private readonly Action<TListener> _notify;

        public ListenerEvent(Action<TListener> notify)
        {
            _notify = notify;
        }

        public void AddListener(TListener listener, bool notifyNow = false)
        {
            if (!_listeners.Contains(listener))
            {
                _listeners.Add(listener);
            }

            if (notifyNow)
            {
                _notify(listener);
            }
        }

        public void RemoveListener(TListener listener)
        {
            _listeners.Remove(listener);
        }

        public void Raise()
        {
            foreach (var listener in _listeners.ToArray())
            {
                _notify(listener);
            }
        }
    }
}
