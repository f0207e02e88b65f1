/*
 * Android source of fixed chart measurements: the axis sizes are read from dimension resources,
 * converted with ToDiu and cached on first access, while anchor paddings, corner radius, offsets,
 * text size and dash correction are constants. The constructor is private, so only the shared
 * Instance exists.
 */
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Drawings;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public sealed class DroidChartDimensions : IChartDimensions
    {
        public static readonly DroidChartDimensions Instance = new DroidChartDimensions();

        private DroidChartDimensions()
        {
        }

        private float? _xAxisHeightInDiu;
        /// <summary>
        /// The resource is read only while the field is null; the assignment expression stores the
        /// value and returns it. If Resources is null on first access, 0 is cached and kept.
        /// </summary>
        public float XAxisHeightInDiu => _xAxisHeightInDiu ?? (float)(_xAxisHeightInDiu = GetDimensionFromResourceInDiu(Resource.Dimension.chart_x_axis_height));

        private float? _yAxisHeightInDiu;
        public float YAxisWidthInDiu => _yAxisHeightInDiu ?? (float)(_yAxisHeightInDiu = GetDimensionFromResourceInDiu(Resource.Dimension.chart_y_axis_width));

        public float AnchorVerticalPaddingInDiu => 3;

        public float AnchorHorizontalPaddingInDiu => 2;

        public float AnchorCornerRadiusInDiu => 5;

        public float AnchorTopOffsetInDiu => 1f;

        public float AnchorLeftOffsetInDiu => 4;

        public float AnchorTextSize => 10;
        public int DashSizeCorrection => 4;

        private static float GetDimensionFromResourceInDiu(int resourceId)
        {
            return (ApplicationContext.Instance.Resources?.GetDimension(resourceId) ?? 0f).ToDiu().ToFloat();
        }
    }
}
