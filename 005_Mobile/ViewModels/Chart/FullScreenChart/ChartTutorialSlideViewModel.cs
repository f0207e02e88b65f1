using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// One page of the chart tutorial: a title, a line of help and the animation showing the gesture.
    /// </summary>
    public sealed class ChartTutorialSlideViewModel : ViewModelBase, IChartTutorialSlideViewModel, ITabViewModel
    {
        public ChartTutorialSlideViewModel(string title, string subtitle, string lottieFileName)
        {
            Title = title;
            Subtitle = subtitle;
            LottieFileName = lottieFileName;
        }

        public string Title { get; }

        public string Subtitle { get; }

        public string LottieFileName { get; }
    }
}
