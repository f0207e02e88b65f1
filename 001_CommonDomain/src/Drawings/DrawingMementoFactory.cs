/*
 * Makes an empty memento, one class per drawing type, for callers that need a memento before any
 * values are copied in. The switch must stay in step with DrawingType: a member with no case
 * throws. CopySettings relies on this factory, so its failure there comes from here.
 */
using System;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.EquidistantChannel;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.Rectangle;
using Common.Domain.Drawings.Triangle;
using Common.Domain.Persistence.Drawings;
using Core.Container.Attributes;

namespace Common.Domain.Drawings
{
    [Export(InstanceKind.SingleInstance, typeof(IDrawingMementoFactory))]
    public class DrawingMementoFactory : IDrawingMementoFactory
    {
        public DrawingMemento Create(DrawingType drawingType)
        {
            switch (drawingType)
            {
                case DrawingType.HorizontalLine:
                    return new HorizontalLineMemento();
                case DrawingType.VerticalLine:
                    return new VerticalLineMemento();
                case DrawingType.TrendLine:
                    return new TrendLineMemento();
                case DrawingType.Ray:
                    return new RayMemento();
                case DrawingType.ArrowLine:
                    return new ArrowLineMemento();
                case DrawingType.FibonacciRetracement:
                    return new FibonacciRetracementMemento();
                case DrawingType.Rectangle:
                    return new RectangleMemento();
                case DrawingType.Triangle:
                    return new TriangleMemento();
                case DrawingType.EquidistantPriceChannel:
                    return new EquidistantPriceChannelMemento();
                // Reached for a DrawingType member with no case and for any value outside the
                // enum.
                default:
                    throw new ArgumentOutOfRangeException(nameof(drawingType), drawingType, null);
            }
        }
    }
}
