namespace Mobile.ViewModels.Settings
{
    /// <summary>
    /// The time the watchlist's spark charts span.
    /// </summary>
    public enum SparkChartPeriod
    {
        Day,
        Week,
        Month
    }
}
