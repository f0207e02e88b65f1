/*
 * Extends the shared position protection model with the stop-loss options: trailing, guaranteed
 * and trigger method. Turning guaranteed on forces trailing off. Any change to either flag
 * re-announces IsOrderTriggerMethodEnabled, so the trigger picker turns off while either flag is
 * set. The allowed stop-loss and guaranteed states arrive through the constructor and are wrapped
 * as observable values.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.Controls.SizeControl;

namespace Mobile.ViewModels.Controls.Protections
{
    /// <summary>
    /// A position's stop loss: the price or pips of the base, plus trailing, guaranteed and the
    /// trigger method (fixed for a guaranteed stop).
    /// </summary>
    public sealed class ModifyPositionStopLossViewModel : ModifyPositionProtectionViewModel, IModifyPositionStopLossViewModel
    {
        /// <summary>
        /// The four trigger methods in display order; this array is static and shared by every
        /// instance, and its first entry is the default and the fallback.
        /// </summary>
        private static readonly IReadOnlyList<IListOptionViewModelWithValue<OrderTriggerMethod>> Methods = new[]
        {
            new ListOptionViewModelWithValue<OrderTriggerMethod>(OrderTriggerMethod.Trade, "Trade side"),
            new ListOptionViewModelWithValue<OrderTriggerMethod>(OrderTriggerMethod.Opposite, "Opposite side"),
            new ListOptionViewModelWithValue<OrderTriggerMethod>(OrderTriggerMethod.DoubleTrade, "Double trade"),
            new ListOptionViewModelWithValue<OrderTriggerMethod>(OrderTriggerMethod.DoubleOpposite, "Double opposite")
        };

        /// <summary>
        /// Starts on the first method, so the selection is never null.
        /// </summary>
        private IListOptionViewModelWithValue<OrderTriggerMethod> _selectedTriggerMethod = Methods[0];
        private bool _isTrailingStopLoss;
        private bool _isGuaranteedStopLoss;

        /// <summary>
        /// Every argument except the two states goes straight to the base, with true as its first
        /// argument.
        /// </summary>
        public ModifyPositionStopLossViewModel(
            TradeSide side, DigitsInfo digitsInfo, decimal entryPrice, Func<decimal> volume, decimal? price, decimal pipsDefaultValue,
            Func<decimal?> currentPrice, Func<decimal?> balance, Func<decimal, decimal?> inDepositCurrency, StopLossState stopLossState,
            GuaranteedStopLossState guaranteedState)
            : base(true, side, digitsInfo, entryPrice, volume, price, pipsDefaultValue, currentPrice, balance, inDepositCurrency)
        {
            // The states are wrapped so views can watch them; later changes go through Value on
            // these wrappers.
            StopLossStateViewModel = new ValueViewModel<StopLossState>(stopLossState);
            GuaranteedStopLossStateViewModel = new ValueViewModel<GuaranteedStopLossState>(guaranteedState);
        }

        public IReadOnlyList<IListOptionViewModelWithValue<OrderTriggerMethod>> TriggerMethods => Methods;

        public IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod
        {
            get => _selectedTriggerMethod;
            // A null selection falls back to the first method instead of clearing the choice.
            set => SetProperty(ref _selectedTriggerMethod, value ?? Methods[0]);
        }

        /// <summary>
        /// Computed, not stored; it stays current only because both flag setters raise its notice.
        /// </summary>
        public bool IsOrderTriggerMethodEnabled => !_isGuaranteedStopLoss && !_isTrailingStopLoss;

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
                    // Switching guaranteed on clears trailing; setting trailing leaves guaranteed
                    // as it is.
                    if (value)
                    {
                        // Going through the property raises the trailing notice and one
                        // IsOrderTriggerMethodEnabled notice; the line below raises that notice
                        // again.
                        IsTrailingStopLoss = false;
                    }

                    RaisePropertyChanged(nameof(IsOrderTriggerMethodEnabled));
                }
            }
        }

        public IValueViewModel<StopLossState> StopLossStateViewModel { get; }

        public IValueViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; }
    }
}
