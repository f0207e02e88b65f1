/*
 * Which part of a beam is selected: its start, end or frame.
 */
namespace Common.Domain.Drawings.Beam
{
    public enum BeamSelectedShape
    {
        Start,
        End,
        Frame
    }
}
