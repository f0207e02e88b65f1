/*
 * Builds a fresh memento for a drawing's type through the memento factory. It copies the symbol,
 * style and lock onto it and, for retracements, the price display and levels.
 * CopySettingsAndPoints calls CopySettings first and then copies the anchors for the drawing's
 * type, so a duplicate can sit on the same spot. Levels and points are copied value by value into
 * memento objects, so later edits to the source drawing do not reach the copy.
 */
using System.Linq;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.EquidistantChannel;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.Rectangle;
using Common.Domain.Drawings.Triangle;
using Common.Domain.Drawings.VerticalLine;
using Common.Domain.Persistence.Drawings;
using Core.Container.Attributes;

namespace Common.Domain.Drawings
{
    /// <summary>
    /// Makes a new memento (with its own instance id) with a drawing's symbol, style and
    /// Fibonacci settings, and with its points too when asked.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ICopyDrawingSettingsService))]
    public class CopyDrawingSettingsService : ICopyDrawingSettingsService
    {
        private readonly IDrawingMementoFactory _mementoFactory;

        public CopyDrawingSettingsService(IDrawingMementoFactory mementoFactory)
        {
            _mementoFactory = mementoFactory;
        }

        public DrawingMemento CopySettings(IMainThreadDrawing drawing)
        {
            // The factory throws for a type it has no case for, so every DrawingType a drawing
            // reports needs a case there.
            var memento = _mementoFactory.Create(drawing.DrawingType);
            memento.SymbolName = drawing.SymbolName;
            memento.LineDash = drawing.LineDash;
            memento.LineWidth = drawing.LineWidth;
            memento.Color = drawing.Color;
            memento.IsLocked = drawing.IsLocked;
            // Copies only when both the drawing and the new memento are retracements; any other
            // pairing keeps the memento's defaults.
            if (drawing is IMainThreadFibonacciRetracement fibonacci && memento is FibonacciRetracementMemento fibonacciMemento)
            {
                fibonacciMemento.ShowPrices = fibonacci.ShowPrices;
                // Each level becomes a new memento holding only its display flag and percentage,
                // and the result replaces the memento's default level array.
                fibonacciMemento.Levels = fibonacci.Levels
                    .Select(l => new FibonacciLevelMemento { IsDisplayed = l.IsDisplayed, Percentage = l.Percentage })
                    .ToArray();
            }

            return memento;
        }

        public DrawingMemento CopySettingsAndPoints(IMainThreadDrawing drawing)
        {
            var memento = CopySettings(drawing);
            // The first case whose drawing and memento types both match wins. A drawing matching
            // no case keeps only its settings, with default points.
            switch (drawing)
            {
                case IHorizontalLine horizontalLine when memento is HorizontalLineMemento m:
                    m.Price = horizontalLine.Price;
                    break;
                case IVerticalLine verticalLine when memento is VerticalLineMemento m:
                    m.DateTime = verticalLine.DateTime;
                    break;
                case IMainThreadBeam beam when memento is BeamMemento m:
                    Copy(beam.StartPoint, m.StartPoint);
                    Copy(beam.EndPoint, m.EndPoint);
                    break;
                case IMainThreadFibonacciRetracement fibonacci when memento is FibonacciRetracementMemento m:
                    Copy(fibonacci.StartPoint, m.StartPoint);
                    Copy(fibonacci.EndPoint, m.EndPoint);
                    break;
                case IMainThreadRectangle rectangle when memento is RectangleMemento m:
                    Copy(rectangle.StartPoint, m.StartPoint);
                    Copy(rectangle.EndPoint, m.EndPoint);
                    break;
                case IMainThreadTriangle triangle when memento is TriangleMemento m:
                    Copy(triangle.FirstPoint, m.FirstPoint);
                    Copy(triangle.SecondPoint, m.SecondPoint);
                    Copy(triangle.ThirdPoint, m.ThirdPoint);
                    break;
                case IMainThreadEquidistantPriceChannel channel when memento is EquidistantPriceChannelMemento m:
                    Copy(channel.StartPoint, m.StartPoint);
                    Copy(channel.EndPoint, m.EndPoint);
                    // A channel also needs Distance, which its two points do not carry.
                    m.Distance = channel.Distance;
                    break;
            }

            return memento;
        }

        /// <summary>
        /// Writes the two values into an existing point memento rather than replacing it.
        /// </summary>
        private static void Copy(IPoint point, PointMemento memento)
        {
            memento.Price = point.Price;
            memento.DateTime = point.DateTime;
        }
    }
}
