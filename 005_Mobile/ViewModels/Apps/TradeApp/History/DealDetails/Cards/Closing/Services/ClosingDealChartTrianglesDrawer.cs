/*
 * Draws one filled, outlined triangle per fill, with its tip on the point's pixel.
 */
using System.Collections.Generic;
using Common.Domain.Traders;
using Mobile.Views.Canvas;
using Color = Core.Framework.Extension.System.Color;
using PointF = Core.Framework.Extension.Chart.PointF;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services
{
    /// <summary>
    /// Marks each fill of a closed deal with a triangle: pointing up under a buy, down over a sell.
    /// </summary>
    public static class ClosingDealChartTrianglesDrawer
    {
        public static void Draw(List<IClosingDealChartPointViewModel> points, PointF[] pixels, IPixelCanvas canvas,
            Color fillColor, Color outlineColor, float barWidthInPixels)
        {
            // Sizes scale with bar width: bars 4 px wide give triangles 16 px across and 12 px
            // tall.
            float halfWidth = barWidthInPixels * 2;
            float height = barWidthInPixels * 3;
            // Points and pixels are paired by index, and extra entries on either side are skipped.
            for (int i = 0; i < points.Count && i < pixels.Length; i++)
            {
                PointF tip = pixels[i];
                // A buy puts the base at a larger Y than the tip, and a sell at a smaller one.
                float baseY = points[i].TradeSide == TradeSide.Buy ? tip.Y + height : tip.Y - height;
                // The tip is repeated so the path closes.
                PointF[] triangle =
                {
                    tip,
                    new PointF(tip.X + halfWidth, baseY),
                    new PointF(tip.X - halfWidth, baseY),
                    tip
                };
                // Filled first, so the outline, half a bar wide, is drawn over the fill.
                canvas.DrawPath(triangle, new PaintKey(fillColor, 0f, FillType.Fill, true));
                canvas.DrawPath(triangle, new PaintKey(outlineColor, barWidthInPixels / 2, FillType.Stroke, true));
            }
        }
    }
}
