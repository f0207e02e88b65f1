/*
 * Saved state of a trend line, a beam tagged with its type.
 */
namespace Common.Domain.Drawings.Beam
{
    public class TrendLineMemento : BeamMemento
    {
        public override DrawingType Type => DrawingType.TrendLine;
    }
}
