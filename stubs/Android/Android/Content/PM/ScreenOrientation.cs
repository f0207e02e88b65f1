// Stand-in for android.content.pm.ActivityInfo SCREEN_ORIENTATION_* values.

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        User = 2,
        Sensor = 4,
        SensorPortrait = 7,
        ReverseLandscape = 8,
        Locked = 14
    }
}
