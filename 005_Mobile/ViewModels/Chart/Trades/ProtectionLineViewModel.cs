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
    /// The stop loss or take profit line of a position: its price, the profit there and its distance from the entry
    /// in pips. Tapping the label's cross removes the protection from the position.
    /// </summary>
    public sealed class ProtectionLineViewModel : ViewModelBase, IChartProtectionViewModel, IProtectionDetailsViewModel
    {
        private readonly TradePosition _position;
        private readonly ITradingService _tradingService;
        private readonly bool _isStopLoss;
        private readonly decimal _pipSize;
        private Bounds _bounds;
        private double _dirtyPrice;

        public ProtectionLineViewModel(TradePosition position, bool isStopLoss, decimal pipSize, ITradingService tradingService,
                                       IPanelContext panelContext, IChartColorsViewModel colorsViewModel)
        {
            _position = position;
            _isStopLoss = isStopLoss;
            _pipSize = pipSize;
            _tradingService = tradingService;
            PanelContext = panelContext;
            ColorsViewModel = colorsViewModel;
            _dirtyPrice = ProtectionPrice ?? EntryPrice;
            RemoveProtectionSingleTapCommand = new MobileCommand(() => Apply(null));
            RemoveProtectionDoubleTapCommand = RemoveProtectionSingleTapCommand;
            FormattedProfitViewModel = new ChartValueViewModel<string>(FormatProfit());
        }

        public IPanelContext PanelContext { get; }

        public IChartColorsViewModel ColorsViewModel { get; }

        public Bounds Bounds
        {
            get => _bounds;
            set => SetProperty(ref _bounds, value);
        }

        public double? ProtectionPrice => (double?)(_isStopLoss ? _position.StopLoss : _position.TakeProfit);

        /// <summary>The price a protection would be set at from where its placeholder is drawn now.</summary>
        public double DirtyPrice
        {
            get => _dirtyPrice;
            set => SetProperty(ref _dirtyPrice, value);
        }

        public double EntryPrice => (double)_position.EntryPrice;

        public int DirectionCoefficient => (_position.TradeSide == TradeSide.Buy) == !_isStopLoss ? 1 : -1;

        public ProtectionColor ProtectionColor => _isStopLoss ? ProtectionColor.Red : ProtectionColor.Green;

        public ProtectionViewModelState State => ProtectionPrice.HasValue ? ProtectionViewModelState.HasValue : ProtectionViewModelState.NotSet;

        public IProtectionDetailsViewModel ProtectionDetails => this;

        public string Title => _isStopLoss ? MobileStrings.StopLoss : MobileStrings.TakeProfit;

        public string PipsWithTitle => ProtectionPrice.HasValue
            ? (((decimal)ProtectionPrice.Value - _position.EntryPrice) / _pipSize * (_position.TradeSide == TradeSide.Buy ? 1 : -1)).ToString("0.0") + " pips"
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

            decimal price = (decimal)ProtectionPrice.Value;
            decimal profit = _position.ProfitAt(price, price);
            return (profit > 0 ? "+" : string.Empty) + profit.ToString("0.00");
        }

        private void Apply(decimal? price)
        {
            decimal? stopLoss = _isStopLoss ? price : _position.StopLoss;
            decimal? takeProfit = _isStopLoss ? _position.TakeProfit : price;
            _tradingService.ModifyPosition(_position.Id, takeProfit, stopLoss, _position.IsTrailingStopLoss);
        }
    }
}
