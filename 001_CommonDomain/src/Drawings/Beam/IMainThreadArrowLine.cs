/*
 * Marks an arrow line as a beam with no members of its own.
 */
namespace Common.Domain.Drawings.Beam
{
    public interface IMainThreadArrowLine : IMainThreadBeam
    {
    }
}
