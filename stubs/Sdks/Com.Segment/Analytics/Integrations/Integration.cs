// Stand-in for Segment's Integration and its Factory.
namespace Com.Segment.Analytics.Integrations
{
    public abstract class Integration : Java.Lang.Object
    {
        public abstract class Factory : Java.Lang.Object
        {
            public abstract string Key { get; }
        }
    }
}
