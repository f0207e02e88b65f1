namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
    internal static class CultureSettingsKeys
    {
        public const string AppCultureName = "AppCultureName";
    }
}
