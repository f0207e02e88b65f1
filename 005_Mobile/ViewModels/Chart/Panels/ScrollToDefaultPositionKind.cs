namespace Mobile.ViewModels.Chart.Panels
{
    /// <summary>
    /// Why the chart offers to scroll back to the latest bars.
    /// </summary>
    public enum ScrollToDefaultPositionKind
    {
        Initial,
        AfterChartOpening,
        AfterIndicatorAdding,
        AfterTyping,
        Cancelled
    }
}
