/*
 * Pairs registering and unregistering a network callback on the ConnectivityManager passed in.
 */
using Android.Net;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public interface INetworkCallbackRegistrator
    {
        void Register(ConnectivityManager connectivityManager);
        void Unregister(ConnectivityManager connectivityManager);
    }
}
