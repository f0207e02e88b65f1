using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Threading;

namespace Core.Framework.Extension.Extensions
{
    /// <summary>
    /// Raises an event's delegate when it has subscribers.
    /// </summary>
    public static class EventExtensions
    {
        public static void Raise(this Action handler)
        {
            handler?.Invoke();
        }

        public static void Raise<T>(this Action<T> handler, T argument)
        {
            handler?.Invoke(argument);
        }

        public static void Raise<T1, T2>(this Action<T1, T2> handler, T1 argument1, T2 argument2)
        {
            handler?.Invoke(argument1, argument2);
        }

        public static void Raise<T1, T2, T3>(this Action<T1, T2, T3> handler, T1 argument1, T2 argument2, T3 argument3)
        {
            handler?.Invoke(argument1, argument2, argument3);
        }
    
        /// <summary>Raises an event that names no sender.</summary>
        public static void Raise(this EventHandler handler)
        {
            handler?.Invoke(null, EventArgs.Empty);
        }

        public static void Raise(this EventHandler handler, object sender)
        {
            handler?.Invoke(sender, EventArgs.Empty);
        }

        public static void Raise(this EventHandler handler, object sender, EventArgs args)
        {
            handler?.Invoke(sender, args);
        }

        public static void Raise<TArgs>(this EventHandler<TArgs> handler, object sender, TArgs args)
        {
            handler?.Invoke(sender, args);
        }

        /// <summary>Raises the event on the main thread; the task ends when the handlers have run.</summary>
        public static Task RaiseInMainThread<T>(this Action<T> handler, T argument, IMainThreadDispatcher dispatcher)
        {
            return dispatcher.ExecuteAsync(() => handler?.Invoke(argument));
        }

        /// <summary>A handler that does not keep its target alive: once the target is collected the handler does nothing.</summary>
        public static EventHandler AsWeak(this EventHandler handler)
        {
            if (handler.Target == null)
            {
                return handler;
            }

            var target = new WeakReference(handler.Target);
            var method = handler.Method;
            return (sender, args) =>
            {
                object alive = target.Target;
                if (alive != null)
                {
                    method.Invoke(alive, new[] { sender, args });
                }
            };
        }
    }
}
