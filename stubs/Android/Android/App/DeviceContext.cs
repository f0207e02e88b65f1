// The stand-in device's own context: the base context of the application and of every activity.
using Android.Content;

namespace Android.App
{
    internal sealed class DeviceContext : Context
    {
    }
}
