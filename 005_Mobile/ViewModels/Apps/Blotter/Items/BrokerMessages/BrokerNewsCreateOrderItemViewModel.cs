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
        public BrokerNewsCreateOrderItemViewModel(IBrokerMessageCreateNewOrderItem item, IMobileCommand showDetailsCommand)
            : base(item, item.Title)
        {
            Summary = BrokerMessageText.Summarize(item.HtmlDescription);
            ImageViewModel = new BlotterImageViewModel(item.ImageUrl);
            ShowDetailsCommand = showDetailsCommand;
        }

        public string Summary { get; }

        public IBlotterImageViewModel ImageViewModel { get; }

        public IMobileCommand ShowDetailsCommand { get; }

        public bool IsSymbolApplicable => TradeViewModel != null;

        public IBlotterTradeViewModel TradeViewModel => null;

        public bool IsInVisibleArea { get; set; }
    }
}
