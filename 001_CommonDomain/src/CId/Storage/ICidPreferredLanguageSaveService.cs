/*
 * Has a single call that starts loading the language from the profile when required.
 */
namespace Common.Domain.CId.Storage
{
    public interface ICidPreferredLanguageSaveService
    {
        void StartLoadingLanguageFromProfileIfRequired();
    }
}
