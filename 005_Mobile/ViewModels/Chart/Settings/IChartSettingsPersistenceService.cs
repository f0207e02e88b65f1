namespace Mobile.ViewModels.Chart.Settings
{
    /// <summary>
    /// Chart preferences kept between runs.
    /// </summary>
    public interface IChartSettingsPersistenceService
    {
        /// <summary>Whether a drawing picked on the drawings screen is placed by tapping the chart.</summary>
        bool IsDrawingPlacedByTapOnChart { get; set; }
    }
}
