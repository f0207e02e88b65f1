namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;

using System.Drawing;
using Android.Content.Res;
using Canvas = Android.Graphics.Canvas;
using Paint = Android.Graphics.Paint;

/// <summary>
/// Draws the close button of a chart label: a rounded square with a cross, its left edge at the
/// given x and its centre on the given y.
/// </summary>
public class CloseButtonDrawer
{
    private const float CrossInsetFraction = 0.3f;

    private readonly float _size;
    private readonly float _cornerRadius;

    public CloseButtonDrawer(Resources resources)
    {
        _size = resources?.GetDimension(Resource.Dimension.handler_size) ?? 0f;
        _cornerRadius = resources?.GetDimension(Resource.Dimension.special_hint_view_cornerRadius) ?? 0f;
    }

    public RectangleDrawResult Draw(Canvas canvas, float x, float y, Paint fillPaint, Paint borderPaint, Paint crossPaint)
    {
        var top = y - _size / 2f;
        var right = x + _size;
        var bottom = top + _size;
        canvas.DrawRoundRect(x, top, right, bottom, _cornerRadius, _cornerRadius, fillPaint);
        if (borderPaint != null)
        {
            canvas.DrawRoundRect(x, top, right, bottom, _cornerRadius, _cornerRadius, borderPaint);
        }

        var inset = _size * CrossInsetFraction;
        canvas.DrawLine(x + inset, top + inset, right - inset, bottom - inset, crossPaint);
        canvas.DrawLine(x + inset, bottom - inset, right - inset, top + inset, crossPaint);
        return new RectangleDrawResult(right, new RectangleF(x, top, _size, _size));
    }
}
