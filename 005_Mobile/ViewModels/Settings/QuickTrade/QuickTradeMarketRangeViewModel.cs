/*
 * Edits the quick trade market range. The on/off switch goes straight to the settings service. The
 * pips value is held locally, so an out-of-range entry stays visible with an error while the
 * stored value is left unchanged.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    /// <summary>
    /// The market range quick trades are sent with; a value outside the range is shown as an error and not kept.
    /// </summary>
    public sealed class QuickTradeMarketRangeViewModel : ViewModelBase, IMarketRangeViewModel
    {
        private readonly IQuickTradeSettingsService _settings;
        private decimal _value;

        public QuickTradeMarketRangeViewModel(IQuickTradeSettingsService settings)
        {
            _settings = settings;
            // The local copy is seeded from settings once; later changes made elsewhere to the
            // stored pips are not picked up.
            _value = settings.MarketRangePips;
        }

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public bool IsEnabled
        {
            get => _settings.IsMarketRangeEnabled;
            set
            {
                if (value == _settings.IsMarketRangeEnabled)
                {
                    return;
                }

                _settings.IsMarketRangeEnabled = value;
                RaisePropertyChanged();
            }
        }

        public decimal Value
        {
            get => _value;
            set
            {
                if (!SetProperty(ref _value, value))
                {
                    return;
                }

                // Bounds are inclusive: 0.1 and 1000 are kept, while 0.05 gets an error and the
                // store keeps its last valid value.
                bool isValid = value >= MinValue && value <= MaxValue;
                // Writing null clears the error once a valid value is entered.
                Errors[nameof(Value)] = isValid ? null : $"Enter a value from {MinValue} to {MaxValue}";
                if (isValid)
                {
                    _settings.MarketRangePips = value;
                }
            }
        }

        public decimal MinValue => 0.1m;

        public decimal MaxValue => 1000m;
    }
}
