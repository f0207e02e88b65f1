// Stand-in for MvvmCross: a CollectionChanged subscription that does not keep the handler's owner alive.
using System;
using System.Collections.Specialized;
using System.Reflection;

namespace MvvmCross.Platform.WeakSubscription
{
    public sealed class MvxNotifyCollectionChangedEventSubscription : IDisposable
    {
        private readonly WeakReference _source;
        private readonly WeakReference _handlerTarget;
        private readonly MethodInfo _handlerMethod;
        private readonly EventHandler<NotifyCollectionChangedEventArgs> _staticHandler;
        private NotifyCollectionChangedEventHandler _ownHandler;

        public MvxNotifyCollectionChangedEventSubscription(INotifyCollectionChanged source, EventHandler<NotifyCollectionChangedEventArgs> eventHandler)
        {
            _source = new WeakReference(source);
            if (eventHandler.Target == null)
            {
                _staticHandler = eventHandler;
            }
            else
            {
                _handlerTarget = new WeakReference(eventHandler.Target);
                _handlerMethod = eventHandler.Method;
            }

            _ownHandler = OnSourceEvent;
            source.CollectionChanged += _ownHandler;
        }

        private void OnSourceEvent(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (_staticHandler != null)
            {
                _staticHandler(sender, e);
                return;
            }

            object target = _handlerTarget.Target;
            if (target == null)
            {
                Dispose();
                return;
            }

            _handlerMethod.Invoke(target, new[] { sender, e });
        }

        public void Dispose()
        {
            if (_ownHandler != null && _source.Target is INotifyCollectionChanged source)
            {
                source.CollectionChanged -= _ownHandler;
            }

            _ownHandler = null;
        }
    }
}
