using System;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Options
{
    /// <summary>
    /// Which parts every chart shows (ask and bid lines, grid, period separators, tick volume, trades …), kept between runs.
    /// All are shown until the user turns them off.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IChartOptionsViewModel), typeof(ChartOptionsService))]
    public sealed class ChartOptionsService : ViewModelBase, IChartOptionsViewModel
    {
        private const string OptionsKey = "ChartOptions";
        private const ChartOption AllOptions = ChartOption.Ask | ChartOption.Bid | ChartOption.Grid | ChartOption.GridLines
                                               | ChartOption.Positions | ChartOption.Orders | ChartOption.PeriodSeparators | ChartOption.TickVolume
                                               | ChartOption.IndicatorTitles | ChartOption.Targets | ChartOption.PriceAlerts;

        private readonly IPlatformSpecificSettingsStorage _settingsStorage;
        private ChartOption _options;

        public ChartOptionsService(IPlatformSpecificSettingsStorage settingsStorage)
        {
            _settingsStorage = settingsStorage;
            _options = (ChartOption)(_settingsStorage.GetLong(OptionsKey) ?? (long)AllOptions);
        }

        public ChartOption Options
        {
            get => _options;
            private set
            {
                if (SetProperty(ref _options, value))
                {
                    _settingsStorage.SetLong(OptionsKey, (long)value);
                }
            }
        }

        public void Set(ChartOption option, bool isOn)
        {
            Options = isOn ? Options | option : Options & ~option;
        }
    }
}
