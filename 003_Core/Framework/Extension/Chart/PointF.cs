namespace Core.Framework.Extension.Chart
{
    /// <summary>
    /// A point on a drawing surface, in pixels.
    /// </summary>
    public readonly struct PointF
    {
        public PointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; }

        public float Y { get; }

        public override string ToString() => $"({X}, {Y})";
    }
}
