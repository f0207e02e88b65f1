/*
 * Makes separator items for drawn rows, each a vertical line at the item's x. The paint is fetched
 * through a delegate on every draw. Protection separators therefore follow their paint container's
 * current paint, and entry-price separators use a half-transparent white stroke.
 */
namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;

using Android.Content.Res;
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;

/// <summary>
/// Thin vertical lines between the items of a row, over the middle half of the row's height.
/// </summary>
public static class DrawableSeparatorFactory
{
    public static IDrawableItem CreateForProtection(PaintContainer paintContainer) => new Separator(() => paintContainer.Paint);

    public static IDrawableItem CreateForEntryPrice() =>
        new Separator(() => PaintCache.Instance.GetImmutableStrokePaint(ColorExtensions.ColorFromResourceId(Resource.Color.text_white).AddHalfTransparency()));

    private sealed class Separator : IDrawableItem
    {
        private readonly System.Func<Paint> _paint;

        public Separator(System.Func<Paint> paint, float? width = null)
        {
            _paint = paint;
            Width = width;
        }

        public float? MinHeight => null;
        public float? Width { get; }

        public void Draw(DrawingArgs args)
        {
            var rectangle = args.RoundingRectangle;
            // Width is null until ApplyResources returns a copy holding the line width. From then
            // on the line is shifted by half that width to sit in the middle of its slot.
            var x = args.X + (Width ?? 0f) / 2f;
            args.Canvas.DrawLine(x, rectangle.Top + rectangle.Height() / 4f, x, rectangle.Bottom - rectangle.Height() / 4f, _paint());
        }

        public IDrawableItem ApplyResources(Resources resources) => new Separator(_paint, resources.GetDimension(Resource.Dimension.lines_width));
    }
}
