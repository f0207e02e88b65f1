// Stand-in for android.app.NotificationChannel.
namespace Android.App
{
    public sealed class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }

        public string Name { get; }

        public NotificationImportance Importance { get; }

        public string Description { get; set; }

        public bool ShouldVibrate { get; private set; }

        public Android.Net.Uri Sound { get; private set; }

        public void EnableVibration(bool vibration) => ShouldVibrate = vibration;

        /// <summary>
        /// The audio attributes are dropped in this stub, unlike Android, which keeps them with the
        /// sound.
        /// </summary>
        public void SetSound(Android.Net.Uri sound, Android.Media.AudioAttributes audioAttributes) => Sound = sound;
    }
}
