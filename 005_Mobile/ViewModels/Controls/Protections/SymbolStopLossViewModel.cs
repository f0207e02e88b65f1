/*
 * Holds a stop loss for a symbol before any position exists, with the entry price read on demand
 * through a delegate. The trailing and guaranteed flags interact as on a position: turning
 * guaranteed on clears trailing, and every real change re-announces whether the trigger method can
 * be chosen. Unlike the position form, the states are fixed defaults here, not constructor
 * arguments.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Symbols;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.Controls.SizeControl;

namespace Mobile.ViewModels.Controls.Protections
{
    /// <summary>
    /// A stop loss in pips from the entry price, optionally trailing, triggered by the chosen side
    /// of the market.
    /// </summary>
    public class SymbolStopLossViewModel : SymbolProtectionViewModel, ISymbolStopLossViewModel
    {
        /// <summary>
        /// The trigger methods typed as plain list options, so the selection property can accept
        /// any IListOptionViewModel; the first entry is the default and the fallback.
        /// </summary>
        private static readonly IReadOnlyList<IListOptionViewModel> TriggerMethodOptions = new IListOptionViewModel[]
        {
            new ListOptionViewModelWithValue<OrderTriggerMethod>(OrderTriggerMethod.Trade, "Trade side"),
            new ListOptionViewModelWithValue<OrderTriggerMethod>(OrderTriggerMethod.Opposite, "Opposite side"),
            new ListOptionViewModelWithValue<OrderTriggerMethod>(OrderTriggerMethod.DoubleTrade, "Double trade"),
            new ListOptionViewModelWithValue<OrderTriggerMethod>(OrderTriggerMethod.DoubleOpposite, "Double opposite")
        };

        private bool _isTrailingStopLoss;
        private bool _isGuaranteedStopLoss;
        /// <summary>
        /// Starts on the first method, so the selection is never null.
        /// </summary>
        private IListOptionViewModel _selectedTriggerMethod = TriggerMethodOptions[0];

        /// <summary>
        /// All arguments go straight to the base, with true first; nothing of its own needs setting
        /// up.
        /// </summary>
        public SymbolStopLossViewModel(DigitsInfo digitsInfo, decimal pipsDefaultValue, Func<decimal?> entryPrice, Func<decimal> volume, Func<decimal?> balance,
            Func<decimal, decimal?> inDepositCurrency)
            : base(true, digitsInfo, pipsDefaultValue, entryPrice, volume, balance, inDepositCurrency)
        {
        }

        public bool IsTrailingStopLoss
        {
            get => _isTrailingStopLoss;
            set
            {
                // The notice is raised only when the flag actually changes.
                if (SetProperty(ref _isTrailingStopLoss, value))
                {
                    RaisePropertyChanged(nameof(IsOrderTriggerMethodEnabled));
                }
            }
        }

        public bool IsGuaranteedStopLoss
        {
            get => _isGuaranteedStopLoss;
            set
            {
                if (SetProperty(ref _isGuaranteedStopLoss, value))
                {
                    // Only this direction is enforced: setting trailing leaves guaranteed alone.
                    if (value)
                    {
                        // Setting the property raises the trailing notice and one enabled notice
                        // before the one below.
                        IsTrailingStopLoss = false;
                    }

                    RaisePropertyChanged(nameof(IsOrderTriggerMethodEnabled));
                }
            }
        }

        /// <summary>
        /// Computed from both flags on each read, so both setters must announce it.
        /// </summary>
        public bool IsOrderTriggerMethodEnabled => !_isGuaranteedStopLoss && !_isTrailingStopLoss;

        /// <summary>
        /// Starts on TriggerMandatory; later changes go through Value on this wrapper.
        /// </summary>
        public IValueViewModel<StopLossState> StopLossStateViewModel { get; } = new ValueViewModel<StopLossState>(StopLossState.TriggerMandatory);

        /// <summary>
        /// Starts on Prohibited; later changes go through Value on this wrapper.
        /// </summary>
        public IValueViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; } = new ValueViewModel<GuaranteedStopLossState>(GuaranteedStopLossState.Prohibited);

        public IReadOnlyList<IListOptionViewModel> TriggerMethods => TriggerMethodOptions;

        public IListOptionViewModel SelectedTriggerMethod
        {
            get => _selectedTriggerMethod;
            // A null selection falls back to the first method.
            set => SetProperty(ref _selectedTriggerMethod, value ?? TriggerMethodOptions[0]);
        }
    }
}
