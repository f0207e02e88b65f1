using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details
{
    /// <summary>
    /// The whole text of a message that offers a trade; the trade is offered only for a symbol the
    /// current account can trade.
    /// </summary>
    public sealed class CreateOrderHtmlViewModel : ShowAffectedSymbolsHtmlViewModel
    {
        public CreateOrderHtmlViewModel(string html, IBlotterTradeViewModel tradeViewModel, IMobileCommand showAffectedSymbolsCommand)
            : base(html, showAffectedSymbolsCommand)
        {
            TradeViewModel = tradeViewModel;
        }

        public IBlotterTradeViewModel TradeViewModel { get; }

        public bool IsSymbolApplicable => TradeViewModel != null;
    }
}
