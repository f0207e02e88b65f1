using System;
using System.Globalization;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Protections
{
    /// <summary>
    /// A position's take profit (or stop loss): typing the price sets the pips from the entry and
    /// typing pips sets the price; the profit at that price (in the account's deposit currency), its
    /// share of the balance and the distance from the current price follow. A take profit is beyond
    /// the entry price, a stop loss beyond the current price (so it may lock in profit).
    /// </summary>
    public class ModifyPositionProtectionViewModel : ViewModelBase, IModifyPositionTakeProfitViewModel
    {
        private readonly bool _isLoss;
        private readonly TradeSide _side;
        private readonly decimal _entryPrice;
        private readonly Func<decimal> _volume;
        private readonly Func<decimal?> _currentPrice;
        private readonly Func<decimal?> _balance;
        private readonly Func<decimal, decimal?> _inDepositCurrency;
        private readonly ValueViewModel<decimal?> _balancePercent = new ValueViewModel<decimal?>(null);
        private readonly ValueViewModel<string> _profit = new ValueViewModel<string>("-");
        private readonly ValueViewModel<decimal?> _estimatedDistance = new ValueViewModel<decimal?>(null);
        private bool _isEnabled;
        private bool _isPastEntry;
        private decimal? _price;
        private decimal _pipsValue;

        public ModifyPositionProtectionViewModel(
            bool isLoss, TradeSide side, DigitsInfo digitsInfo, decimal entryPrice, Func<decimal> volume,
            decimal? price, decimal pipsDefaultValue, Func<decimal?> currentPrice, Func<decimal?> balance, Func<decimal, decimal?> inDepositCurrency)
        {
            _inDepositCurrency = inDepositCurrency;
            _isLoss = isLoss;
            _side = side;
            _entryPrice = entryPrice;
            _volume = volume;
            _currentPrice = currentPrice;
            _balance = balance;
            DigitsInfoViewModel = new ValueViewModel<DigitsInfo>(digitsInfo);
            PipsDefaultValue = pipsDefaultValue;
            _isEnabled = price.HasValue;
            _price = price ?? PriceFromPips(pipsDefaultValue);
            _pipsValue = PipsFromPrice(_price.Value);
            Update();
        }

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (SetProperty(ref _isEnabled, value))
                {
                    Update();
                }
            }
        }

        public IValueViewModel<DigitsInfo> DigitsInfoViewModel { get; }

        public decimal? Price
        {
            get => _price;
            set
            {
                if (SetProperty(ref _price, value) && value.HasValue)
                {
                    SetProperty(ref _pipsValue, PipsFromPrice(value.Value), nameof(PipsValue));
                }

                Update();
            }
        }

        public decimal PipsValue
        {
            get => _pipsValue;
            set
            {
                if (SetProperty(ref _pipsValue, value))
                {
                    SetProperty(ref _price, PriceFromPips(value), nameof(Price));
                }

                Update();
            }
        }

        public decimal PipsDefaultValue { get; }

        public IValueViewModel<decimal?> BalancePercent => _balancePercent;

        public IValueViewModel<string> Profit => _profit;

        public IValueViewModel<decimal?> EstimatedDistance => _estimatedDistance;

        /// <summary>The price to send, or null when the protection is off.</summary>
        public decimal? PriceToApply => IsEnabled ? _price : null;

        private bool IsAbove => (_side == TradeSide.Buy) != _isLoss;

        /// <summary>The price the pips give from the entry, on the side of the entry the price last given was on.</summary>
        private decimal PriceFromPips(decimal pips)
        {
            decimal distance = pips * DigitsInfoViewModel.Value.PipSize;
            return Math.Round(IsAbove != _isPastEntry ? _entryPrice + distance : _entryPrice - distance, Math.Max(0, DigitsInfoViewModel.Value.Digits));
        }

        /// <summary>
        /// The distance from the entry in pips; a stop loss past the entry (locking in profit) counts it the same way, as the
        /// pips field takes no sign, and keeps that side for the pips typed or stepped next.
        /// </summary>
        private decimal PipsFromPrice(decimal price)
        {
            decimal distance = IsAbove ? price - _entryPrice : _entryPrice - price;
            _isPastEntry = distance < 0;
            return Math.Round(Math.Abs(distance) / DigitsInfoViewModel.Value.PipSize, 1);
        }

        /// <summary>
        /// The error, profit, balance share and distance follow the price and the quotes.
        /// </summary>
        public void Update()
        {
            decimal? current = _currentPrice();
            decimal? reference = _isLoss ? current : _entryPrice;
            bool wrongSide = IsEnabled && _price.HasValue && reference.HasValue && (IsAbove ? _price.Value <= reference.Value : _price.Value >= reference.Value);
            string price = _isLoss ? "current" : "entry";
            Errors[nameof(Price)] = wrongSide ? (IsAbove ? $"The price must be above the {price} price." : $"The price must be below the {price} price.") : null;
            if (!_price.HasValue)
            {
                return;
            }

            decimal? profit = _inDepositCurrency((_side == TradeSide.Buy ? _price.Value - _entryPrice : _entryPrice - _price.Value) * _volume());
            _profit.Value = profit?.ToString("+#,0.00;-#,0.00;0.00", CultureInfo.CurrentCulture) ?? "-";
            decimal? balance = _balance();
            _balancePercent.Value = balance > 0 ? profit / balance.Value * 100m : (decimal?)null;
            _estimatedDistance.Value = current.HasValue ? Math.Round(Math.Abs(_price.Value - current.Value) / DigitsInfoViewModel.Value.PipSize, 1) : (decimal?)null;
        }
    }
}
