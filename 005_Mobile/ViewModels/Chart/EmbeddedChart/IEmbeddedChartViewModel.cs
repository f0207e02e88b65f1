/*
 * Contract for a chart embedded in another screen: its period context, plus commands to open the
 * full-screen chart and to switch time frames.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Context;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.EmbeddedChart
{
    public interface IEmbeddedChartViewModel : INotifyPropertyChanged
    {
        IChartContextViewModel ChartFramePeriodViewModel { get; }

        IMobileCommand ShowFullScreenChartCommand { get; }

        IMobileCommand SwitchTimeFrameShortTapCommand { get; }
    }
}
