namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Where the visible area starts, how many bars there are and how wide they are drawn.
    /// </summary>
    public interface IDateTimeTransformation
    {
        ChartXCoordinate XCoordinate { get; }

        int RecordCount { get; }

        IZoomParameters ZoomParameters { get; }
    }
}
