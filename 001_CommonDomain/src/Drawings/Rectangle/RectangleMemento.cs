/*
 * Saved rectangle state: the common drawing fields plus start and end points, which start as empty
 * PointMementos so a new instance has no null point.
 */
using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings.Rectangle
{
    public class RectangleMemento : DrawingMemento
    {
        public override DrawingType Type => DrawingType.Rectangle;

        public PointMemento StartPoint { get; set; } = new PointMemento();

        public PointMemento EndPoint { get; set; } = new PointMemento();
    }
}
