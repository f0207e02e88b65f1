// Stand-in for android.app.PendingIntent: an intent the device starts or broadcasts when it is sent.
using Android.Content;

namespace Android.App
{
    public sealed class PendingIntent : Java.Lang.Object
    {
        private readonly bool _broadcast;

        private PendingIntent(Intent intent, bool broadcast)
        {
            Intent = intent;
            _broadcast = broadcast;
            IntentSender = new IntentSender(this);
        }

        public IntentSender IntentSender { get; }

        internal Intent Intent { get; }

        /// <summary>
        /// Request code and flags are ignored here, so each call gives a new PendingIntent, unlike
        /// Android, where they decide reuse or update.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) =>
            intent == null ? null : new PendingIntent(intent, false);

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) =>
            intent == null ? null : new PendingIntent(intent, true);

        public void Send()
        {
            if (_broadcast)
            {
                Device.SendBroadcast(Intent);
            }
            else
            {
                Device.StartActivity(Intent, null, -1);
            }
        }
    }
}
