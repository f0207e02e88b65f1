/*
 * Which part of a triangle is selected: one of three points or the frame.
 */
namespace Common.Domain.Drawings.Triangle
{
    public enum TriangleSelectedShape
    {
        First,
        Second,
        Third,
        Frame
    }
}
