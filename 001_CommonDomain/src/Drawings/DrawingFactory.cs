/*
 * Turns a saved memento into its live drawing, choosing by the memento's runtime class. It also
 * makes an unsaved preview for a chosen drawing type, with a fresh id. Every beam memento, whether
 * trend line, ray or arrow line, becomes the same MainThreadBeam class, while the previews keep
 * one class per type. originalDrawingId is passed unchanged to the drawing.
 */
using System;
using System.Linq;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.Beam.Prototypes;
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
    /// Makes the saved drawing for a memento, and the placement preview of a drawing type.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IDrawingFactory))]
    public class DrawingFactory : IDrawingFactory
    {
        public IMainThreadDrawing Create(DrawingMemento memento, string originalDrawingId)
        {
            // Cases go by memento class, and the BeamMemento case catches all its subclasses. A
            // memento class with no case reaches default and throws.
            switch (memento)
            {
                case HorizontalLineMemento horizontalLine:
                    return new MainThreadHorizontalLine(horizontalLine, originalDrawingId);
                case VerticalLineMemento verticalLine:
                    return new MainThreadVerticalLine(verticalLine, originalDrawingId);
                case BeamMemento beam:
                    return new MainThreadBeam(beam, originalDrawingId);
                case FibonacciRetracementMemento fibonacci:
                    return new MainThreadFibonacciRetracement(fibonacci, originalDrawingId);
                case RectangleMemento rectangle:
                    return new MainThreadRectangle(rectangle, originalDrawingId);
                case TriangleMemento triangle:
                    return new MainThreadTriangle(triangle, originalDrawingId);
                case EquidistantPriceChannelMemento channel:
                    return new MainThreadEquidistantPriceChannel(channel, originalDrawingId);
                default:
                    // A null memento also ends here, and the message then names no type.
                    throw new ArgumentException($"No drawing for {memento?.GetType().Name}", nameof(memento));
            }
        }

        public IMainThreadDrawing CreatePrototype(string symbolName, DrawingType drawingType)
        {
            // Each call makes a new GUID for the instance id, so prototypes from separate calls
            // get distinct ids.
            string id = Guid.NewGuid().ToString();
            switch (drawingType)
            {
                case DrawingType.HorizontalLine:
                    return new HorizontalLinePrototype(symbolName, id);
                case DrawingType.VerticalLine:
                    return new VerticalLinePrototype(symbolName, id);
                case DrawingType.TrendLine:
                    return new MainThreadTrendLinePrototype(symbolName, id);
                case DrawingType.Ray:
                    return new MainThreadRayPrototype(symbolName, id);
                case DrawingType.ArrowLine:
                    return new MainThreadArrowLinePrototype(symbolName, id);
                case DrawingType.FibonacciRetracement:
                    // A new level collection memento supplies the default levels, each wrapped as
                    // a FibonacciLevel; a new retracement memento starts from the same defaults.
                    var levels = new FibonacciLevelCollectionMemento().Levels.Select(l => (IFibonacciLevel)new FibonacciLevel(l)).ToArray();
                    return new MainThreadFibonacciRetracementPrototype(symbolName, id, levels);
                case DrawingType.Rectangle:
                    return new MainThreadRectanglePrototype(symbolName, id);
                case DrawingType.Triangle:
                    return new MainThreadTrianglePrototype(symbolName, id);
                case DrawingType.EquidistantPriceChannel:
                    return new MainThreadEquidistantPriceChannelPrototype(symbolName, id);
                default:
                    // Also reached for an integer cast to DrawingType that names no member.
                    throw new ArgumentOutOfRangeException(nameof(drawingType), drawingType, null);
            }
        }
    }
}
