using System;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Mobile.Analytics;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    /// <summary>
    /// The trade an offer (a feed item, an Autochartist pattern) makes on a symbol: one side, its moving price and a size; a
    /// tap or a double tap, as quick trade is set, sends a market order with the offer's take profit while the price has not
    /// passed it (with quick trade off a tap opens the new order screen).
    /// </summary>
    public sealed class BlotterTradeViewModel : ViewModelBase, IBlotterTradeViewModel, IDisposable
    {
        private readonly ISymbolQuickTradeViewModel _trade;
        private readonly SymbolOverviewServices _services;
        private readonly SymbolQuotesFeed _feed;

        /// <summary>The trade at the symbol's moving price, followed from the quote source until disposed.</summary>
        public BlotterTradeViewModel(ISymbol symbol, TradeSide tradeSide, decimal? takeProfit, SymbolOverviewServices services)
            : this(symbol, tradeSide, takeProfit, new SymbolQuotesFeed(services.QuoteSource, symbol.Name), services)
        {
        }

        private BlotterTradeViewModel(ISymbol symbol, TradeSide tradeSide, decimal? takeProfit, SymbolQuotesFeed feed, SymbolOverviewServices services)
            : this(symbol, tradeSide, takeProfit, feed.Quotes, services)
        {
            _feed = feed;
        }

        public BlotterTradeViewModel(ISymbol symbol, TradeSide tradeSide, decimal? takeProfit, SymbolQuotesViewModel quotes, SymbolOverviewServices services)
        {
            TradeSide = tradeSide;
            QuotesViewModel = quotes;
            _services = services;
            var size = services.CreateTradeSize(symbol);
            SizeViewModel = size;
            _trade = services.CreateQuickTrade(symbol, quotes, size, side =>
                (takeProfit.HasValue && TradeLevels.IsUsable(takeProfit.Value, true, side, quotes) ? takeProfit : null, null));
        }

        public TradeSide TradeSide { get; }

        public ISizeViewModelWithDescription SizeViewModel { get; }

        public IBlotterQuotesViewModel QuotesViewModel { get; }

        /// <summary>As the quick trade settings are when the buttons are bound.</summary>
        public TapTradeMode TapTradeMode => _services.TapTradeMode;

        public IMobileCommand SellSingleTapCommand => _trade.SellCommand;

        public IMobileCommand SellDoubleTapCommand => _trade.SellDoubleTapCommand;

        public IMobileCommand BuySingleTapCommand => _trade.BuyCommand;

        public IMobileCommand BuyDoubleTapCommand => _trade.BuyDoubleTapCommand;

        public void Dispose()
        {
            _feed?.Dispose();
        }
    }
}
