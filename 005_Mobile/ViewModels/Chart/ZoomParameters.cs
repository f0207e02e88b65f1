/*
 * Holds a zoom level's bar spacing, bar width and shadow width, all fixed at construction.
 */
namespace Mobile.ViewModels.Chart
{
    public sealed class ZoomParameters : IZoomParameters
    {
        public ZoomParameters(double barDistance, double barWidth, double shadowWidth)
        {
            BarDistance = barDistance;
            BarWidth = barWidth;
            ShadowWidth = shadowWidth;
        }

        public double BarDistance { get; }

        public double BarWidth { get; }

        public double ShadowWidth { get; }
    }
}
