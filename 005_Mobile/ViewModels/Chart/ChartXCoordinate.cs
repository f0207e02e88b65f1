using System;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// The left edge of the visible area: the index of the first visible bar and how many pixels of it are scrolled out.
    /// </summary>
    public readonly struct ChartXCoordinate
    {
        public ChartXCoordinate(int index, double offset)
        {
            Index = index;
            Offset = offset;
        }

        public int Index { get; }

        public double Offset { get; }

        public double GetAbsolutePixel(IZoomParameters zoomParameters) => Index * zoomParameters.BarDistance + Offset;

        public static ChartXCoordinate FromAbsolutePixel(double pixel, IZoomParameters zoomParameters)
        {
            var index = (int)Math.Floor(pixel / zoomParameters.BarDistance);
            return new ChartXCoordinate(index, pixel - index * zoomParameters.BarDistance);
        }

        /// <summary>
        /// Dragging the content right by <paramref name="pixels"/> brings earlier bars into view.
        /// </summary>
        public ChartXCoordinate MoveByPixels(double pixels, IZoomParameters zoomParameters)
        {
            return FromAbsolutePixel(GetAbsolutePixel(zoomParameters) - pixels, zoomParameters);
        }

        public double GetPixelDistance(ChartXCoordinate other, IZoomParameters zoomParameters)
        {
            return Math.Abs(GetAbsolutePixel(zoomParameters) - other.GetAbsolutePixel(zoomParameters));
        }
    }
}
