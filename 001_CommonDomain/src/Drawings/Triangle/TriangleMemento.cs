/*
 * Saved triangle state: the common drawing fields plus three points, each created empty so a new
 * instance never starts with a null point.
 */
using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings.Triangle
{
    public class TriangleMemento : DrawingMemento
    {
        public override DrawingType Type => DrawingType.Triangle;

        public PointMemento FirstPoint { get; set; } = new PointMemento();

        public PointMemento SecondPoint { get; set; } = new PointMemento();

        public PointMemento ThirdPoint { get; set; } = new PointMemento();
    }
}
