/*
 * Direction to rotate a retracement: clockwise or counterclockwise.
 */
namespace Common.Domain.Drawings.FibonacciRetracement
{
    public enum RotationDirection
    {
        Clockwise,
        CounterClockwise
    }
}
