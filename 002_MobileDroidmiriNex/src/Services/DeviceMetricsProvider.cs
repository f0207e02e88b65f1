namespace Mobile.Droid.miriNex.Services;

using Android.App;
using Android.Util;

/// <summary>
/// Screen size from the application's display metrics: Width and Height in density-independent
/// units, the *Pixels values in pixels.
/// </summary>
public class DeviceMetricsProvider : IDeviceMetricsProvider
{
    private static DisplayMetrics Metrics => Application.Context.Resources.DisplayMetrics;

    public double Width => Metrics.WidthPixels / Metrics.Density;
    public double Height => Metrics.HeightPixels / Metrics.Density;
    public int WidthPixels => Metrics.WidthPixels;
    public int HeightPixels => Metrics.HeightPixels;
}
