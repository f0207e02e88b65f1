/*
 * Builds the display strings for an open position's five detail cards from the position, the
 * symbol's quote feed and the trading service. Every property is computed when read, so a change
 * on either source sends one "all properties changed" notice and the view rereads everything.
 * Unrealized values come from ITradingService.Profit. Realized values add up the NetProfit of the
 * deals tied to this position. The profit card's interface is implemented explicitly, so the same
 * names give unrealized results on one card and realized results on the other. Prices, pips and
 * money use the helpers at the end.
 */
using System;
using System.Globalization;
using System.Linq;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify
{
    /// <summary>
    /// The detail cards of an open position: what it is, its protections and their distance, its unrealized
    /// result following the quotes, the result its partial closes realized, and its comment. The account's
    /// positions carry no swaps or commissions, so those rows stay hidden.
    /// </summary>
    public sealed class PositionCardsViewModel : ViewModelBase, IPositionDetailsInfoCardViewModel, IPositionDetailsProtectionsCardViewModel,
        IPositionDetailsUnrealizedPnLCardViewModel, IPositionDetailsProfitCardViewModel, IPositionDetailsAdditionalInfoCardViewModel
    {
        private readonly TradePosition _position;
        private readonly SymbolQuotesFeed _feed;
        private readonly ITradingService _trading;
        private readonly Func<DateTime, DateTime> _toUserTime;
        /// <summary>
        /// Taken once from the symbol. It sets price formatting and the pip size used for
        /// distances.
        /// </summary>
        private readonly DigitsInfo _digits;

        /// <param name="leverage">The account's leverage, as "1:100".</param>
        public PositionCardsViewModel(TradePosition position, SymbolQuotesFeed feed, ITradingService trading, Func<DateTime, DateTime> toUserTime,
            string leverage)
        {
            Leverage = leverage;
            _position = position;
            _feed = feed;
            _trading = trading;
            _toUserTime = toUserTime;
            _digits = position.Symbol.GetDigitsInfo();
            // An empty property name means every property changed, so any quote or trading change
            // refreshes all cards.
            _feed.Changed += () => RaisePropertyChanged(string.Empty);
            _trading.Changed += () => RaisePropertyChanged(string.Empty);
        }

        public string PositionIdString => _position.Id.ToString(CultureInfo.InvariantCulture);

        public string SymbolTitle => MobileStrings.Symbol;

        public string SymbolName => _position.Symbol.Name;

        public string QuantityTitle => MobileStrings.Size;

        /// <summary>
        /// "#,0.##" shows at most two decimals. In an English culture, 1234.5 reads "1,234.5" and
        /// 10 reads "10".
        /// </summary>
        public string Quantity => _position.Volume.ToString("#,0.##", CultureInfo.CurrentCulture);

        public string OpenDateTime => Time(_position.OpenTimeUtc);

        public string EntryPrice => _digits.FormatPrice(_position.EntryPrice);

        /// <summary>
        /// Worked out from the live position list, so the card shows "Closed" once the Id leaves
        /// it.
        /// </summary>
        public string Status => _trading.Positions.Any(p => p.Id == _position.Id) ? "Open" : "Closed";

        public string Leverage { get; }

        public string TradeSide => _position.TradeSide == Common.Domain.Traders.TradeSide.Buy ? MobileStrings.Buy : MobileStrings.Sell;

        /// <summary>
        /// The latest close time among this position's deals, or the open time when it has none.
        /// </summary>
        public string LastUpdateDateTime => Time(_trading.Deals.Where(d => d.PositionId == _position.Id).Select(d => d.CloseTimeUtc).DefaultIfEmpty(_position.OpenTimeUtc).Max());

        public string StopLoss => Price(_position.StopLoss);

        public string StopLossDistancePipsTitle => "Distance, pips";

        public string DistanceInPipsForStopLoss => Distance(_position.StopLoss);

        public string TakeProfit => Price(_position.TakeProfit);

        public string TakeProfitDistancePipsTitle => "Distance, pips";

        public string DistanceInPipsForTakeProfit => Distance(_position.TakeProfit);

        public string UnrealizedSwapsTitle => "Swaps";

        /// <summary>
        /// The swap and commission rows always read zero, shown as "0.00" in an English culture.
        /// </summary>
        public string Swap => Money(0m);

        public string BrokerCommission => Money(0m);

        public string FollowerCommission => Money(0m);

        public string PartnerCommission => Money(0m);

        public string PnlConversionFee => Money(0m);

        public string GrossProfitTitle => MobileStrings.UnrealizedPnL;

        public string GrossProfit => Unrealized();

        public string NetProfitTitle => MobileStrings.NetPL;

        /// <summary>
        /// Net equals gross here, because no swaps or commissions are added.
        /// </summary>
        public string NetProfit => Unrealized();

        public bool IsSwapVisible => false;

        public bool IsCommissionsVisible => false;

        /// <summary>
        /// Reached only through IPositionDetailsProfitCardViewModel, and the realized card uses
        /// these members.
        /// </summary>
        string IPositionDetailsProfitCardViewModel.RealizedSwapsTitle => "Swaps";

        string IPositionDetailsProfitCardViewModel.GrossProfitTitle => MobileStrings.RealizedPL;

        string IPositionDetailsProfitCardViewModel.GrossProfit => Money(Realized());

        string IPositionDetailsProfitCardViewModel.NetProfitTitle => MobileStrings.NetPL;

        string IPositionDetailsProfitCardViewModel.NetProfit => Money(Realized());

        public string Label => "-";

        public string Comment => string.IsNullOrEmpty(_position.Comment) ? "-" : _position.Comment;

        public string Channel => "-";

        public bool IsChannelVisible => false;

        private decimal Realized()
        {
            // The sum of the NetProfit of all deals tied to this position. A position with no
            // deals gives 0.
            return _trading.Deals.Where(d => d.PositionId == _position.Id).Sum(d => d.NetProfit);
        }

        private string Unrealized()
        {
            // A null result, for example with no usable price, shows "-" instead of zero.
            decimal? profit = _trading.Profit(_position);
            return profit.HasValue ? Money(profit.Value) : "-";
        }

        private string Distance(decimal? protection)
        {
            // Buys are measured against the bid and sells against the ask. With a stop of 1.1050,
            // a bid of 1.1000 and a pip size of 0.0001, this shows "50.0". Without a protection or
            // a quote, it shows "-".
            Quote? market = _position.TradeSide == Common.Domain.Traders.TradeSide.Buy ? _feed.Quotes.Bid : _feed.Quotes.Ask;
            return protection.HasValue && market.HasValue
                ? (Math.Abs(protection.Value - market.Value.Price) / _digits.PipSize).ToString("0.0", CultureInfo.CurrentCulture)
                : "-";
        }

        private string Price(decimal? price)
        {
            // A missing protection shows as "-".
            return price.HasValue ? _digits.FormatPrice(price.Value) : "-";
        }

        private static string Money(decimal value)
        {
            // Always two decimals with group separators. 1234.5 becomes "1,234.50" in an English
            // culture.
            return value.ToString("#,0.00", CultureInfo.CurrentCulture);
        }

        private string Time(DateTime utc)
        {
            // The UTC time is converted by the injected function and shown in the culture's short
            // date and time pattern.
            return _toUserTime(utc).ToString("g", CultureInfo.CurrentCulture);
        }
    }
}
