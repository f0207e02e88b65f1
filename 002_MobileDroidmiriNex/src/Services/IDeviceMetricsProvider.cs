/*
 * Reports device screen width and height, both as doubles and as integer pixels.
 */
namespace Mobile.Droid.miriNex.Services;

public interface IDeviceMetricsProvider
{
    double Width { get; }
    double Height { get; }
    int WidthPixels { get; }
    int HeightPixels { get; }
}
