/*
 * Presents a closed deal's details card by card, with one object serving as every card; ToCardSet
 * hands the same instance out for each slot. Most values are formatted from the deal on each read,
 * and the rest are fixed placeholders or hidden rows for data the deal does not carry. Times go
 * through the given user-time converter and the total volume through the given currency converter.
 * The info card lists the position's other deals, each opening its own details through the given
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Info;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Price;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.ResultsAndFee;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Symbol;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Time;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Total;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Volume;
using Mobile.ViewModels.Apps.TradeApp.History.Offsets;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails
{
    /// <summary>
    /// The cards of a closing deal held by the account: its symbol and directions, sizes, prices, times, result
    /// and info (with the other deals that closed the same position, each opening its own details). The account's
    /// deals carry no swaps, commissions or fees, so those rows stay hidden.
    /// </summary>
    public sealed class DealCardsViewModel : ViewModelBase, IDealDetailsSymbolCardViewModel, IDealDetailsVolumeCardViewModel,
        IDealDetailsPriceCardViewModel, IDealDetailsTimeCardViewModel, IDealDetailsResultsAndFeeCardViewModel, IDealDetailsTotalCardViewModel,
        IDealDetailsInfoCardViewModel
    {
        private readonly TradeDeal _deal;
        private readonly DigitsInfo _digits;
        private readonly Func<DateTime, DateTime> _toUserTime;
        private readonly Func<decimal, decimal?> _inDepositCurrency;

        /// <param name="inDepositCurrency">An amount in the symbol's quote currency set by the deal's entry, in the account's deposit currency
        /// at the entry's rate; null while unknown.</param>
        public DealCardsViewModel(TradeDeal deal, IEnumerable<TradeDeal> samePositionDeals, Action<long> openDeal, Func<DateTime, DateTime> toUserTime,
            Func<decimal, decimal?> inDepositCurrency)
        {
            _inDepositCurrency = inDepositCurrency;
            _deal = deal;
            // The other deals of the same position; when this deal is the only one, the list is
            // empty and hidden.
            ClosingDealsViewModel = new DealOffsetsViewModel(samePositionDeals.Where(d => d.Id != deal.Id)
                .Select(d => (IDealOffsetViewModel)new DealOffsetViewModel(d.Id, openDeal)).ToArray());
            // Always empty here.
            ClosedByDealsViewModel = new DealOffsetsViewModel(new IDealOffsetViewModel[0]);
            _toUserTime = toUserTime;
            _digits = deal.Symbol.GetDigitsInfo();
            // Never executable, so tapping the entry price does nothing.
            EntryPriceClickCommand = new MobileCommand(() => { }, () => false);
        }

        public DealDetailsViewModel.CardSet ToCardSet()
        {
            return new DealDetailsViewModel.CardSet { Symbol = this, Volume = this, Price = this, Time = this, ResultsAndFee = this, Total = this, Info = this };
        }

        public string SymbolNameTitle => MobileStrings.Symbol;

        public string SymbolName => _deal.Symbol.Name;

        public string SymbolDescriptionTitle => MobileStrings.SymbolDescription;

        public string SymbolDescription => _deal.Symbol.Description;

        public string OpeningDirection => Side(_deal.TradeSide);

        /// <summary>
        /// The side that closes the position, opposite to the deal's own side.
        /// </summary>
        public string ClosingDirection => Side(_deal.TradeSide == TradeSide.Buy ? TradeSide.Sell : TradeSide.Buy);

        public bool IsClosingDirectionVisible => true;

        public string RequestedSizeTitle => MobileStrings.Size;

        public string RequestedSizeValue => Amount(_deal.Volume);

        public string FilledSizeTitle => MobileStrings.Size;

        public string FilledSizeValue => Amount(_deal.Volume);

        public string OpeningSizeTitle => MobileStrings.Size;

        public string OpeningSizeValue => Amount(_deal.Volume);

        /// <summary>
        /// Volume times closing price; this row and the next stay hidden.
        /// </summary>
        public string FilledUsdVolume => Money(_deal.Volume * _deal.ClosePrice);

        public string ClosingUsdVolume => Money(_deal.Volume * _deal.ClosePrice);

        /// <summary>
        /// The closing side's volume: a position opened by selling closes with a buy. So a sell
        /// deal of 3 shows 3 here and 0 as sold.
        /// </summary>
        public string ClientBuysVolume => Amount(_deal.TradeSide == TradeSide.Sell ? _deal.Volume : 0m);

        public string ClientSellsVolume => Amount(_deal.TradeSide == TradeSide.Buy ? _deal.Volume : 0m);

        public bool AreUsdVolumesVisible => false;

        public bool AreBuySellFieldsVisible => false;

        public string OpeningPrice => _digits.FormatPrice(_deal.EntryPrice);

        public string ClosingPrice => _digits.FormatPrice(_deal.ClosePrice);

        /// <summary>
        /// Hidden, and it repeats the closing price.
        /// </summary>
        public string SpotPrice => _digits.FormatPrice(_deal.ClosePrice);

        public string EntryPrice => _digits.FormatPrice(_deal.EntryPrice);

        public bool IsClosingPriceVisible => true;

        public bool IsSpotPriceVisible => false;

        public bool IsEntryPriceVisible => true;

        public IMobileCommand EntryPriceClickCommand { get; }

        public string OpeningTime => Time(_deal.OpenTimeUtc);

        /// <summary>
        /// The execution and matching rows show the closing time but stay hidden.
        /// </summary>
        public string ExecutionTime => Time(_deal.CloseTimeUtc);

        public string MatchingTime => Time(_deal.CloseTimeUtc);

        public string ClosingTime => Time(_deal.CloseTimeUtc);

        public bool IsExecutionTimeVisible => false;

        public bool IsMatchingTimeVisible => false;

        public bool IsClosingTimeVisible => true;

        public string RealizedSwapsTitle => "Swaps";

        public string RealizedSwaps => Money(0m);

        public string RealizedBrokerCommission => Money(0m);

        public string RealizedPartnerCommission => Money(0m);

        public string RealizedCopyTradingCommission => Money(0m);

        public string RealizedCurrencyConversionFee => Money(0m);

        /// <summary>
        /// Equal to the net figure, because no swaps or fees are added.
        /// </summary>
        public string GrossRealizedPnL => Money(_deal.NetProfit);

        public string NetRealizedPnL => Money(_deal.NetProfit);

        public bool AreSwapsVisible => false;

        public bool AreCommissionsAndFeesVisible => false;

        public TradeSide Direction => _deal.TradeSide;

        public string DirectionString => Side(_deal.TradeSide);

        public string Quantity => Amount(_deal.Volume);

        /// <summary>
        /// Volume times entry price, converted: 10,000 at 1.1 is 11,000 in the quote currency, then
        /// turned into the deposit currency. Shows "-" while the converter returns null.
        /// </summary>
        public string Volume => _inDepositCurrency(_deal.Volume * _deal.EntryPrice) is decimal volume ? Money(volume) : "-";

        public bool IsVolumeVisible => true;

        /// <summary>
        /// Invariant culture keeps identifiers free of group separators.
        /// </summary>
        public string DealID => _deal.Id.ToString(CultureInfo.InvariantCulture);

        public string StatusString => "Filled";

        public DealStatus StatusValue => DealStatus.Filled;

        public string RequestingOrder => "-";

        public string ResultingPosition => _deal.PositionId.ToString(CultureInfo.InvariantCulture);

        public string PositionImpact => "Closing";

        public DealOffsetsViewModel ClosingDealsViewModel { get; }

        public DealOffsetsViewModel ClosedByDealsViewModel { get; }

        public bool AreClosingDealsVisible => !ClosingDealsViewModel.IsEmpty;

        public string Label => "-";

        public string Comment => "-";

        public string Channel => "-";

        public bool IsChannelVisible => false;

        private static string Side(TradeSide side)
        {
            return side == TradeSide.Buy ? MobileStrings.Buy : MobileStrings.Sell;
        }

        private static string Amount(decimal value)
        {
            // Up to two decimals, with no trailing zeros: 1500.5 shows "1,500.5" under en-US.
            return value.ToString("#,0.##", CultureInfo.CurrentCulture);
        }

        private static string Money(decimal value)
        {
            // Always two decimals: 1500.5 shows "1,500.50" under en-US.
            return value.ToString("#,0.00", CultureInfo.CurrentCulture);
        }

        private string Time(DateTime utc)
        {
            // Converted to user time first, then shown as the culture's short date and short time.
            return _toUserTime(utc).ToString("g", CultureInfo.CurrentCulture);
        }
    }
}
