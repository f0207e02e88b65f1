namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    /// <summary>
    /// How an indicator line is drawn: a joined line, a bar from zero for every value, or a dot for every value.
    /// </summary>
    public enum IndicatorLineStyle
    {
        Solid,
        Histogram,
        Points
    }
}
