using System;
using System.Threading.Tasks;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
    /// <summary>
    /// A market order: fills at the side's current price (ask to buy, bid to sell); with the market range on, only
    /// within its range of the price shown.
    /// </summary>
    public sealed class NewMarketOrderTabWrapperViewModel : NewOrderTabViewModelBase, INewMarketOrderTabViewModelBase, IViewModel
    {
        public NewMarketOrderTabWrapperViewModel(ISymbol symbol, TradeSide tradeSide, SymbolQuotesViewModel quotes, Action<NewOrderRequest> send,
            TradeServices services, IMarketRangeViewModel marketRange)
            : base(symbol, tradeSide, quotes, send, services)
        {
            MarketRangeViewModel = marketRange;
            SymbolSelectorViewModel = new SingleSymbolSelectorViewModel(symbol);
            var bidAskDescription = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<string>(quotes.BidAskDescription);
            // The line follows the quotes, as the prices beside it do, and the protections' estimated prices the price it fills at.
            quotes.PropertyChanged += (sender, args) =>
            {
                bidAskDescription.Value = quotes.BidAskDescription;
                TakeProfitViewModel.Update();
                StopLossViewModel.Update();
            };
            ChangeHighLowDescriptionViewModel = bidAskDescription;
        }

        public override string Title => "Market";

        protected override OrderType OrderType => OrderType.Market;

        protected override decimal? EntryPrice => TradeSide == TradeSide.Buy ? SymbolQuotesViewModel.Ask?.Price : SymbolQuotesViewModel.Bid?.Price;

        protected override decimal? LimitRange => MarketRangeViewModel.IsEnabled ? MarketRangeViewModel.Value : (decimal?)null;

        protected override bool HasErrors => base.HasErrors || (MarketRangeViewModel.IsEnabled && MarketRangeViewModel.Errors.HasErrors);

        public Task Initialization => Task.CompletedTask;

        public SingleSymbolSelectorViewModel SymbolSelectorViewModel { get; }

        public IValueViewModel<string> ChangeHighLowDescriptionViewModel { get; }

        public string TabInfoMessage => SymbolQuotesViewModel.Bid.HasValue ? null : "No prices for this symbol yet.";

        public IMarketRangeViewModel MarketRangeViewModel { get; }

        public bool IsMarketRangeVisible => MarketRangeViewModel != null;
    }
}
