namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;

/// <summary>
/// A rectangle by its edges, as a value; sizes read as in Android's RectF.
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
    public float Width() => Right - Left;
    public float Height() => Bottom - Top;
}
