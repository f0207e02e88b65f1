namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;

/// <summary>
/// A rectangle by its edges, as a value.
/// </summary>
public readonly struct RectF2
{
    public RectF2(float left, float top, float right, float bottom)
    {
        Left = left;
        Top = top;
        Right = right;
        Bottom = bottom;
    }

    public float Left { get; }
    public float Top { get; }
    public float Right { get; }
    public float Bottom { get; }
    public float CenterY => (Top + Bottom) / 2f;
    public float Height => Bottom - Top;
}
