/*
 * Contract for one account entry in the account picker: its titles, a short details line, the live
 * and swap-free flags, and the broker logo.
 */
namespace Mobile.ViewModels.Accounts.Selector
{
    public interface ILinkedAccountViewModel
    {
        string Title { get; }

        string TitleWithBrokerName { get; }

        string ShortDetailsText { get; }

        bool IsLive { get; }

        bool IsSwapFree { get; }

        IBrokerLogoViewModel BrokerLogoViewModel { get; }
    }
}
