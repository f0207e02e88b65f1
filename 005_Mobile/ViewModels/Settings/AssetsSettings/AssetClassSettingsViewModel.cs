/*
 * Binds one asset class's trading mode choice to the settings service, offering Lots and Units and
 * writing the user's pick back under the class name.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
    /// <summary>
    /// One asset class and the trading mode chosen for it.
    /// </summary>
    public sealed class AssetClassSettingsViewModel : ViewModelBase
    {
        private readonly IAssetClassSettingsService _settings;

        public AssetClassSettingsViewModel(IAssetClassSettingsService settings, string name)
        {
            _settings = settings;
            Name = name;
            // The labels are fixed English texts, not localized strings.
            AllowedTradingModes = new IListOptionViewModelWithValue<AssetClassTradingMode>[]
            {
                new ListOptionViewModelWithValue<AssetClassTradingMode>(AssetClassTradingMode.Lots, "Lots"),
                new ListOptionViewModelWithValue<AssetClassTradingMode>(AssetClassTradingMode.Units, "Units")
            };
        }

        public string Name { get; }

        public IReadOnlyList<IListOptionViewModelWithValue<AssetClassTradingMode>> AllowedTradingModes { get; }

        public IListOptionViewModelWithValue<AssetClassTradingMode> SelectedTradingOption
        {
            // Read from the service on every get; a stored mode matching no option falls back to
            // the first one, Lots.
            get => AllowedTradingModes.FirstOrDefault(option => option.Value == _settings.GetTradingMode(Name)) ?? AllowedTradingModes[0];
            set
            {
                // A null value or the mode already stored writes nothing and raises no change.
                if (value == null || value.Value == _settings.GetTradingMode(Name))
                {
                    return;
                }

                _settings.SetTradingMode(Name, value.Value);
                RaisePropertyChanged();
            }
        }
    }
}
