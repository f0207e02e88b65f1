using System;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.Views.Canvas;

namespace Mobile.Views.Drawings
{
    /// <summary>
    /// What a drawing renderer paints with: the panel's price and time transformations, the chart colours, the
    /// canvas, and the platform's own canvas for renderers that need it.
    /// </summary>
    public struct DrawingsRendererArgs
    {
        public DrawingsRendererArgs(IPanelContext panelContext, IChartColorConfiguration colors, IPixelCanvas canvas, object nativeCanvas)
        {
            PanelContext = panelContext;
            Colors = colors;
            Canvas = canvas;
            NativeCanvas = nativeCanvas;
        }

        public IPanelContext PanelContext { get; }

        public IChartColorConfiguration Colors { get; }

        public IPixelCanvas Canvas { get; }

        public object NativeCanvas { get; }

        /// <summary>The x pixel of a time, or null while the chart has no time axis or the time is not set.</summary>
        public float? GetX(DateTime? dateTime)
        {
            var chartContext = PanelContext.ChartContext;
            if (dateTime == null || chartContext.DateTimeTransformation == null)
            {
                return null;
            }

            return (float)chartContext.DateTimeTransformationCalculator.GetPixelByDateTime(chartContext.DateTimeTransformation, dateTime.Value);
        }

        /// <summary>The y pixel of a price, or null while the panel has no price axis or the price is not set.</summary>
        public float? GetY(double? price)
        {
            if (price == null || PanelContext.YTransformation == null)
            {
                return null;
            }

            return (float)PanelContext.YTransformation.GetPixelByPrice(price.Value);
        }
    }
}
