namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.Chart
{
    /// <summary>
    /// Which way a watchlist row's small chart went over its period.
    /// </summary>
    public enum SparkChartDirectionType
    {
        Hold,
        Up,
        Down
    }
}
