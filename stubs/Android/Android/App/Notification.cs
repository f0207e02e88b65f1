// Stand-in for android.app.Notification: what a notification shows and the intent it sends when opened.
namespace Android.App
{
    public class Notification : Java.Lang.Object
    {
        internal Notification(string title, string text, PendingIntent contentIntent)
        {
            Title = title;
            Text = text;
            ContentIntent = contentIntent;
        }

        internal string Title { get; }

        internal string Text { get; }

        public PendingIntent ContentIntent { get; }
    }
}
