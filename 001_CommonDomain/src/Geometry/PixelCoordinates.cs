/*
 * Immutable screen point with operators that move it by a PixelDelta, add two points, divide one
 * and take the delta between two.
 */
namespace Common.Domain.Geometry
{
    /// <summary>
    /// A point on the screen in pixels.
    /// </summary>
    public readonly struct PixelCoordinates
    {
        public PixelCoordinates(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }

        public static PixelCoordinates operator +(PixelCoordinates point, PixelDelta delta)
        {
            return new PixelCoordinates(point.X + delta.X, point.Y + delta.Y);
        }

        /// <summary>Coordinate-wise sum; halved with <c>/ 2d</c> it gives the midpoint.</summary>
        public static PixelCoordinates operator +(PixelCoordinates left, PixelCoordinates right)
        {
            return new PixelCoordinates(left.X + right.X, left.Y + right.Y);
        }

        /// <summary>
        /// Plain double division, so a divisor of 0 gives infinities or NaN rather than an
        /// exception; (8, 12) / 2 gives (4, 6).
        /// </summary>
        public static PixelCoordinates operator /(PixelCoordinates point, double divisor)
        {
            return new PixelCoordinates(point.X / divisor, point.Y / divisor);
        }

        /// <summary>
        /// Gives the step from right to left: (5, 7) - (2, 3) is (3, 4), and adding that delta to
        /// (2, 3) gives (5, 7) again.
        /// </summary>
        public static PixelDelta operator -(PixelCoordinates left, PixelCoordinates right)
        {
            return new PixelDelta(left.X - right.X, left.Y - right.Y);
        }

        public override string ToString() => $"({X}, {Y})";
    }
}
