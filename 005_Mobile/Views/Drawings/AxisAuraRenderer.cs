/*
 * Each pass finds the axis bands from the canvas size minus the chart dimensions. For each
 * selected drawing, it projects the drawing's points, takes the pixel extremes and fills one
 * rectangle on each band. Points that do not project are left out of the extremes, so a horizontal
 * line marks only the price axis and a vertical line only the time axis.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Canvas;

namespace Mobile.Views.Drawings
{
    /// <summary>
    /// For every selected drawing, shades the stretch of the price axis between its lowest and highest point and
    /// the stretch of the time axis between its first and last point, in a faint tone of its colour.
    /// </summary>
    public sealed class AxisAuraRenderer : IAxisAuraRenderer
    {
        /// <summary>
        /// Alpha out of 255, about a quarter of full opacity.
        /// </summary>
        private const int AuraAlpha = 64;
        private const float LineAuraInDiu = 2;
        private readonly IChartDimensions _dimensions;

        public AxisAuraRenderer(IChartDimensions dimensions)
        {
            _dimensions = dimensions;
        }

        public void Render(IEnumerable<IRenderingModel> renderingModels, ref DrawingsRendererArgs args)
        {
            var canvas = args.Canvas;
            float yAxisLeft = canvas.Width - _dimensions.YAxisWidthInDiu.ToPixelsFloat();
            float xAxisTop = canvas.Height - _dimensions.XAxisHeightInDiu.ToPixelsFloat();
            foreach (var model in renderingModels)
            {
                if (!model.IsSelected)
                {
                    continue;
                }

                // The extremes start inverted, so the first projected value sets both ends. If
                // nothing projects, min stays above max.
                float minX = float.MaxValue, maxX = float.MinValue, minY = float.MaxValue, maxY = float.MinValue;
                foreach (var (dateTime, price) in DrawingPoints.Get(model.Drawing))
                {
                    if (args.GetX(dateTime) is float x)
                    {
                        minX = Math.Min(minX, x);
                        maxX = Math.Max(maxX, x);
                    }

                    if (args.GetY(price) is float y)
                    {
                        minY = Math.Min(minY, y);
                        maxY = Math.Max(maxY, y);
                    }
                }

                var color = model.Drawing.Color;
                var aura = new PaintKey(Color.FromArgb(AuraAlpha, color.R, color.G, color.B));
                // Half the band width is added on each side, so a single price still gives a
                // strip: at y 120 with a half width of 2, the rectangle spans 118 to 122.
                float half = LineAuraInDiu.ToPixelsFloat() / 2;
                // Skipped when no point had a price that projected to a pixel.
                if (minY <= maxY)
                {
                    canvas.DrawRectangle(yAxisLeft, minY - half, canvas.Width, maxY + half, aura);
                }

                if (minX <= maxX)
                {
                    canvas.DrawRectangle(minX - half, xAxisTop, maxX + half, canvas.Height, aura);
                }
            }
        }
    }
}
