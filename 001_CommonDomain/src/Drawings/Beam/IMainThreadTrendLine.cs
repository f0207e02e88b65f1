/*
 * Marks a trend line as a beam with no members of its own.
 */
namespace Common.Domain.Drawings.Beam
{
    public interface IMainThreadTrendLine : IMainThreadBeam
    {
    }
}
