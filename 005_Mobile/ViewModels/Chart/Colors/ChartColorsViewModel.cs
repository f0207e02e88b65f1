/*
 * Gives a chart the colour configuration of its current theme. The configuration is fetched from
 * the provider when the view model is built and again on every theme change, and a change of
 * Configuration is raised next to that of Theme so that bindings redraw.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Colors
{
    public sealed class ChartColorsViewModel : ViewModelBase, IChartColorsViewModel
    {
        private readonly IColorConfigurationProvider _colorConfigurationProvider;
        private Theme _theme;
        private IChartColorConfiguration _configuration;

        public ChartColorsViewModel(IColorConfigurationProvider colorConfigurationProvider, Theme theme)
        {
            _colorConfigurationProvider = colorConfigurationProvider;
            _theme = theme;
            _configuration = colorConfigurationProvider.GetConfiguration(theme);
        }

        public Theme Theme
        {
            get => _theme;
            set
            {
                if (SetProperty(ref _theme, value))
                {
                    // The configuration is replaced before the notification is raised, so
                    // listeners read the new colours.
                    _configuration = _colorConfigurationProvider.GetConfiguration(value);
                    RaisePropertyChanged(nameof(Configuration));
                }
            }
        }

        public IChartColorConfiguration Configuration => _configuration;
    }
}
