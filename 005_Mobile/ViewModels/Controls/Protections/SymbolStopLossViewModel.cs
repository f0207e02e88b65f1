using System;
using System.Collections.Generic;
using Common.Domain.Symbols;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protection.StopLoss;

namespace Mobile.ViewModels.Controls.Protections
{
    /// <summary>
    /// A stop loss in pips from the entry price, optionally trailing, triggered by the chosen side
    /// of the market.
    /// </summary>
    public class SymbolStopLossViewModel : SymbolProtectionViewModel, IStopLossViewModel
    {
        private static readonly IReadOnlyList<IListOptionViewModel> TriggerMethodOptions = new IListOptionViewModel[]
        {
            new ListOptionViewModelWithValue<OrderTriggerMethod>(OrderTriggerMethod.Trade, "Trade side"),
            new ListOptionViewModelWithValue<OrderTriggerMethod>(OrderTriggerMethod.Opposite, "Opposite side"),
            new ListOptionViewModelWithValue<OrderTriggerMethod>(OrderTriggerMethod.DoubleTrade, "Double trade"),
            new ListOptionViewModelWithValue<OrderTriggerMethod>(OrderTriggerMethod.DoubleOpposite, "Double opposite")
        };

        private bool _isTrailingStopLoss;
        private IListOptionViewModel _selectedTriggerMethod = TriggerMethodOptions[0];

        public SymbolStopLossViewModel(DigitsInfo digitsInfo, decimal pipsDefaultValue, Func<decimal?> entryPrice, Func<decimal> volume, Func<decimal?> balance)
            : base(true, digitsInfo, pipsDefaultValue, entryPrice, volume, balance)
        {
        }

        public bool IsTrailingStopLoss
        {
            get => _isTrailingStopLoss;
            set => SetProperty(ref _isTrailingStopLoss, value);
        }

        public IReadOnlyList<IListOptionViewModel> TriggerMethods => TriggerMethodOptions;

        public IListOptionViewModel SelectedTriggerMethod
        {
            get => _selectedTriggerMethod;
            set => SetProperty(ref _selectedTriggerMethod, value ?? TriggerMethodOptions[0]);
        }
    }
}
