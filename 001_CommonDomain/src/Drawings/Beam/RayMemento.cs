/*
 * Saved state of a ray, a beam tagged with its type.
 */
namespace Common.Domain.Drawings.Beam
{
    public class RayMemento : BeamMemento
    {
        public override DrawingType Type => DrawingType.Ray;
    }
}
