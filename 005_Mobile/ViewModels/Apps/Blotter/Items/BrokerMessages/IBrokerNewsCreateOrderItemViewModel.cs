using Mobile.ViewModels.Apps.Blotter.Items;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages
{
    /// <summary>
    /// A message of the broker that offers a trade.
    /// </summary>
    public interface IBrokerNewsCreateOrderItemViewModel : IBrokerNewsItemViewModel, IVisibleAreaAware
    {
        bool IsSymbolApplicable { get; }

        IBlotterTradeViewModel TradeViewModel { get; }
    }
}
