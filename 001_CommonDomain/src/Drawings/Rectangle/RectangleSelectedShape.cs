/*
 * Which part of a rectangle is selected: either point or the frame.
 */
namespace Common.Domain.Drawings.Rectangle
{
    public enum RectangleSelectedShape
    {
        Start,
        End,
        Frame
    }
}
