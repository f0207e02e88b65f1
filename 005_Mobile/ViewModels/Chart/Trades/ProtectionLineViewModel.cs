/*
 * Describes one stop loss or take profit line of either a position or a pending order. Each public
 * constructor reduces its source to prices, side, volume and an apply callback that sends a
 * changed protection to the trading service. The private constructor stores these values, and
 * price, profit and pips are computed from them, so the line does not follow later changes to the
 * trade. Removing the protection calls the callback with null.
 */
using System;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Trades
{
    /// <summary>
    /// The stop loss or take profit line of a position or a pending order: its price, the profit there and its distance
    /// from the entry in pips. Tapping the label's cross removes the protection from the position or the order.
    /// </summary>
    public sealed class ProtectionLineViewModel : ViewModelBase, IChartProtectionViewModel, IProtectionDetailsViewModel
    {
        private readonly decimal? _protectionPrice;
        private readonly decimal _entryPrice;
        private readonly TradeSide _tradeSide;
        private readonly decimal _volume;
        private readonly Action<decimal?> _apply;
        private readonly bool _isStopLoss;
        private readonly decimal _pipSize;
        private Bounds _bounds;
        private double _dirtyPrice;

        public ProtectionLineViewModel(TradePosition position, bool isStopLoss, decimal pipSize, ITradingService tradingService,
                                       IPanelContext panelContext, IChartColorsViewModel colorsViewModel)
            : this(isStopLoss ? position.StopLoss : position.TakeProfit, position.EntryPrice, position.TradeSide, position.Volume, isStopLoss, pipSize,
                   panelContext, colorsViewModel,
                   price => tradingService.ModifyPosition(position.Id, isStopLoss ? position.TakeProfit : price, isStopLoss ? price : position.StopLoss,
                                                          position.IsTrailingStopLoss))
        {
        }

        public ProtectionLineViewModel(TradeOrder order, bool isStopLoss, decimal pipSize, ITradingService tradingService,
                                       IPanelContext panelContext, IChartColorsViewModel colorsViewModel)
            : this(isStopLoss ? order.StopLoss : order.TakeProfit, order.Price ?? 0m, order.TradeSide, order.Volume, isStopLoss, pipSize,
                   panelContext, colorsViewModel,
                   price => tradingService.ModifyOrder(order.Id, order.Volume, order.Price, isStopLoss ? order.TakeProfit : price,
                                                       isStopLoss ? price : order.StopLoss, order.IsTrailingStopLoss, order.ExpiryUtc))
        {
        }

        private ProtectionLineViewModel(decimal? protectionPrice, decimal entryPrice, TradeSide tradeSide, decimal volume, bool isStopLoss,
                                        decimal pipSize, IPanelContext panelContext, IChartColorsViewModel colorsViewModel, Action<decimal?> apply)
        {
            _protectionPrice = protectionPrice;
            _entryPrice = entryPrice;
            _tradeSide = tradeSide;
            _volume = volume;
            _isStopLoss = isStopLoss;
            _pipSize = pipSize;
            _apply = apply;
            PanelContext = panelContext;
            ColorsViewModel = colorsViewModel;
            // The placeholder starts at the protection price, or at the entry when no protection
            // is set.
            _dirtyPrice = ProtectionPrice ?? EntryPrice;
            // Removing sends null through the callback as the new price; single and double tap
            // share one command.
            RemoveProtectionSingleTapCommand = new MobileCommand(() => _apply(null));
            RemoveProtectionDoubleTapCommand = RemoveProtectionSingleTapCommand;
            // The profit text is formatted once here and not updated later.
            FormattedProfitViewModel = new ChartValueViewModel<string>(FormatProfit());
        }

        public IPanelContext PanelContext { get; }

        public IChartColorsViewModel ColorsViewModel { get; }

        public Bounds Bounds
        {
            get => _bounds;
            set => SetProperty(ref _bounds, value);
        }

        public double? ProtectionPrice => (double?)_protectionPrice;

        /// <summary>The price a protection would be set at from where its placeholder is drawn now.</summary>
        public double DirtyPrice
        {
            get => _dirtyPrice;
            set => SetProperty(ref _dirtyPrice, value);
        }

        public double EntryPrice => (double)_entryPrice;

        /// <summary>
        /// A buy take profit and a sell stop loss give 1, while a buy stop loss and a sell take
        /// profit give -1; 1 is the case where the line lies above the entry.
        /// </summary>
        public int DirectionCoefficient => (_tradeSide == TradeSide.Buy) == !_isStopLoss ? 1 : -1;

        public ProtectionColor ProtectionColor => _isStopLoss ? ProtectionColor.Red : ProtectionColor.Green;

        /// <summary>
        /// This class only yields HasValue or NotSet.
        /// </summary>
        public ProtectionViewModelState State => ProtectionPrice.HasValue ? ProtectionViewModelState.HasValue : ProtectionViewModelState.NotSet;

        public IProtectionDetailsViewModel ProtectionDetails => this;

        public string Title => _isStopLoss ? MobileStrings.StopLoss : MobileStrings.TakeProfit;

        /// <summary>
        /// A signed distance from the entry: a buy at 1.1000 with take profit 1.1050 and pip size
        /// 0.0001 gives 50.0 pips, and with stop loss 1.0980 gives -20.0 pips. A sell flips both
        /// signs.
        /// </summary>
        public string PipsWithTitle => ProtectionPrice.HasValue
            ? (((decimal)ProtectionPrice.Value - _entryPrice) / _pipSize * (_tradeSide == TradeSide.Buy ? 1 : -1)).ToString("0.0") + " pips"
            : string.Empty;

        public IValueViewModel<string> FormattedProfitViewModel { get; }

        public IMobileCommand RemoveProtectionSingleTapCommand { get; }

        public IMobileCommand RemoveProtectionDoubleTapCommand { get; }

        private string FormatProfit()
        {
            if (!ProtectionPrice.HasValue)
            {
                return string.Empty;
            }

            // The price difference times the volume, negated for a sell: a buy of 10000 at 1.1000
            // with take profit 1.1050 gives +50.00.
            decimal profit = (_protectionPrice.Value - _entryPrice) * _volume * (_tradeSide == TradeSide.Buy ? 1 : -1);
            return (profit > 0 ? "+" : string.Empty) + profit.ToString("0.00");
        }
    }
}
