/*
 * Registrator that does nothing: Register and Unregister ignore the connectivity manager, so no
 * network callback is attached.
 */
using Android.Net;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public class EmptyNetworkCallbackRegistrator : INetworkCallbackRegistrator
    {
        public void Register(ConnectivityManager connectivityManager)
        {
        }

        public void Unregister(ConnectivityManager connectivityManager)
        {
        }
    }
}
