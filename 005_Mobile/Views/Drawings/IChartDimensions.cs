namespace Mobile.Views.Drawings
{
    /// <summary>
    /// Sizes of chart drawing elements in pixels.
    /// </summary>
    public interface IChartDimensions
    {
        float XAxisHeightInDiu { get; }

        float YAxisWidthInDiu { get; }

        float AnchorHorizontalPaddingInDiu { get; }

        float AnchorTextSize { get; }
    }
}
