/*
 * Supplies the minimum bar width in pixels; ZoomService uses it as the lowest bar distance.
 */
namespace Mobile.ViewModels.Chart.Services
{
    public interface IMinBarWidthProvider
    {
        int MinBarWidthInPixels { get; }
    }
}
