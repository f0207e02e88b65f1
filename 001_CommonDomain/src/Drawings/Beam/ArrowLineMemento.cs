/*
 * Saved state of an arrow line, a beam tagged with its type.
 */
namespace Common.Domain.Drawings.Beam
{
    public class ArrowLineMemento : BeamMemento
    {
        public override DrawingType Type => DrawingType.ArrowLine;
    }
}
