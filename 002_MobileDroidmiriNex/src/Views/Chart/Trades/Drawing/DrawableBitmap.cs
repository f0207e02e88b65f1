namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;

using Android.Content.Res;
using Android.Graphics;

/// <summary>
/// A picture item of a row, centred vertically in the row's box; the vertical padding adds to
/// the height the row needs.
/// </summary>
public class DrawableBitmap : IDrawableItem
{
    private Bitmap _bitmap;
    private float _verticalPadding;

    public Paint Paint { get; set; }

    public float? Width => _bitmap?.Width;

    public float? MinHeight => _bitmap == null ? null : _bitmap.Height + 2f * _verticalPadding;

    public void SetBitmap(Bitmap bitmap)
    {
        _bitmap = bitmap;
    }

    public void SetVerticalPadding(float verticalPadding)
    {
        _verticalPadding = verticalPadding;
    }

    public void Draw(DrawingArgs args)
    {
        if (_bitmap == null)
        {
            return;
        }

        args.Canvas.DrawBitmap(_bitmap, args.X, args.RoundingRectangle.CenterY - _bitmap.Height / 2f, Paint);
    }

    public IDrawableItem ApplyResources(Resources resources) => this;
}
