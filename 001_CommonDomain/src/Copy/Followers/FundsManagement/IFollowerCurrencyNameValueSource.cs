using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.FundsManagement
{
    /// <summary>
    /// Deposit currency of the follower's parent account; null until first known.
    /// </summary>
    public interface IFollowerCurrencyNameValueSource : IValueSource<string>
    {
    }
}
