namespace Mobile.ViewModels.Chart.Trades
{
    /// <summary>
    /// A stop loss or take profit line on the chart.
    /// </summary>
    public interface IChartProtectionViewModel
    {
        /// <summary>The price the line is being dragged to, before it is applied.</summary>
        double DirtyPrice { get; set; }
    }
}
