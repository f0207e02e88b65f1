/*
 * Rectangle drawing backed by a RectangleMemento, with its start and end points exposed through
 * wrappers over the memento's point objects.
 */
namespace Common.Domain.Drawings.Rectangle
{
    public sealed class MainThreadRectangle : MainThreadDrawingBase<RectangleMemento>, IMainThreadRectangle
    {
        public MainThreadRectangle(RectangleMemento memento, string originalDrawingId) : base(memento, originalDrawingId)
        {
            // The wrappers are made once, from the PointMemento objects the memento holds now, so
            // assigning new point objects to the memento later does not reach these properties.
            StartPoint = new PointWithMemento(memento.StartPoint);
            EndPoint = new PointWithMemento(memento.EndPoint);
        }

        public override DrawingType DrawingType => DrawingType.Rectangle;

        public IPoint StartPoint { get; }

        public IPoint EndPoint { get; }
    }
}
