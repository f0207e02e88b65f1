namespace Mobile.Infrastructure.Localization
{
    /// <summary>
    /// Applies a change of the app language to the screens.
    /// </summary>
    public interface ILanguageSwitchHandler
    {
        void OnCurrentCultureChanged();
    }
}
