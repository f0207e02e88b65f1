// The stand-in device's window manager: one portrait display.
using Android.Views;

namespace Android.App
{
    internal sealed class DeviceWindowManager : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }
}
