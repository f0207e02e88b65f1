// Stand-in for Firebase Messaging's service: a message arrives as the messaging event intent the device hands in (its string extras are
// the message's data), or when a test calls it with a message or token.
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Sdks;

namespace Firebase.Messaging
{
    public class FirebaseMessagingService : Service
    {
        private const string MessagingEvent = "com.google.firebase.MESSAGING_EVENT";

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            if (intent?.Action == MessagingEvent)
            {
                var data = new Dictionary<string, string>();
                foreach (var key in intent.Extras?.KeySet() ?? new string[0])
                {
                    data[key] = intent.Extras.GetString(key);
                }

                OnMessageReceived(new RemoteMessage(data));
            }

            return StartCommandResult.NotSticky;
        }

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
