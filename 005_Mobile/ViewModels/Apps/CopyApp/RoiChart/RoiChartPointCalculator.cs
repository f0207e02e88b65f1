/*
 * Maps ROI points to chart coordinates through a point constructor the caller supplies. Each x is
 * the point's elapsed time as a share of the whole time span, times width: points at 0 h, 1 h and
 * 4 h with width 400 give x values of 0, 100 and 400.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Copy.Roi;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    /// <summary>
    /// Places ROI points on a chart: x linear in time from the first point (0) to the last (width), y by the transformation.
    /// </summary>
    public static class RoiChartPointCalculator
    {
        public static IList<TPoint> CreatePoints<TPoint>(IYTransformation yTransformation, IReadOnlyList<Roi> rois, double width,
            Func<float, float, TPoint> createPoint)
        {
            var points = new List<TPoint>(rois.Count);
            if (rois.Count == 0)
            {
                return points;
            }

            var start = rois[0].DateTime;
            var ticks = (rois[rois.Count - 1].DateTime - start).Ticks;
            for (var i = 0; i < rois.Count; i++)
            {
                // When the time span is zero or negative, several points are instead spread evenly
                // by index, and a lone point sits at x 0.
                var share = ticks > 0
                    ? (double)(rois[i].DateTime - start).Ticks / ticks
                    : rois.Count > 1 ? (double)i / (rois.Count - 1) : 0d;
                var y = yTransformation.GetPixelByPrice(rois[i].RoiValueInPercent);
                points.Add(createPoint((float)(share * width), (float)y));
            }

            // A lone point is repeated at x = width, so it draws as a flat line across the chart.
            if (rois.Count == 1)
            {
                points.Add(createPoint((float)width, (float)yTransformation.GetPixelByPrice(rois[0].RoiValueInPercent)));
            }

            return points;
        }
    }
}
