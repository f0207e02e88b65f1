// Stand-in for android.content.IntentSender.
namespace Android.Content
{
    public class IntentSender : Java.Lang.Object
    {
        internal IntentSender(Android.App.PendingIntent pendingIntent)
        {
            PendingIntent = pendingIntent;
        }

        internal Android.App.PendingIntent PendingIntent { get; }
    }
}
