/*
 * Shows one pending order as a list row and keeps its distance to the market current. The row
 * opens its own quotes feed for the order's symbol. Each feed change raises a change for Distance,
 * so the view reads it again. Dispose unhooks and disposes that feed. The commands only forward to
 * the trade services: a cancel with false for a single tap, a cancel with true for a double tap,
 * or the modify screen.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Symbols.Info;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// A pending order's row; its distance to the market follows the symbol's quotes. A tap on the cross asks
    /// before cancelling, a double tap cancels at once; a tap on the row opens the order to modify it.
    /// </summary>
    public sealed class OrderViewModel : ViewModelBase, IOrderViewModel, IDisposable
    {
        private readonly TradeOrder _order;
        /// <summary>
        /// Created and disposed by this row.
        /// </summary>
        private readonly SymbolQuotesFeed _feed;

        public OrderViewModel(TradeOrder order, TradeServices services)
        {
            _order = order;
            _feed = new SymbolQuotesFeed(services.QuoteSource, order.Symbol.Name);
            _feed.Changed += OnQuotesChanged;
            FormattedSize = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<string>(services.FormatVolume(order.Symbol, order.Volume));
            // Set to tradable once; no code in this class changes it.
            SymbolStatus = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<ISymbolStatusViewModel>(new SymbolStatusViewModel(SymbolState.Tradable));
            OpenTime = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<DateTime?>(services.ToUserTime(order.OpenTimeUtc));
            CancelOrderSingleTapCommand = new MobileCommand(() => _ = services.CancelOrderAsync(order, false));
            CancelOrderDoubleTapCommand = new MobileCommand(() => _ = services.CancelOrderAsync(order, true));
            ModifyPendingOrderCommand = new MobileCommand(() => services.ModifyOrder(order));
        }

        public string SymbolName => _order.Symbol.Name;

        public IValueViewModel<string> FormattedSize { get; }

        public TradeSideAndOrderType TradeSideAndOrderType => new TradeSideAndOrderType(_order.TradeSide, _order.OrderType);

        public decimal? Distance
        {
            get
            {
                // Buy orders are measured against the ask and sell orders against the bid.
                Quote? market = _order.TradeSide == TradeSide.Buy ? _feed.Quotes.Ask : _feed.Quotes.Bid;
                if (!market.HasValue || !_order.Price.HasValue)
                {
                    // With no quote yet, or an order without a price, the row shows no distance.
                    return null;
                }

                // A price of 1.2050 against an ask of 1.2000, with a pip size of 0.0001, gives
                // 50.0. The result is rounded to one decimal.
                return Math.Round(Math.Abs(_order.Price.Value - market.Value.Price) / market.Value.DigitsInfo.PipSize, 1);
            }
        }

        public IValueViewModel<ISymbolStatusViewModel> SymbolStatus { get; }

        public IValueViewModel<DateTime?> OpenTime { get; }

        public IMobileCommand CancelOrderSingleTapCommand { get; }

        public IMobileCommand CancelOrderDoubleTapCommand { get; }

        public IMobileCommand ModifyPendingOrderCommand { get; }

        public void Dispose()
        {
            _feed.Changed -= OnQuotesChanged;
            _feed.Dispose();
        }

        private void OnQuotesChanged()
        {
            // Distance is computed on each read, so announcing the change is enough for the row to
            // refresh.
            RaisePropertyChanged(nameof(Distance));
        }
    }
}
