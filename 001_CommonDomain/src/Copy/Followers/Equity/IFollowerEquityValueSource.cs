using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.Equity
{
    /// <summary>
    /// Current equity of the follower; null while not known.
    /// </summary>
    public interface IFollowerEquityValueSource : IValueSource<decimal?>
    {
    }
}
