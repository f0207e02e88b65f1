/*
 * A chart item with optional minimum height and width that draws itself from DrawingArgs and
 * applies Android resources.
 */
namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;

using Android.Content.Res;

public interface IDrawableItem
{
    float? MinHeight { get; }
    float? Width { get;}
        
    void Draw(DrawingArgs args);
    IDrawableItem ApplyResources(Resources resources);
}
