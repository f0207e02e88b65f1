/*
 * Both operations go through Create, which clamps the bar distance and derives the body width from
 * it.
 */
using System;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Services
{
    /// <summary>
    /// Pinch zoom: bar spacing scales with the pinch between the platform's minimum bar width and a fixed maximum;
    /// bodies take 70 % of the spacing.
    /// </summary>
    [Export(typeof(IZoomService))]
    public sealed class ZoomService : IZoomService
    {
        private const double MaxBarDistance = 120;
        private const double BodyRatio = 0.7;
        private readonly IMinBarWidthProvider _minBarWidthProvider;

        public ZoomService(IMinBarWidthProvider minBarWidthProvider)
        {
            _minBarWidthProvider = minBarWidthProvider;
        }

        public IZoomParameters Scale(IZoomParameters initial, double scaleFactor)
        {
            // A missing, non-positive or NaN factor leaves the zoom as it was.
            if (initial == null || scaleFactor <= 0 || double.IsNaN(scaleFactor))
            {
                return initial;
            }

            return Create(initial.BarDistance * scaleFactor);
        }

        public IZoomParameters SnapToPixels(IZoomParameters zoomParameters)
        {
            // Rounds the bar distance to whole pixels, then applies the same limits.
            return zoomParameters == null ? null : Create(Math.Round(zoomParameters.BarDistance));
        }

        private IZoomParameters Create(double barDistance)
        {
            // The minimum is at least 1 even if the provider reports 0.
            var min = Math.Max(1, _minBarWidthProvider.MinBarWidthInPixels);
            var distance = Math.Min(MaxBarDistance, Math.Max(min, barDistance));
            // Example: a minimum of 3 and a requested distance of 200 give distance 120 and body
            // 84; a distance of 1 gives a body of 0.7, which is raised to 1.
            return new ZoomParameters(distance, Math.Max(1, distance * BodyRatio), 1);
        }
    }
}
