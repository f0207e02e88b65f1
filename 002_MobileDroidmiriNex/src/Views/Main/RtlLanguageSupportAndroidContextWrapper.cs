/*
 * Produces a context whose configuration carries the app's language when it differs from the
 * phone's. It sets both the locale and the layout direction so right-to-left languages mirror the
 * UI.
 */
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Common.Domain.Application;
using Java.Util;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;

namespace Mobile.Droid.miriNex.Views.Main
{
    public class RtlLanguageSupportAndroidContextWrapper : ContextWrapper
    {
        private RtlLanguageSupportAndroidContextWrapper(Context context) : base(context)
        {
        }

        public static Context WrapIfNeeded(Context context)
        {
            if (context?.Resources?.Configuration == null)
            {
                return context;
            }

            var service = RootResolver.Instance.Resolve<IDroidCachedCultureUIThreadService>();
            // If there is no cached culture, the culture matches the phone's, or the language code
            // is missing, the original context is returned untouched.
            if (!service.HasValue || !service.IsPhoneCultureDiffersFromAppCulture || service.LanguageCode == null)
            {
                return context;
            }

            var locale = new Locale(service.LanguageCode);
            var config = new Android.Content.Res.Configuration();

            // This also changes the process-wide default locale, not just this context.
            Locale.Default = locale;
            SetLocaleToConfiguration(locale, config);
            config.SetLayoutDirection(locale);

            return context.CreateConfigurationContext(config);
        }

        private static void SetLocaleToConfiguration(Locale locale, Android.Content.Res.Configuration config)
        {
            // From API 24 the locale list is set on the configuration and as the global default;
            // older versions use the single Locale field.
            if ((int) Build.VERSION.SdkInt >= (int) BuildVersionCodes.N)
            {
                config.SetLocale(locale);
                var localeList = new LocaleList(locale);
                LocaleList.Default = localeList;
                config.Locales = localeList;
                return;
            }

            config.Locale = locale;
        }
    }
}
