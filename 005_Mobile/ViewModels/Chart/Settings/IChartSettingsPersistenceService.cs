using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Settings
{
    /// <summary>
    /// Chart preferences kept between runs.
    /// </summary>
    public interface IChartSettingsPersistenceService
    {
        /// <summary>Whether a drawing picked on the drawings screen is placed by tapping the chart.</summary>
        bool IsDrawingPlacedByTapOnChart { get; set; }

        /// <summary>The theme the charts are drawn in; light until the user picks another.</summary>
        Theme Theme { get; set; }
    }
}
