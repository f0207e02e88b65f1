using System;

namespace Mobile.ViewModels.Chart.Axes
{
    public static class CrossPlatformXAxis
    {
        /// <summary>
        /// The first grid index (a multiple of <paramref name="indexDistance"/>) whose label, centred on its bar,
        /// starts at or after <paramref name="x"/>; null when there are no bars or no spacing.
        /// </summary>
        public static int? GetGridIndex(IDateTimeTransformationCalculator calculator,
                                        IDateTimeTransformation transformation,
                                        double x,
                                        float labelWidth,
                                        int indexDistance)
        {
            if (calculator == null || transformation == null || indexDistance <= 0 || transformation.RecordCount <= 0)
            {
                return null;
            }

            var index = (int)Math.Ceiling(calculator.GetIndexByPixel(transformation, x + labelWidth / 2));
            var remainder = ((index % indexDistance) + indexDistance) % indexDistance;
            return remainder == 0 ? index : index + indexDistance - remainder;
        }
    }
}
