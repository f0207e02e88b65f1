namespace Mobile.ViewModels.Chart.Context
{
    /// <summary>
    /// Chart spacing in pixels, from the platform's resources.
    /// </summary>
    public interface IDimensions
    {
        double IndicatorPanelVerticalPadding { get; }

        double VerticalGridStep { get; }
    }
}
