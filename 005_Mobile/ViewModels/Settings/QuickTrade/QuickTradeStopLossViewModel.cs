/*
 * Extends the protection view model for stop loss. The enabled flag and pips go through the base
 * class's delegates over the stop loss settings, while the trailing flag and the trigger method
 * are read and written directly on the settings service. Four fixed trigger options are offered,
 * and selection maps between an option object and the stored enum value.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    public sealed class QuickTradeStopLossViewModel : QuickTradeProtectionViewModel, IStopLossViewModel
    {
        /// <summary>
        /// Kept beside the base class delegates for the settings the base does not cover.
        /// </summary>
        private readonly IQuickTradeSettingsService _settings;

        public QuickTradeStopLossViewModel(IQuickTradeSettingsService settings)
            : base(() => settings.IsStopLossEnabled, value => settings.IsStopLossEnabled = value, settings.StopLossPips, value => settings.StopLossPips = value, 20m)
        {
            _settings = settings;
            TriggerMethods = new IListOptionViewModel[]
            {
                new ListOptionViewModelWithValue<OrderTriggerMethod>(OrderTriggerMethod.Trade, "Trade side"),
                new ListOptionViewModelWithValue<OrderTriggerMethod>(OrderTriggerMethod.Opposite, "Opposite side"),
                new ListOptionViewModelWithValue<OrderTriggerMethod>(OrderTriggerMethod.DoubleTrade, "Double trade"),
                new ListOptionViewModelWithValue<OrderTriggerMethod>(OrderTriggerMethod.DoubleOpposite, "Double opposite")
            };
        }

        public bool IsTrailingStopLoss
        {
            get => _settings.IsTrailingStopLoss;
            set
            {
                if (value == _settings.IsTrailingStopLoss)
                {
                    return;
                }

                _settings.IsTrailingStopLoss = value;
                RaisePropertyChanged();
            }
        }

        public IReadOnlyList<IListOptionViewModel> TriggerMethods { get; }

        public IListOptionViewModel SelectedTriggerMethod
        {
            // Matches by the option's enum value; if the stored method matches none of the
            // options, the first option, trade side, is shown.
            get => TriggerMethods.OfType<ListOptionViewModelWithValue<OrderTriggerMethod>>().FirstOrDefault(option => option.Value == _settings.StopLossTriggerMethod)
                   ?? TriggerMethods[0];
            set
            {
                // Null, an option not of the enum-valued type, or reselecting the current method
                // is ignored.
                if (value is not ListOptionViewModelWithValue<OrderTriggerMethod> option || option.Value == _settings.StopLossTriggerMethod)
                {
                    return;
                }

                _settings.StopLossTriggerMethod = option.Value;
                RaisePropertyChanged();
            }
        }
    }
}
