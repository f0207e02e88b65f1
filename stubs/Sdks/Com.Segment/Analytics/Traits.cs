// Stand-in for Segment's Traits (what is known about a user).
namespace Com.Segment.Analytics
{
    public sealed class Traits : ValueMap
    {
    }
}
