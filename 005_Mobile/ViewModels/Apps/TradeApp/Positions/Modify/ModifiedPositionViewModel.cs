using System;
using System.Globalization;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify
{
    /// <summary>
    /// The position on the modify screen: entry price, the price it would close at now and its net profit,
    /// following the quotes, and the margin it takes.
    /// </summary>
    public sealed class ModifiedPositionViewModel : ViewModelBase, IModifiedPositionViewModel
    {
        private readonly TradePosition _position;
        private readonly SymbolQuotesFeed _feed;
        private readonly DigitsInfo _digits;
        private readonly Func<decimal?> _margin;
        private readonly Func<decimal?> _profit;

        /// <param name="profit">The position's P&amp;L now, in the account's deposit currency; null while unknown.</param>
        public ModifiedPositionViewModel(TradePosition position, SymbolQuotesFeed feed, Func<decimal?> margin, Func<decimal?> profit)
        {
            _position = position;
            _feed = feed;
            _margin = margin;
            _profit = profit;
            _digits = position.Symbol.GetDigitsInfo();
            _feed.Changed += () => RaisePropertyChanged(string.Empty);
        }

        public string EntryPrice => _digits.FormatPrice(_position.EntryPrice);

        public string EstimatedClosePrice
        {
            get
            {
                Quote? close = _position.TradeSide == TradeSide.Buy ? _feed.Quotes.Bid : _feed.Quotes.Ask;
                return close.HasValue ? close.Value.GetFormattedPrice() : "-";
            }
        }

        public decimal? NetProfit => _profit();

        public string NetProfitText => NetProfit.HasValue ? NetProfit.Value.ToString("#,0.00", CultureInfo.CurrentCulture) : "-";

        public string MarginText => $"Margin {_margin()?.ToString("#,0.00", CultureInfo.CurrentCulture) ?? "-"}";
    }
}
