using System;
using Core.Framework.Extension.Chart;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
    /// <summary>
    /// Top-left corner of the label of a chart's extreme point: centred on the point horizontally, above the maximum and below
    /// the minimum, kept inside the chart (flipped to the other side where it does not fit).
    /// </summary>
    public static class ExtremumLabelPositionCalculator
    {
        public static PointF CalculateLabelPositionForMinimumExtremum(double x, double y, double labelWidth, double labelHeight,
            double chartHeight, double chartWidth, double horizontalMargin, double verticalMargin)
        {
            var top = y + verticalMargin;
            if (top + labelHeight > chartHeight)
            {
                top = y - verticalMargin - labelHeight;
            }

            return new PointF(GetLeft(x, labelWidth, chartWidth, horizontalMargin), (float)Clamp(top, 0, chartHeight - labelHeight));
        }

        public static PointF CalculateLabelPositionForMaximumExtremum(double x, double y, double labelWidth, double labelHeight,
            double chartHeight, double chartWidth, double horizontalMargin, double verticalMargin)
        {
            var top = y - verticalMargin - labelHeight;
            if (top < 0)
            {
                top = y + verticalMargin;
            }

            return new PointF(GetLeft(x, labelWidth, chartWidth, horizontalMargin), (float)Clamp(top, 0, chartHeight - labelHeight));
        }

        private static float GetLeft(double x, double labelWidth, double chartWidth, double horizontalMargin)
        {
            return (float)Clamp(x - labelWidth / 2, horizontalMargin, chartWidth - labelWidth - horizontalMargin);
        }

        private static double Clamp(double value, double min, double max)
        {
            return max < min ? min : Math.Min(Math.Max(value, min), max);
        }
    }
}
