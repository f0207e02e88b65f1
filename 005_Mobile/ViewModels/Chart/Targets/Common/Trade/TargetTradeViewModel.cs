using System;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Mobile.Analytics;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade
{
    /// <summary>
    /// Trading a target's symbol from its sheet: the button of the side the target asks for with its moving price, a size,
    /// and the target's levels as protections; a tap or a double tap, as quick trade is set, sends the market order (with
    /// quick trade off a tap opens the new order screen).
    /// </summary>
    public sealed class TargetTradeViewModel : ViewModelBase, ITargetTradeViewModel, IDisposable
    {
        private readonly SymbolQuotesFeed _feed;
        private readonly TargetTradeProtectionsViewModel _protections;
        private readonly ISymbolQuickTradeViewModel _trade;
        private readonly SymbolOverviewServices _services;

        public TargetTradeViewModel(ISymbol symbol, TradeSide tradeSide, decimal takeProfit, decimal stopLoss, SymbolOverviewServices services)
        {
            _feed = new SymbolQuotesFeed(services.QuoteSource, symbol.Name);
            _protections = new TargetTradeProtectionsViewModel(tradeSide, takeProfit, stopLoss, symbol.Digits, _feed.Quotes, services.DialogService);
            var size = services.CreateTradeSize(symbol);
            SizeViewModel = size;
            IsRising = tradeSide == TradeSide.Buy;
            _services = services;
            _trade = services.CreateQuickTrade(symbol, _feed.Quotes, size, _ => _protections.Levels());
        }

        public ISizeViewModelWithDescription SizeViewModel { get; }

        public ITargetTradeProtectionsViewModel ProtectionsViewModel => _protections;

        public ISymbolQuotesViewModel QuotesViewModel => _feed.Quotes;

        public bool? IsRising { get; }

        /// <summary>As the quick trade settings are when the buttons are bound.</summary>
        public TapTradeMode TapTradeMode => _services.TapTradeMode;

        public IMobileCommand SellSingleTapCommand => _trade.SellCommand;

        public IMobileCommand SellDoubleTapCommand => _trade.SellDoubleTapCommand;

        public IMobileCommand BuySingleTapCommand => _trade.BuyCommand;

        public IMobileCommand BuyDoubleTapCommand => _trade.BuyDoubleTapCommand;

        public void Dispose()
        {
            _feed.Dispose();
            _protections.Dispose();
        }
    }
}
