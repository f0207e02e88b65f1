// Stand-in for the android.content.pm.ActivityInfo LAUNCH_* modes.
namespace Android.Content.PM
{
    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3
    }
}
