namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties
{
    /// <summary>
    /// One named value sent with an analytics event.
    /// </summary>
    public class AnalyticEventProperty
    {
        public AnalyticEventProperty(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }
}
