/*
 * Content of the sheet for a long or short BBSP target: a header, the settings toggle and a trade
 * panel, each its own view model.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Targets.Bbsp;
using Mobile.ViewModels.Chart.Targets.Common.Trade;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort
{
    public interface IBbspLongShortTargetChartSheetContentViewModel : INotifyPropertyChanged
    {
        IBbspTargetHeaderViewModel HeaderViewModel { get; }

        IBbspTargetSettingsViewModel SettingsViewModel { get; }

        ITargetTradeViewModel TradeViewModel { get; }
    }
}
