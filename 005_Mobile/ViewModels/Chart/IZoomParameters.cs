namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Horizontal zoom: pixels from one bar to the next, and the widths of a bar's body and shadow.
    /// </summary>
    public interface IZoomParameters
    {
        double BarDistance { get; }

        double BarWidth { get; }

        double ShadowWidth { get; }
    }
}
