using System;

namespace Mobile.ViewModels.Chart.Extensions
{
    public static class ZoomParametersExtensions
    {
        /// <summary>
        /// How many bars apart grid lines go so that they are at least <paramref name="minimumPixelDistance"/> apart.
        /// </summary>
        public static int GetIndexDistanceForVerticalGridLines(this IZoomParameters zoomParameters, float minimumPixelDistance)
        {
            if (zoomParameters == null || zoomParameters.BarDistance <= 0)
            {
                return 1;
            }

            return Math.Max(1, (int)Math.Ceiling(minimumPixelDistance / zoomParameters.BarDistance));
        }
    }
}
