/*
 * Contract for drawing one frame of bars from shared drawing arguments.
 */
namespace Mobile.Views.TrendBars
{
    public interface ITrendBarsDrawer
    {
        void Draw(ref DrawingArgs args);
    }
}
