/*
 * Receives Firebase Cloud Messaging callbacks through a non-exported service that listens for the
 * messaging event intent. It hands each incoming message to PushReceiver and each token change to
 * PushTokenRefreshEventSource, which are resolved from the root container on every call. The new
 * token string is logged here but is not passed on.
 */
using Android.App;
using Common.Domain.Application;
using Core.Container.Autofac;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Firebase.Messaging;
using Mobile.Infrastructure.Pushes.Token;

namespace Mobile.Droid.miriNex.Infrastructure.Pushes
{
    [Service(Exported = false)]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class FirebaseMessagingAndroidService : FirebaseMessagingService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("FirebaseMessagingAndroidService");

        public override void OnMessageReceived(RemoteMessage message)
        {
            base.OnMessageReceived(message);
            _logger.Info("OnMessageReceived");

            RootResolver.Instance.Resolve<PushReceiver>().OnMessageReceived(message);
        }

        public override void OnNewToken(string token)
        {
            base.OnNewToken(token);

            _logger.Info("Token is updated: " + token);

            RootResolver.Instance.Resolve<PushTokenRefreshEventSource>().OnTokenRefresh();
        }
    }
}
