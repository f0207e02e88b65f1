namespace Mobile.Views.Drawings
{
    /// <summary>
    /// Sizes of chart drawing elements in pixels.
    /// </summary>
    public interface IChartDimensions
    {
    }
}
