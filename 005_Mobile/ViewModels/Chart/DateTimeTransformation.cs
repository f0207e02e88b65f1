/*
 * Immutable bundle of the start coordinate, bar count and zoom parameters that the date-time
 * calculator reads to map between indexes, pixels and times.
 */
namespace Mobile.ViewModels.Chart
{
    public sealed class DateTimeTransformation : IDateTimeTransformation
    {
        public DateTimeTransformation(ChartXCoordinate xCoordinate, int recordCount, IZoomParameters zoomParameters)
        {
            XCoordinate = xCoordinate;
            RecordCount = recordCount;
            ZoomParameters = zoomParameters;
        }

        public ChartXCoordinate XCoordinate { get; }

        public int RecordCount { get; }

        public IZoomParameters ZoomParameters { get; }
    }
}
