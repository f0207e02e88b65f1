// Stand-in for Segment's Properties (the values of one event).
namespace Com.Segment.Analytics
{
    public sealed class Properties : ValueMap
    {
    }
}
