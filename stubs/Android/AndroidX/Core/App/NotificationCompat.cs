// Stand-in for androidx.core.app.NotificationCompat: its builder keeps what the device shows.
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Widget;

namespace AndroidX.Core.App
{
    public class NotificationCompat : Java.Lang.Object
    {
        public const int VisibilityPublic = 1;
        public const int PriorityMax = 2;

        public class Style : Java.Lang.Object
        {
        }

        public class DecoratedCustomViewStyle : Style
        {
        }

        public class Builder : Java.Lang.Object
        {
            private readonly List<(int Icon, string Title, PendingIntent Intent)> _actions = new List<(int, string, PendingIntent)>();
            private string _title;
            private string _text;
            private PendingIntent _contentIntent;

            public Builder(Context context, string channelId)
            {
            }

            /// <summary>
            /// This and every setter that only returns this drop their value, unlike the library;
            /// just the title, text and content intent reach Build.
            /// </summary>
            public Builder SetAutoCancel(bool autoCancel) => this;

            public Builder SetContentIntent(PendingIntent intent)
            {
                _contentIntent = intent;
                return this;
            }

            public Builder SetContentTitle(string title)
            {
                _title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                _text = text;
                return this;
            }

            public Builder SetVisibility(int visibility) => this;

            public Builder SetSmallIcon(int icon) => this;

            public Builder SetColor(int argb) => this;

            public Builder SetPriority(int priority) => this;

            public Builder SetWhen(long when) => this;

            public Builder SetVibrate(long[] pattern) => this;

            public Builder SetSound(Android.Net.Uri sound) => this;

            public Builder SetStyle(Style style) => this;

            public Builder SetCustomContentView(RemoteViews contentView) => this;

            public Builder SetCustomBigContentView(RemoteViews contentView) => this;

            public Builder AddAction(int icon, string title, PendingIntent intent)
            {
                // Actions are kept, but Build never passes them on.
                _actions.Add((icon, title, intent));
                return this;
            }

            public Notification Build() => new Notification(_title, _text, _contentIntent);
        }
    }
}
