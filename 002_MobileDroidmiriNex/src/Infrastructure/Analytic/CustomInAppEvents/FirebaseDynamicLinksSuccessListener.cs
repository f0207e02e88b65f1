/*
 * Java success callback for a dynamic-link lookup: passes the link's string form to the handler,
 * or an empty string when the result is not PendingDynamicLinkData or has no link.
 */
using System;
using Android.Gms.Tasks;
using Firebase.DynamicLinks;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.CustomInAppEvents
{
    public class FirebaseDynamicLinksSuccessListener : Object, IOnSuccessListener
    {
        private readonly Action<string> _onSuccessHandler;

        public FirebaseDynamicLinksSuccessListener(Action<string> onSuccessHandler)
        {
            _onSuccessHandler = onSuccessHandler;
        }

        public void OnSuccess(Object result)
        {
            var deepLink = (result as PendingDynamicLinkData)?.Link?.ToString() ?? System.String.Empty;
            _onSuccessHandler(deepLink);
        }
    }
}
