/*
 * Reduces any drawing to time–price pairs for the renderers that mark selected drawings. Get
 * handles the two single-axis lines itself and sends every other drawing through GetPoints, whose
 * point objects Of converts while dropping null ones. Either coordinate of a pair may be null, and
 * callers project each coordinate separately, so a pair can mark one axis only.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Drawings;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.EquidistantChannel;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.Rectangle;
using Common.Domain.Drawings.Triangle;
using Common.Domain.Drawings.VerticalLine;

namespace Mobile.Views.Drawings
{
    /// <summary>
    /// The time and price of each point of a drawing; a horizontal line has no time, a vertical line no price.
    /// </summary>
    public static class DrawingPoints
    {
        public static IEnumerable<(DateTime? DateTime, double? Price)> Get(IMainThreadDrawing drawing)
        {
            switch (drawing)
            {
                case IHorizontalLine horizontalLine:
                    // A single pair with no time, so callers can place it on the price axis only.
                    return new (DateTime?, double?)[] { (null, horizontalLine.Price) };
                case IVerticalLine verticalLine:
                    return new (DateTime?, double?)[] { (verticalLine.DateTime, null) };
                default:
                    // Drawing kinds that GetPoints does not handle come back as an empty sequence.
                    return Of(GetPoints(drawing));
            }
        }

        /// <summary>The points of a drawing placed by points (none for a horizontal or vertical line).</summary>
        public static IPoint[] GetPoints(IMainThreadDrawing drawing)
        {
            switch (drawing)
            {
                case IMainThreadBeam beam:
                    return new[] { beam.StartPoint, beam.EndPoint };
                case IMainThreadRectangle rectangle:
                    return new[] { rectangle.StartPoint, rectangle.EndPoint };
                case IMainThreadTriangle triangle:
                    return new[] { triangle.FirstPoint, triangle.SecondPoint, triangle.ThirdPoint };
                case IMainThreadFibonacciRetracement fibonacci:
                    return new[] { fibonacci.StartPoint, fibonacci.EndPoint };
                case IMainThreadEquidistantPriceChannel channel:
                    return new[] { channel.StartPoint, channel.EndPoint };
                default:
                    // Also reached for horizontal and vertical lines, which match none of the
                    // cases above.
                    return Array.Empty<IPoint>();
            }
        }

        /// <summary>
        /// Lazy: the nulls are filtered each time the result is enumerated, over the array built
        /// when Get was called.
        /// </summary>
        private static IEnumerable<(DateTime?, double?)> Of(IPoint[] points)
        {
            foreach (var point in points)
            {
                if (point != null)
                {
                    yield return (point.DateTime, point.Price);
                }
            }
        }
    }
}
