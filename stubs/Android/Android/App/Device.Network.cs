// The stand-in device's network: its Wi-Fi can be turned off and on, as losing and regaining the signal does.
using Android.Content;

namespace Android.App
{
    public static partial class Device
    {
        /// <summary>Whether the device's Wi-Fi network is up; true at start.</summary>
        public static bool IsNetworkConnected { get; private set; } = true;

        /// <summary>Loses or regains the Wi-Fi network; the app's network callbacks hear of it on the main thread.</summary>
        public static void SetNetworkConnected(bool connected) => Invoke(() =>
        {
            IsNetworkConnected = connected;
            ((Android.Net.ConnectivityManager)GetSystemService(Application, Context.ConnectivityService)).SetConnected(connected);
        });
    }
}
