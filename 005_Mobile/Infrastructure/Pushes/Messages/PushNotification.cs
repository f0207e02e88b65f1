namespace Mobile.Infrastructure.Pushes.Messages
{
    /// <summary>
    /// A push message read as a system notification: title, subtitle, body, image, link (the app's own link
    /// when the message has none) and up to two actions, sound and vibration ("1" or "true").
    /// </summary>
    public sealed class PushNotification : Notifications.IPlatformNotification
    {
        private readonly PushData _data;
        private readonly string _appLink;

        public PushNotification(PushData data, string appLink)
        {
            _data = data;
            _appLink = appLink;
        }

        public string Title => _data.Get("title");

        public string Subtitle => _data.Get("subtitle");

        public string Body => _data.Get("body");

        public string ImageUrl => _data.Get("image");

        public string DefaultLink => string.IsNullOrWhiteSpace(_data.Get("link")) ? _appLink : _data.Get("link");

        public string FirstActionTitle => _data.Get("action1_title");

        public string FirstActionLink => _data.Get("action1_link");

        public string SecondActionTitle => _data.Get("action2_title");

        public string SecondActionLink => _data.Get("action2_link");

        public bool IsSoundRequired => IsOn("sound");

        public bool IsVibrationRequired => IsOn("vibrate");

        private bool IsOn(string key)
        {
            string value = _data.Get(key);
            return value == "1" || string.Equals(value, "true", System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
