/*
 * Triangle drawing backed by a TriangleMemento, with its three corner points exposed through
 * wrappers over the memento's point objects.
 */
namespace Common.Domain.Drawings.Triangle
{
    public sealed class MainThreadTriangle : MainThreadDrawingBase<TriangleMemento>, IMainThreadTriangle
    {
        public MainThreadTriangle(TriangleMemento memento, string originalDrawingId) : base(memento, originalDrawingId)
        {
            // The wrappers are made once, from the point objects the memento holds now, so new
            // PointMemento objects assigned to the memento afterwards do not reach these
            // properties.
            FirstPoint = new PointWithMemento(memento.FirstPoint);
            SecondPoint = new PointWithMemento(memento.SecondPoint);
            ThirdPoint = new PointWithMemento(memento.ThirdPoint);
        }

        public override DrawingType DrawingType => DrawingType.Triangle;

        public IPoint FirstPoint { get; }

        public IPoint SecondPoint { get; }

        public IPoint ThirdPoint { get; }
    }
}
