/*
 * Derives new zoom parameters from a pinch factor, and rounds them to whole pixels.
 */
namespace Mobile.ViewModels.Chart.Services
{
    public interface IZoomService
    {
        IZoomParameters Scale(IZoomParameters initial, double scaleFactor);

        IZoomParameters SnapToPixels(IZoomParameters zoomParameters);
    }
}
