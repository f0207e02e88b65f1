using System;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// What the chart shows besides the bars; several can be on at once.
    /// </summary>
    [Flags]
    public enum ChartOption
    {
        None = 0,
        Ask = 1,
        Bid = 2,
        Grid = 4,
        GridLines = 8,
        Positions = 16,
        Orders = 32,
        PeriodSeparators = 64,
        TickVolume = 128,
        IndicatorTitles = 256,
        Targets = 512,
        PriceAlerts = 1024
    }
}
