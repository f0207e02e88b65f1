namespace Mobile.Infrastructure.Localization
{
    public interface ICurrentCultureSwitchService
    {
        /// <summary>Shows the app in the given culture (e.g. "de-DE") from now on.</summary>
        void SwitchTo(string cultureName);
    }
}
