using Common.Domain.ValueSources;

namespace Common.Domain.Account
{
    /// <summary>
    /// Whether the ribbon over the main screen is shown for the current account.
    /// </summary>
    public interface ICurrentAccountRibbonVisibilityValueSource : IValueSource<bool>
    {
    }
}
