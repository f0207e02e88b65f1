using System;
using System.Globalization;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Protections
{
    /// <summary>
    /// A take profit (or, as the base of the stop loss, a stop) set as a distance in pips from the
    /// entry price: above it for a buy take profit or a sell stop, below otherwise. Shows the price
    /// it gives and the gross profit (or loss) at that price for the order's volume, in the account's
    /// deposit currency.
    /// </summary>
    public class SymbolProtectionViewModel : ViewModelBase, ISymbolTakeProfitViewModel
    {
        private readonly bool _isLoss;
        private readonly DigitsInfo _digitsInfo;
        private readonly Func<decimal?> _entryPrice;
        private readonly Func<decimal> _volume;
        private readonly Func<decimal?> _balance;
        private readonly Func<decimal, decimal?> _inDepositCurrency;
        private readonly ValueViewModel<decimal> _estimatedPrice = new ValueViewModel<decimal>(0m);
        private readonly ValueViewModel<string> _balancePercent = new ValueViewModel<string>("-");
        private TradeSide _tradeSide;
        private bool _isEnabled;
        private decimal _pipsValue;

        /// <param name="inDepositCurrency">An amount in the symbol's quote currency in the account's deposit currency; null while unknown.</param>
        public SymbolProtectionViewModel(bool isLoss, DigitsInfo digitsInfo, decimal pipsDefaultValue, Func<decimal?> entryPrice, Func<decimal> volume, Func<decimal?> balance,
            Func<decimal, decimal?> inDepositCurrency)
        {
            _inDepositCurrency = inDepositCurrency;
            _isLoss = isLoss;
            _digitsInfo = digitsInfo;
            _entryPrice = entryPrice;
            _volume = volume;
            _balance = balance;
            PipsDefaultValue = pipsDefaultValue;
            _pipsValue = pipsDefaultValue;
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

        public decimal PipsValue
        {
            get => _pipsValue;
            set
            {
                if (SetProperty(ref _pipsValue, value))
                {
                    Update();
                }
            }
        }

        public decimal PipsDefaultValue { get; }

        public IValueViewModel<decimal> EstimatedPriceViewModel => _estimatedPrice;

        public IValueViewModel<string> BalancePercent => _balancePercent;

        public string GrossProfit { get; private set; } = "-";

        /// <summary>The protected price, or null while off or without an entry price.</summary>
        public decimal? Price => IsEnabled && _entryPrice().HasValue ? _estimatedPrice.Value : (decimal?)null;

        public void SetTradeSide(TradeSide tradeSide)
        {
            _tradeSide = tradeSide;
            Update();
        }

        public void Update()
        {
            Errors[nameof(PipsValue)] = IsEnabled && PipsValue <= 0 ? "Enter a distance above zero." : null;
            decimal? entry = _entryPrice();
            if (entry == null)
            {
                GrossProfit = "-";
                _balancePercent.Value = "-";
                RaisePropertyChanged(nameof(GrossProfit));
                return;
            }

            bool above = (_tradeSide == TradeSide.Buy) != _isLoss;
            decimal distance = PipsValue * _digitsInfo.PipSize;
            _estimatedPrice.Value = Math.Round(above ? entry.Value + distance : entry.Value - distance, Math.Max(0, _digitsInfo.Digits));
            decimal? profit = _inDepositCurrency((_isLoss ? -distance : distance) * _volume());
            GrossProfit = profit?.ToString("+#,0.00;-#,0.00;0.00", CultureInfo.CurrentCulture) ?? "-";
            decimal? balance = _balance();
            _balancePercent.Value = profit.HasValue && balance > 0 ? (profit.Value / balance.Value).ToString("+0.00%;-0.00%", CultureInfo.CurrentCulture) : "-";
            RaisePropertyChanged(nameof(GrossProfit));
            RaisePropertyChanged(nameof(Price));
        }
    }
}
