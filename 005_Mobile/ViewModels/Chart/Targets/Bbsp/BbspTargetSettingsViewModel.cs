using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Targets.Bbsp
{
    /// <summary>
    /// How a chart shows its BBSP target: its main levels only (as it starts), or all its supports, resistances and targets.
    /// </summary>
    public sealed class BbspTargetSettingsViewModel : ViewModelBase, IBbspTargetSettingsViewModel
    {
        private bool _displayAllLevels;

        public bool DisplayAllLevels
        {
            get => _displayAllLevels;
            set => SetProperty(ref _displayAllLevels, value);
        }
    }
}
