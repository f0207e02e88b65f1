/*
 * Bundles a canvas, an x position, a rounding rectangle and a text paint into one argument for
 * draw calls.
 */
namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;

using Android.Graphics;

public struct DrawingArgs
{
    public Canvas Canvas;
    public float X;
    public RectF2 RoundingRectangle;
    public Paint TextPaint;
}
