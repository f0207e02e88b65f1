/*
 * A row for one open position. Its net profit follows the symbol's quotes through a quote feed
 * that the row creates, subscribes to and disposes. Each quote change raises NetProfit and
 * NetProfitSign, which the close filter and the list listen for. The commands pass the position to
 * the services to close it, with or without asking, or to show its details.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Positions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Symbols.Info;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    /// <summary>
    /// An open position's row; its net profit follows the symbol's quotes. A tap on the cross asks before closing,
    /// a double tap closes at once.
    /// </summary>
    public sealed class PositionViewModel : ViewModelBase, IPositionViewModel, IDisposable
    {
        private readonly TradePosition _position;
        private readonly SymbolQuotesFeed _feed;
        private readonly ITradingService _trading;

        public PositionViewModel(TradePosition position, TradeServices services)
        {
            _position = position;
            _trading = services.Trading;
            // Each row owns its own feed, so Dispose must run when the row is removed from its
            // list.
            _feed = new SymbolQuotesFeed(services.QuoteSource, position.Symbol.Name);
            _feed.Changed += OnQuotesChanged;
            // The status is fixed at Tradable, and size and entry time are worked out once at
            // construction.
            SymbolStatus = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<ISymbolStatusViewModel>(new SymbolStatusViewModel(SymbolState.Tradable));
            FormattedSize = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<string>(services.FormatVolume(position.Symbol, position.Volume));
            EntryTime = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<DateTime?>(services.ToUserTime(position.OpenTimeUtc));
            // The close task is discarded. The boolean decides between asking first (false) and
            // closing at once (true).
            CloseSingleTapCommand = new MobileCommand(() => _ = services.ClosePositionAsync(position, false));
            CloseDoubleTapCommand = new MobileCommand(() => _ = services.ClosePositionAsync(position, true));
            ShowPositionDetailsCommand = new MobileCommand(() => services.ShowPosition(position));
        }

        public string SymbolName => _position.Symbol.Name;

        public IValueViewModel<ISymbolStatusViewModel> SymbolStatus { get; }

        public IValueViewModel<string> FormattedSize { get; }

        public TradeSide Side => _position.TradeSide;

        public decimal Price => _position.EntryPrice;

        public IValueViewModel<DateTime?> EntryTime { get; }

        /// <summary>
        /// Without a profit value this reads 0, so the position counts as profitable in the close
        /// filter.
        /// </summary>
        public decimal NetProfit => _trading.Profit(_position) ?? 0m;

        /// <summary>
        /// Follows NetProfit: 12.5 gives Positive, -3 gives Negative, and no value gives Zero.
        /// </summary>
        public ProfitSign NetProfitSign => NetProfit > 0 ? ProfitSign.Positive : NetProfit < 0 ? ProfitSign.Negative : ProfitSign.Zero;

        public IMobileCommand CloseSingleTapCommand { get; }

        public IMobileCommand CloseDoubleTapCommand { get; }

        public IMobileCommand ShowPositionDetailsCommand { get; }

        /// <summary>
        /// Unsubscribing before disposing the feed stops late quote events from reaching this row.
        /// </summary>
        public void Dispose()
        {
            _feed.Changed -= OnQuotesChanged;
            _feed.Dispose();
        }

        /// <summary>
        /// Only the two profit properties depend on the quotes, so only they are raised.
        /// </summary>
        private void OnQuotesChanged()
        {
            RaisePropertyChanged(nameof(NetProfit));
            RaisePropertyChanged(nameof(NetProfitSign));
        }
    }
}
