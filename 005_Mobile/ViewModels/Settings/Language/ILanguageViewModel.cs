namespace Mobile.ViewModels.Settings.Language
{
    /// <summary>
    /// One language of the language choice.
    /// </summary>
    public interface ILanguageViewModel
    {
        /// <summary>The language's own name, e.g. "Deutsch".</summary>
        string DisplayName { get; }

        /// <summary>The culture name, e.g. "de-DE".</summary>
        string CultureName { get; }

        /// <summary>Whether the app is shown in this language now.</summary>
        bool IsSelected { get; }
    }
}
