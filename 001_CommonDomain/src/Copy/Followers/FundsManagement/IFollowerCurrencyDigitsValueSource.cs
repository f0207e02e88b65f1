using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.FundsManagement
{
    /// <summary>
    /// Digits of the follower's deposit currency; null while not known.
    /// </summary>
    public interface IFollowerCurrencyDigitsValueSource : IValueSource<int?>
    {
    }
}
