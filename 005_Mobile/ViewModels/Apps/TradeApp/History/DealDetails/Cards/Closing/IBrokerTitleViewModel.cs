/*
 * A broker's shown name and logo for a card's title.
 */
using Mobile.ViewModels.Accounts.Selector;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
    public interface IBrokerTitleViewModel
    {
        string BrokerName { get; }

        IBrokerLogoViewModel BrokerLogoViewModel { get; }
    }
}
