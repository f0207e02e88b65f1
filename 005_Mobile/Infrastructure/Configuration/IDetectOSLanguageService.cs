/*
 * Contract for reading the device language as a two-letter ISO code.
 */
namespace Mobile.Infrastructure.Configuration
{
    public interface IDetectOSLanguageService
    {
        string Get2LettersISOLanguageName();
    }
}
