// Stand-in for a window's token: one binder for the stand-in device's windows.
namespace Android.Views
{
    internal sealed class WindowTokenBinder : Java.Lang.Object, Android.OS.IBinder
    {
        public static readonly WindowTokenBinder Instance = new WindowTokenBinder();
    }
}
