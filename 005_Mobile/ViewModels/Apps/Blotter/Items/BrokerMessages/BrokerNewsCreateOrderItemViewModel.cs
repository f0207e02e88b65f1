using Common.Domain.Blotter.Events.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages
{
    /// <summary>
    /// A message of the broker that offers a trade on a symbol; the trade shows only where the quick
    /// trade can place it.
    /// </summary>
    public sealed class BrokerNewsCreateOrderItemViewModel : BlotterItemViewModelBase, IBrokerNewsCreateOrderItemViewModel
    {
        private readonly BlotterTradeViewModel _trade;

        public BrokerNewsCreateOrderItemViewModel(IBrokerMessageCreateNewOrderItem item, IMobileCommand showDetailsCommand, BlotterTradeViewModel trade)
            : base(item, item.Title)
        {
            _trade = trade;
            Summary = BrokerMessageText.Summarize(item.HtmlDescription);
            ImageViewModel = new BlotterImageViewModel(item.ImageUrl);
            ShowDetailsCommand = showDetailsCommand;
        }

        public string Summary { get; }

        public IBlotterImageViewModel ImageViewModel { get; }

        public IMobileCommand ShowDetailsCommand { get; }

        public bool IsSymbolApplicable => TradeViewModel != null;

        /// <summary>The proposed order: its side on the message's symbol; null where the account has no such symbol.</summary>
        public IBlotterTradeViewModel TradeViewModel => _trade;

        public bool IsInVisibleArea { get; set; }

        public override void Dispose()
        {
            base.Dispose();
            _trade?.Dispose();
        }
    }
}
