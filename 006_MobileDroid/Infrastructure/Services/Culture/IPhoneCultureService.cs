namespace Mobile.Droid.Infrastructure.Services.Culture
{
    /// <summary>
    /// The phone's own language, compared with the app's.
    /// </summary>
    public interface IPhoneCultureService
    {
        bool CheckIfMainActivityHasDifferentLanguageDirectionInMainThread(string cultureName);
    }
}
