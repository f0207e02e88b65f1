using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings.Beam
{
    /// <summary>
    /// Saved state of a drawing between two points.
    /// </summary>
    public abstract class BeamMemento : DrawingMemento
    {
        public PointMemento StartPoint { get; set; } = new PointMemento();

        public PointMemento EndPoint { get; set; } = new PointMemento();
    }
}
