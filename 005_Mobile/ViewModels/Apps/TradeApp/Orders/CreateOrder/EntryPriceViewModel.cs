/*
 * Checks a pending order's price and measures its distance in pips from the market price of the
 * current side. The Price setter and SetTradeSide both run Validate. Validate sets the price error
 * first, then updates Distance only when the price is valid and a market price is known; otherwise
 * Distance keeps its last value.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// A limit waits for a better price than the market (below it to buy), a stop for a worse one
    /// (above it to buy); the distance tells how far the market has to go (negative when it is there
    /// already, and the order fills at once). No price is an error.
    /// </summary>
    public sealed class EntryPriceViewModel : ViewModelBase, IEntryPriceViewModel
    {
        /// <summary>
        /// One shared list for every instance; the first option, Trade, is both the default and the
        /// fallback for a null choice.
        /// </summary>
        private static readonly IReadOnlyList<IListOptionViewModel> Methods = new IListOptionViewModel[]
        {
            new ListOptionViewModelWithValue<OrderTriggerMethod>(OrderTriggerMethod.Trade, "Trade side"),
            new ListOptionViewModelWithValue<OrderTriggerMethod>(OrderTriggerMethod.Opposite, "Opposite side")
        };

        private readonly bool _isStop;
        private readonly Func<TradeSide, decimal?> _marketPrice;
        private readonly Mobile.ViewModels.Controls.SizeControl.ValueViewModel<decimal> _distance =
            new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<decimal>(0m);
        private TradeSide _tradeSide;
        private decimal? _price;
        private IListOptionViewModel _selectedTriggerMethod = Methods[0];

        public EntryPriceViewModel(bool isStop, DigitsInfo digitsInfo, Func<TradeSide, decimal?> marketPrice)
        {
            _isStop = isStop;
            _marketPrice = marketPrice;
            PipSize = digitsInfo.PipSize;
        }

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public decimal? Price
        {
            get => _price;
            set
            {
                SetProperty(ref _price, value);
                Validate();
            }
        }

        /// <summary>
        /// Read anew from the market price function on every get, so it changes with the side.
        /// </summary>
        public decimal? DefaultPrice => _marketPrice(_tradeSide);

        public decimal PipSize { get; }

        public IValueViewModel<decimal> Distance => _distance;

        /// <summary>
        /// Only stop orders offer a choice of trigger side.
        /// </summary>
        public bool HasTriggerSide => _isStop;

        public IReadOnlyList<IListOptionViewModel> TriggerMethods => Methods;

        public IListOptionViewModel SelectedTriggerMethod
        {
            get => _selectedTriggerMethod;
            set => SetProperty(ref _selectedTriggerMethod, value ?? Methods[0]);
        }

        public void SetTradeSide(TradeSide tradeSide)
        {
            _tradeSide = tradeSide;
            // DefaultPrice depends on the side, so its bindings are told to read it again.
            RaisePropertyChanged(nameof(DefaultPrice));
            Validate();
        }

        private void Validate()
        {
            decimal? market = _marketPrice(_tradeSide);
            // An emptied price field reads as zero.
            Errors[nameof(Price)] = _price == null || _price <= 0 ? "Enter a price." : null;
            // With an invalid price or no market price there is nothing to measure.
            if (Errors[nameof(Price)] != null || market == null)
            {
                return;
            }

            // Buy stop and sell limit measure price minus market; buy limit and sell stop measure
            // market minus price. For a buy stop at 1.1050 with the market at 1.1040 and a pip
            // size of 0.0001, the distance is 0.0010 / 0.0001 = 10.0 pips.
            bool above = (_tradeSide == TradeSide.Buy) == _isStop;
            decimal distance = above ? _price.Value - market.Value : market.Value - _price.Value;
            // Rounded to one decimal place; a pip size of zero would throw on the division.
            _distance.Value = Math.Round(distance / PipSize, 1);
        }
    }
}
