namespace Common.Domain.Drawings.Beam
{
    /// <summary>
    /// A saved trend line, ray or arrow line; its points write to the memento.
    /// </summary>
    public sealed class MainThreadBeam : MainThreadDrawingBase<BeamMemento>, IMainThreadTrendLine, IMainThreadRay, IMainThreadArrowLine
    {
        public MainThreadBeam(BeamMemento memento, string originalDrawingId) : base(memento, originalDrawingId)
        {
            StartPoint = new PointWithMemento(memento.StartPoint);
            EndPoint = new PointWithMemento(memento.EndPoint);
        }

        public override DrawingType DrawingType => Memento.Type;

        public IPoint StartPoint { get; }

        public IPoint EndPoint { get; }
    }
}
