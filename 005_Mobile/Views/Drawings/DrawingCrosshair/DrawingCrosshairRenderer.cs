/*
 * For each point of a selected drawing, a dashed vertical line runs the full canvas height and a
 * dashed horizontal line runs up to the price axis. On the axis, a background box is drawn and the
 * formatted price is written on it. Paints, the axis edge and the precision are fixed once per
 * pass and reused for every point.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Canvas;

namespace Mobile.Views.Drawings.DrawingCrosshair
{
    /// <summary>
    /// Draws a dashed crosshair through every point of the selected drawings, with the point's price in a label on
    /// the price axis, so the point can be read off exactly.
    /// </summary>
    public sealed class DrawingCrosshairRenderer
    {
        private const float DashInDiu = 4;
        private readonly IChartDimensions _dimensions;

        public DrawingCrosshairRenderer(IChartDimensions dimensions)
        {
            _dimensions = dimensions;
        }

        public void Render(IEnumerable<IRenderingModel> renderingModels, ref DrawingsRendererArgs args)
        {
            var canvas = args.Canvas;
            var colors = args.Colors;
            var line = new PaintKey(colors.CrosshairMeasureStroke, 1f.ToPixelsFloat(), FillType.Stroke, lineType: LineType.Dash(DashInDiu.ToPixelsFloat()));
            var text = new PaintKey(colors.AxisLabelForeground, textSize: _dimensions.AnchorTextSize.ToPixelsFloat(), isAntiAlias: true, isText: true);
            var anchor = new PaintKey(colors.Background);
            float yAxisLeft = canvas.Width - _dimensions.YAxisWidthInDiu.ToPixelsFloat();
            float padding = _dimensions.AnchorHorizontalPaddingInDiu.ToPixelsFloat();
            // Five decimals are used when the panel has no scale precision source.
            int precision = args.PanelContext.ScalePrecisionValueSource?.Value ?? 5;
            foreach (var model in renderingModels)
            {
                if (!model.IsSelected)
                {
                    continue;
                }

                foreach (var (dateTime, price) in DrawingPoints.Get(model.Drawing))
                {
                    if (args.GetX(dateTime) is float x)
                    {
                        canvas.DrawLine(x, 0, x, canvas.Height, line);
                    }

                    if (args.GetY(price) is float y)
                    {
                        canvas.DrawLine(0, y, yAxisLeft, y, line);
                        // Formatted with fixed decimals: a price of 1.2345 at precision 5 reads
                        // "1.23450".
                        string label = price.Value.ToString("F" + precision);
                        var size = canvas.MeasureText(label, text);
                        // The box spans the axis width and is centred on y, with half the text
                        // height plus padding above and below. It is filled in the background
                        // colour, so it hides whatever is drawn beneath it.
                        canvas.DrawRectangle(yAxisLeft, y - size.Height / 2 - padding, canvas.Width, y + size.Height / 2 + padding, anchor);
                        // A baseline at y plus half the text height centres the text roughly on
                        // the line, inset from the axis edge by the padding.
                        canvas.DrawText(label, yAxisLeft + padding, y + size.Height / 2, text);
                    }
                }
            }
        }
    }
}
