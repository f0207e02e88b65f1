/*
 * The two device orientations, portrait and landscape.
 */
namespace Mobile.ViewModels.Services.DeviceOrientation
{
    public enum DeviceOrientation
    {
        Portrait,
        Landscape
    }
}
