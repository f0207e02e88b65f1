/*
 * Base for objects that report readiness. Subclasses set IsReady, and observers learn of changes
 * through three C# events and a collection of listener objects. ThreadKind is stored for
 * subclasses and is not used here.
 */
using System;
using Common.Domain.Application.Events;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Application.Ready
{
    /// <summary>
    /// Keeps a ready flag; setting it to a new value raises IsReadyChanged, then Ready or NotReady,
    /// then the listener event.
    /// </summary>
    public abstract class ReadyStatusProviderBase : IReadyStatusProviderExtended
    {
        private readonly Event<IIsReadyChangedListener> _isReadyChangedEvent = new Event<IIsReadyChangedListener>();
        private bool _isReady;

        /// <summary>
        /// Without an argument the kind is ThreadKind.Any.
        /// </summary>
        protected ReadyStatusProviderBase() : this(ThreadKind.Any)
        {
        }

        protected ReadyStatusProviderBase(ThreadKind threadKind)
        {
            ThreadKind = threadKind;
        }

        protected ThreadKind ThreadKind { get; }

        public event Action IsReadyChanged;

        public event Action Ready;

        public event Action NotReady;

        public IEvent<IIsReadyChangedListener> IsReadyChangedEvent => _isReadyChangedEvent;

        public bool IsReady
        {
            get => _isReady;
            protected set
            {
                // Setting the same value raises nothing, so every notification marks a real
                // change.
                if (_isReady == value)
                    return;
                _isReady = value;
                IsReadyChanged?.Invoke();
                if (value)
                    Ready?.Invoke();
                else
                    NotReady?.Invoke();
                // Listener objects are told last, after all three events, and receive this
                // provider.
                _isReadyChangedEvent.ForEachListener(l => l.OnIsReadyChanged(this));
            }
        }
    }
}
