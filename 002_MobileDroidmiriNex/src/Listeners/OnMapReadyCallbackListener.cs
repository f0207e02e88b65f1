/*
 * Map-ready callback that passes the GoogleMap to an action unless its cancellation token has been
 * cancelled.
 */
using System;

using Android.Gms.Maps;

using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Mobile.Droid.miriNex.Listeners
{
    public class OnMapReadyCallbackListener : Java.Lang.Object, IOnMapReadyCallback
    {
        private readonly Action<GoogleMap> _action;
        private readonly IPublicCancellationToken _cancellationToken;

        public OnMapReadyCallbackListener(Action<GoogleMap> action, IPublicCancellationToken cancellationToken)
        {
            _action = action;
            _cancellationToken = cancellationToken;
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            // The token is checked only when the callback fires; if it is cancelled by then, the
            // map is dropped and the action never runs.
            if (_cancellationToken.IsCanceled)
            {
                return;
            }

            _action(googleMap);
        }
    }
}
