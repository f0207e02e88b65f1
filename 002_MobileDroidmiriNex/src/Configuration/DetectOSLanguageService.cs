/*
 * Reports the two-letter ISO language code of the UI culture installed with the operating system,
 * such as "en".
 */
using System.Globalization;
using Mobile.Infrastructure.Configuration;

namespace Mobile.Droid.miriNex.Configuration
{
    public class DetectOSLanguageService : IDetectOSLanguageService
    {
        public string Get2LettersISOLanguageName()
        {
            return CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
        }
    }
}
