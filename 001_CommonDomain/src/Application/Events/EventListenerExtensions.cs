namespace Common.Domain.Application.Events
{
    public static class EventListenerExtensions
    {
        /// <summary>
        /// Adds the listener once: a listener already added is removed first, so calling this on
        /// every attach never adds it twice.
        /// </summary>
        public static void RemoveAndAddListener<TListener>(this IEvent<TListener> @event, TListener listener)
        {
            @event.RemoveListener(listener);
            @event.AddListener(listener);
        }
    }
}
