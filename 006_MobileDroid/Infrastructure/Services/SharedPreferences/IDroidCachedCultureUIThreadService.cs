namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
    /// <summary>
    /// The app language saved by the last run, readable before the main container exists (for
    /// wrapping activity contexts).
    /// </summary>
    public interface IDroidCachedCultureUIThreadService
    {
        bool HasValue { get; }

        /// <summary>Two-letter language code of the saved culture; null without a saved value.</summary>
        string LanguageCode { get; }

        bool IsPhoneCultureDiffersFromAppCulture { get; }

        bool IsRightToLeftLayout { get; }
    }
}
