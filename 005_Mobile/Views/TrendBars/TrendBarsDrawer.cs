/*
 * Reads the visible records into open, high, low, close tuples, then draws them by plot type: a
 * line or filled area through the closes, dots at the closes, or wicks with ticks or bodies. Each
 * record index becomes pixel x through the date-time calculator, and each price becomes pixel y
 * through the Y transformation in DrawingArgs. Plot type, palette and Heikin-Ashi flag are fixed
 * at construction, so changing any of them needs a new drawer.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Chart;
using Core.Framework.Extension.System;
using Mobile.AlgoModel.DataManager;
using Mobile.Views.Canvas;
using PointF = Core.Framework.Extension.Chart.PointF;

namespace Mobile.Views.TrendBars
{
    /// <summary>
    /// Draws the visible bars as bars, candlesticks, a line, dots or an area; Heikin-Ashi bars are averaged from the plain ones.
    /// </summary>
    public sealed class TrendBarsDrawer : ITrendBarsDrawer
    {
        private readonly ChartPlotType _plotType;
        private readonly TrendBarColors _colors;
        private readonly bool _isHeikinAshi;

        public TrendBarsDrawer(ChartPlotType plotType, TrendBarColors colors, bool isHeikinAshi)
        {
            _plotType = plotType;
            _colors = colors;
            _isHeikinAshi = isHeikinAshi;
        }

        public void Draw(ref DrawingArgs args)
        {
            var data = args.DataManager;
            // Nothing is drawn without records, a Y transformation or a canvas.
            if (data == null || data.RecordCount == 0 || args.YTransformation == null || args.Canvas == null)
            {
                return;
            }

            // Widens the visible range by one bar on each side, clamped to the records; e.g. Index
            // 5, MaxVisibleIndex 20 and 18 records give first 4 and last 17.
            var first = Math.Max(0, args.ViewPort.XCoordinate.Index - 1);
            var last = Math.Min(data.RecordCount - 1, args.ViewPort.MaxVisibleIndex + 1);
            // Happens, for example, when the view port starts beyond the last record.
            if (first > last)
            {
                return;
            }

            var bars = ReadBars(data, first, last);
            switch (_plotType)
            {
                case ChartPlotType.Line:
                case ChartPlotType.Area:
                    DrawLine(ref args, bars, first);
                    break;
                case ChartPlotType.Dots:
                    DrawDots(ref args, bars, first);
                    break;
                // Any other plot type goes to DrawBars, which draws ticks only for Bars and filled
                // bodies for the rest.
                default:
                    DrawBars(ref args, bars, first);
                    break;
            }
        }

        /// <summary>
        /// Returns one tuple per index from first to last, with slot 0 holding index first.
        /// </summary>
        private (double Open, double High, double Low, double Close)[] ReadBars(IUIThreadReadOnlyDataManager data, int first, int last)
        {
            // Heikin-Ashi values are chained from record 0, so the loop starts there even when
            // only later records are kept.
            var start = _isHeikinAshi ? 0 : first;
            var result = new (double Open, double High, double Low, double Close)[last - first + 1];
            double previousOpen = 0;
            double previousClose = 0;
            for (var i = start; i <= last; i++)
            {
                double open = data.Open[i], high = data.High[i], low = data.Low[i], close = data.Close[i];
                if (_isHeikinAshi)
                {
                    var haClose = (open + high + low + close) / 4;
                    // Record 0 opens at the midpoint of its own open and close, and later records
                    // open at the midpoint of the previous Heikin-Ashi open and close. E.g. open
                    // 10, high 14, low 8, close 12 at record 0 gives close 11 and open 11, and the
                    // next record opens at 11.
                    var haOpen = i == 0 ? (open + close) / 2 : (previousOpen + previousClose) / 2;
                    (open, close) = (haOpen, haClose);
                    // High and low are widened to include the averaged open and close.
                    high = Math.Max(high, Math.Max(open, close));
                    low = Math.Min(low, Math.Min(open, close));
                    previousOpen = open;
                    previousClose = close;
                }

                // Records before first only feed the chain and are not stored.
                if (i >= first)
                {
                    result[i - first] = (open, high, low, close);
                }
            }

            return result;
        }

        private void DrawBars(ref DrawingArgs args, (double Open, double High, double Low, double Close)[] bars, int first)
        {
            var y = args.YTransformation;
            // Body width and shadow are at least one pixel; a bar width of 9 puts the body edges
            // 4.5 pixels on each side of x.
            var halfBody = (float)Math.Max(1, args.ZoomParameters.BarWidth) / 2;
            var shadow = (float)Math.Max(1, args.ZoomParameters.ShadowWidth);
            for (var i = 0; i < bars.Length; i++)
            {
                var bar = bars[i];
                var x = (float)args.DateTimeTransformationCalculator.GetPixelByIndex(args.DateTimeTransformation, first + i);
                var color = bar.Close >= bar.Open ? _colors.Rising : _colors.Falling;
                float open = (float)y.GetPixelByPrice(bar.Open), close = (float)y.GetPixelByPrice(bar.Close);
                float high = (float)y.GetPixelByPrice(bar.High), low = (float)y.GetPixelByPrice(bar.Low);
                var stroke = new PaintKey(color, shadow, FillType.Stroke);
                args.Canvas.DrawLine(x, high, x, low, stroke);
                if (_plotType == ChartPlotType.Bars)
                {
                    // Bars style draws the open tick to the left of the wick and the close tick to
                    // the right.
                    args.Canvas.DrawLine(x - halfBody, open, x, open, stroke);
                    args.Canvas.DrawLine(x, close, x + halfBody, close, stroke);
                }
                else
                {
                    var top = Math.Min(open, close);
                    // The body is kept at least one pixel tall, so a bar whose open equals its
                    // close still shows.
                    var bottom = Math.Max(Math.Max(open, close), top + 1);
                    args.Canvas.DrawRectangle(x - halfBody, top, x + halfBody, bottom, new PaintKey(color, 0, FillType.Fill));
                }
            }
        }

        private void DrawLine(ref DrawingArgs args, (double Open, double High, double Low, double Close)[] bars, int first)
        {
            var points = new List<PointF>(bars.Length + 2);
            for (var i = 0; i < bars.Length; i++)
            {
                var x = (float)args.DateTimeTransformationCalculator.GetPixelByIndex(args.DateTimeTransformation, first + i);
                points.Add(new PointF(x, (float)args.YTransformation.GetPixelByPrice(bars[i].Close)));
            }

            // A fill needs at least two points; the area polygon is closed down to y equal to the
            // canvas height, below the last and first points.
            if (_plotType == ChartPlotType.Area && points.Count > 1)
            {
                var area = new List<PointF>(points)
                {
                    new PointF(points[points.Count - 1].X, args.Canvas.Height),
                    new PointF(points[0].X, args.Canvas.Height)
                };
                // The fill uses the line color with alpha 60 of 255.
                var fill = Color.FromArgb(60, _colors.Line.R, _colors.Line.G, _colors.Line.B);
                args.Canvas.DrawPath(area.ToArray(), new PaintKey(fill, 0, FillType.Fill, true));
            }

            // The line is drawn after the fill, so it stays on top.
            args.Canvas.DrawPath(points.ToArray(), new PaintKey(_colors.Line, 2, FillType.Interpolation, true));
        }

        private void DrawDots(ref DrawingArgs args, (double Open, double High, double Low, double Close)[] bars, int first)
        {
            // Radius is a quarter of the bar width, at least 1.5; a bar width of 8 gives 2.
            var radius = (float)Math.Max(1.5, args.ZoomParameters.BarWidth / 4);
            var paint = new PaintKey(_colors.Line, 0, FillType.Fill, true);
            for (var i = 0; i < bars.Length; i++)
            {
                var x = (float)args.DateTimeTransformationCalculator.GetPixelByIndex(args.DateTimeTransformation, first + i);
                args.Canvas.DrawCircle(x, (float)args.YTransformation.GetPixelByPrice(bars[i].Close), radius, paint);
            }
        }
    }
}
