namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;

using System.Drawing;

/// <summary>
/// Where a row of items was drawn: the right edge after the last item, and the box around them.
/// </summary>
public readonly struct RectangleDrawResult
{
    public RectangleDrawResult(float totalWidth, RectangleF bounds)
    {
        TotalWidth = totalWidth;
        Bounds = bounds;
    }

    public float TotalWidth { get; }
    public RectangleF Bounds { get; }
}
