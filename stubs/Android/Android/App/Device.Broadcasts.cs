// The stand-in device's broadcasts: an explicit intent goes to a new instance of its receiver class on the main thread.
using Android.Content;

namespace Android.App
{
    public static partial class Device
    {
        internal static void SendBroadcast(Intent intent)
        {
            if (intent.ComponentType != null && typeof(BroadcastReceiver).IsAssignableFrom(intent.ComponentType))
            {
                MainHandler.Post(() => ((BroadcastReceiver)Create(intent.ComponentType)).OnReceive(Application, intent));
            }
        }
    }
}
