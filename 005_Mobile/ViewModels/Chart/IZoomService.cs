namespace Mobile.ViewModels.Chart
{
    public interface IZoomService
    {
        IZoomParameters Scale(IZoomParameters initial, double scaleFactor);

        IZoomParameters SnapToPixels(IZoomParameters zoomParameters);
    }
}
