using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    public sealed class QuickTradeStopLossViewModel : QuickTradeProtectionViewModel, IStopLossViewModel
    {
        private static readonly string[] TriggerMethodTitles = { "Trade side", "Opposite side", "Double trade side", "Double opposite side" };
        private readonly IQuickTradeSettingsService _settings;

        public QuickTradeStopLossViewModel(IQuickTradeSettingsService settings)
            : base(() => settings.IsStopLossEnabled, value => settings.IsStopLossEnabled = value, settings.StopLossPips, value => settings.StopLossPips = value, 20m)
        {
            _settings = settings;
            TriggerMethods = TriggerMethodTitles.Select((title, index) => (IListOptionViewModel)new ListOptionViewModelWithValue<int>(index, title)).ToList();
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
            get => TriggerMethods[System.Math.Clamp(_settings.StopLossTriggerMethod, 0, TriggerMethods.Count - 1)];
            set
            {
                if (value is not ListOptionViewModelWithValue<int> option || option.Value == _settings.StopLossTriggerMethod)
                {
                    return;
                }

                _settings.StopLossTriggerMethod = option.Value;
                RaisePropertyChanged();
            }
        }
    }
}
