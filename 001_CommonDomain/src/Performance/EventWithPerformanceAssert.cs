/*
 * Raises each handler in turn, timing it alone and writing a trace line with this event's name for
 * any that runs too long.
 */
using System;
using System.Diagnostics;

namespace Common.Domain.Performance
{
    /// <summary>
    /// Plain event that reports handlers running longer than the allowed time.
    /// </summary>
    public class EventWithPerformanceAssert
    {
        private static readonly TimeSpan _allowedDuration = TimeSpan.FromMilliseconds(100);
        private readonly string _name;

        public EventWithPerformanceAssert(string name)
        {
            _name = name;
        }

        public event Action Event;

        public void Raise()
        {
            // Copying to a local keeps a handler removed on another thread from making the null
            // check and the loop disagree.
            Action handlers = Event;
            if (handlers == null)
                return;

            foreach (Action handler in handlers.GetInvocationList())
            {
                var stopwatch = Stopwatch.StartNew();
                handler();
                // Strictly greater: 150 ms is traced, exactly 100 ms is not; an exception from a
                // handler still stops the ones after it.
                if (stopwatch.Elapsed > _allowedDuration)
                    Trace.WriteLine($"{_name}: handler {handler.Method.DeclaringType?.Name}.{handler.Method.Name} took {stopwatch.ElapsedMilliseconds} ms");
            }
        }
    }
}
