// Stand-in for Firebase Messaging's service: nothing arrives unless a test calls it with a message or token.
using Android.App;
using Sdks;

namespace Firebase.Messaging
{
    public class FirebaseMessagingService : Service
    {
        public virtual void OnMessageReceived(RemoteMessage message)
        {
            SdkLog.Write("FirebaseMessaging", $"message received: {SdkLog.Format(message.Data)}");
        }

        public virtual void OnNewToken(string token)
        {
            SdkLog.Write("FirebaseMessaging", "new token");
        }
    }
}
