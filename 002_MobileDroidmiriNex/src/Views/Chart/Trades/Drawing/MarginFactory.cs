/*
 * Makes blank row items whose width comes from one of three dimension resources. Width stays null
 * until ApplyResources returns a new item holding the resolved width, and drawing does nothing.
 */
namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;

using Android.Content.Res;

/// <summary>
/// Empty space between the items of a row, its width taken from a dimension resource.
/// </summary>
public static class MarginFactory
{
    public static IDrawableItem CreateSmall() => new Margin(Resource.Dimension.smallMargin);

    public static IDrawableItem CreateStandard() => new Margin(Resource.Dimension.proper_big_margin);

    public static IDrawableItem CreateBig() => new Margin(Resource.Dimension.trade_information_view_big_margin);

    private sealed class Margin : IDrawableItem
    {
        private readonly int _dimensionId;

        public Margin(int dimensionId, float? width = null)
        {
            _dimensionId = dimensionId;
            Width = width;
        }

        public float? MinHeight => null;
        public float? Width { get; }

        public void Draw(DrawingArgs args)
        {
        }

        public IDrawableItem ApplyResources(Resources resources) => new Margin(_dimensionId, resources.GetDimension(_dimensionId));
    }
}
