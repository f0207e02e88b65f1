/*
 * Content of the sheet for a neutral BBSP target: header, settings and the resist and support
 * prices, with no trade panel.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Targets.Bbsp;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral
{
    public interface IBbspNeutralTargetChartSheetContentViewModel : INotifyPropertyChanged
    {
        IBbspTargetHeaderViewModel HeaderViewModel { get; }

        IBbspTargetSettingsViewModel SettingsViewModel { get; }

        IBbspNeutralPricesViewModel PricesViewModel { get; }
    }
}
