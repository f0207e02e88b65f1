namespace Mobile.ViewModels.Chart.Context
{
    /// <summary>
    /// Normal charts take gestures; small ones (embedded in other screens) only show.
    /// </summary>
    public enum ChartSize
    {
        Normal,
        Small
    }
}
