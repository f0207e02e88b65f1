/*
 * Builds a fresh array of tutorial slides, each pairing a localized title and subtitle with an
 * animation file name, so every caller gets its own instances.
 */
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// The pages of the chart tutorial, in the order they are shown.
    /// </summary>
    public static class ChartTutorialSlideViewModelListFactory
    {
        /// <summary>
        /// Matches the four slides Create builds, so adding or removing a slide means updating this
        /// value too.
        /// </summary>
        public const int TotalItemsCount = 4;

        public static ITabViewModel[] Create()
        {
            // ChartTutorialViewModel starts on element 0 and treats the last element as the Done
            // slide.
            return new ITabViewModel[]
            {
                new ChartTutorialSlideViewModel(MobileStrings.ChartTutorial_Zoom_Title, MobileStrings.ChartTutorial_Zoom_Subtitle, "chart_tutorial_zoom.json"),
                new ChartTutorialSlideViewModel(MobileStrings.ChartTutorial_Scroll_Title, MobileStrings.ChartTutorial_Scroll_Subtitle, "chart_tutorial_scroll.json"),
                new ChartTutorialSlideViewModel(MobileStrings.ChartTutorial_Crosshair_Title, MobileStrings.ChartTutorial_Crosshair_Subtitle, "chart_tutorial_crosshair.json"),
                new ChartTutorialSlideViewModel(MobileStrings.ChartTutorial_Trade_Title, MobileStrings.ChartTutorial_Trade_Subtitle, "chart_tutorial_trade.json")
            };
        }
    }
}
