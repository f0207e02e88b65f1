/*
 * Exposes one tutorial slide's title, subtitle and animation file name to a view.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public interface IChartTutorialSlideViewModel : INotifyPropertyChanged
    {
        string Title { get; }

        string Subtitle { get; }

        string LottieFileName { get; }
    }
}
