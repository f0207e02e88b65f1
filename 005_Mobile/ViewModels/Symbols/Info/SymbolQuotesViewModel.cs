/*
 * Keeps the latest bid and ask of a symbol and, on each update, the direction each price moved
 * since the previous update. Spread and the bid/ask text are computed from the stored quotes when
 * read, so Update announces them after storing the new quotes.
 */
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>
    /// The last bid and ask of a symbol; each new price sets the direction it moved in.
    /// </summary>
    public sealed class SymbolQuotesViewModel : ViewModelBase, ISymbolQuotesViewModel, IBlotterQuotesViewModel
    {
        private Quote? _bid;
        private Quote? _ask;
        private TrendDirection _bidDirection;
        private TrendDirection _askDirection;

        public Quote? Bid => _bid;

        public Quote? Ask => _ask;

        public TrendDirection BidDirection => _bidDirection;

        public TrendDirection AskDirection => _askDirection;

        /// <summary>
        /// Gives the spread in pips to one decimal: bid 1.10000, ask 1.10015 and pip size 0.0001
        /// give 1.5. It shows a dash until both quotes exist.
        /// </summary>
        public string Spread => _bid.HasValue && _ask.HasValue
            ? ((_ask.Value.Price - _bid.Value.Price) / _bid.Value.DigitsInfo.PipSize).ToString("0.0")
            : "-";

        public string BidAskDescription => $"Bid {(_bid.HasValue ? _bid.Value.GetFormattedPrice() : "-")} / Ask {(_ask.HasValue ? _ask.Value.GetFormattedPrice() : "-")}";

        public void Update(Quote bid, Quote ask)
        {
            // Directions are worked out before the quotes are stored, because they compare against
            // the previous values.
            SetProperty(ref _bidDirection, Direction(_bid, bid), nameof(BidDirection));
            SetProperty(ref _askDirection, Direction(_ask, ask), nameof(AskDirection));
            SetProperty(ref _bid, bid, nameof(Bid));
            SetProperty(ref _ask, ask, nameof(Ask));
            RaisePropertyChanged(nameof(Spread));
            RaisePropertyChanged(nameof(BidAskDescription));
        }

        private static TrendDirection Direction(Quote? previous, Quote current)
        {
            // The first quote, or an unchanged price, gives no direction.
            if (!previous.HasValue || previous.Value.Price == current.Price)
            {
                return TrendDirection.None;
            }

            return current.Price > previous.Value.Price ? TrendDirection.Up : TrendDirection.Down;
        }
    }
}
