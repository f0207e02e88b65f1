using System;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Options
{
    /// <summary>
    /// Which parts every chart shows (ask and bid lines, grid, period separators, tick volume, trades …), kept between runs.
    /// All are shown until the user turns them off: what is kept is the options turned off, as the platform's storage reads
    /// a missing number as 0.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IChartOptionsViewModel), typeof(ChartOptionsService))]
    public sealed class ChartOptionsService : ViewModelBase, IChartOptionsViewModel
    {
        private const string HiddenOptionsKey = "ChartOptions.Hidden";
        private const ChartOption AllOptions = ChartOption.Ask | ChartOption.Bid | ChartOption.Grid | ChartOption.GridLines
                                               | ChartOption.Positions | ChartOption.Orders | ChartOption.PeriodSeparators | ChartOption.TickVolume
                                               | ChartOption.IndicatorTitles | ChartOption.Targets | ChartOption.PriceAlerts;

        private readonly IPlatformSpecificSettingsStorage _settingsStorage;
        private ChartOption _options;

        public ChartOptionsService(IPlatformSpecificSettingsStorage settingsStorage)
        {
            _settingsStorage = settingsStorage;
            _options = AllOptions & ~(ChartOption)(_settingsStorage.GetLong(HiddenOptionsKey) ?? 0);
        }

        public ChartOption Options
        {
            get => _options;
            private set
            {
                if (SetProperty(ref _options, value))
                {
                    _settingsStorage.SetLong(HiddenOptionsKey, (long)(AllOptions & ~value));
                }
            }
        }

        public void Set(ChartOption option, bool isOn)
        {
            Options = isOn ? Options | option : Options & ~option;
        }
    }
}
