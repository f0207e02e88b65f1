/*
 * Measures and draws one text item of a row. Measuring goes through the paint container's key,
 * with bounds cached in the dictionary given to the constructor and shared by whoever passes it.
 * Empty text, or a container without a paint key, makes the item zero-sized and draws nothing.
 * ApplyResources only sets the vertical padding and returns the same instance.
 */
namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;

using System.Collections.Generic;
using Android.Content.Res;
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Views.Canvas;
using PaintContainer = Mobile.Droid.miriNex.Services.Cache.PaintContainer;

/// <summary>
/// A text item of a row, drawn with the paint of its paint container and centred vertically in
/// the row's box. Its size is measured from the text with that paint.
/// </summary>
public class DrawableText : IDrawableItem
{
    private readonly PaintContainer _paintContainer;
    private readonly Dictionary<StringPaintKeyKey, Rect> _textBoundsCache;
    private float _verticalPadding;

    public DrawableText(PaintContainer paintContainer, Dictionary<StringPaintKeyKey, Rect> textBoundsCache)
    {
        _paintContainer = paintContainer;
        _textBoundsCache = textBoundsCache;
    }

    public string Text { get; set; }

    /// <summary>
    /// Width is the tight box of the glyphs without padding, while MinHeight adds the padding above
    /// and below.
    /// </summary>
    public float? Width => string.IsNullOrEmpty(Text) || !_paintContainer.HasPaintKey ? 0f : MeasureText().Width();

    public float? MinHeight => string.IsNullOrEmpty(Text) || !_paintContainer.HasPaintKey ? 0f : MeasureText().Height() + 2f * _verticalPadding;

    public void SetPaintKey(PaintKey paintKey)
    {
        _paintContainer.SetPaintKey(paintKey);
    }

    public void Draw(DrawingArgs args)
    {
        if (string.IsNullOrEmpty(Text) || !_paintContainer.HasPaintKey)
        {
            return;
        }

        var bounds = MeasureText();
        // The baseline puts the centre of the text's bounding box on the row's centre. For
        // example, bounds with top −20 and bottom 5 (height 25) and CenterY 50 give a baseline of
        // 50 + 12.5 − 5 = 57.5, so the glyphs span 37.5 to 62.5.
        var baseline = args.RoundingRectangle.CenterY + bounds.Height() / 2f - bounds.Bottom;
        // Subtracting bounds.Left makes the glyphs' left edge, rather than the text origin, start
        // at X.
        args.Canvas.DrawText(Text, args.X - bounds.Left, baseline, _paintContainer.Paint);
    }

    public IDrawableItem ApplyResources(Resources resources)
    {
        _verticalPadding = resources.GetDimension(Resource.Dimension.smallMargin);
        return this;
    }

    private Rect MeasureText() => _paintContainer.PaintKey.GetTextBounds(Text, _textBoundsCache);
}
