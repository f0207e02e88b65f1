using System;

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
    }
}
