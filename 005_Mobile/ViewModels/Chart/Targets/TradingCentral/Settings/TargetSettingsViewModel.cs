using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Settings
{
    /// <summary>
    /// Trading Central target settings: whether every support and resistance level is drawn, or only the main ones.
    /// </summary>
    public sealed class TargetSettingsViewModel : ViewModelBase, INavigatableViewModel
    {
        private bool _displayAllSupportResistances;

        public string AnalyticScreenId => "TargetSettings";

        public bool DisplayAllSupportResistances
        {
            get => _displayAllSupportResistances;
            set => SetProperty(ref _displayAllSupportResistances, value);
        }
    }
}
