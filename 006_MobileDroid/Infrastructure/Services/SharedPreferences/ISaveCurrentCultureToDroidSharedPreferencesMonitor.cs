namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
    /// <summary>
    /// Keeps the app culture in the platform settings for the next start.
    /// </summary>
    public interface ISaveCurrentCultureToDroidSharedPreferencesMonitor
    {
    }
}
