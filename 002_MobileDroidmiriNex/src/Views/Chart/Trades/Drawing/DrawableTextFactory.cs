/*
 * Builds label text items from a colour or a colour resource id, each with a new paint container
 * set to a text paint of that colour, and hands the caller's text bounds cache on to the item.
 */
namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;

using System.Collections.Generic;
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Axes;

/// <summary>
/// Text items with a paint of their own, in the chart's label text style.
/// </summary>
public static class DrawableTextFactory
{
    public static DrawableText Create(int colorId, Dictionary<StringPaintKeyKey, Rect> textBoundsCache)
    {
        // Resolves the resource id to a colour, then takes the colour overload's path.
        return Create(ColorExtensions.ColorFromResourceId(colorId), textBoundsCache);
    }

    public static DrawableText Create(Color color, Dictionary<StringPaintKeyKey, Rect> textBoundsCache)
    {
        var paintContainer = new PaintContainer();
        paintContainer.SetPaintKey(PaintFactory.CreateForText(color));
        return new DrawableText(paintContainer, textBoundsCache);
    }
}
