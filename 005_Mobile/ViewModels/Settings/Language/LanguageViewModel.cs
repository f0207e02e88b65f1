/*
 * Turns a culture into a read-only list entry: its native name in title case for display, its
 * culture name as the key, and a selection flag.
 */
using System.Globalization;

namespace Mobile.ViewModels.Settings.Language
{
    public class LanguageViewModel : ILanguageViewModel
    {
        public LanguageViewModel(CultureInfo culture, bool isSelected)
        {
            DisplayName = culture.TextInfo.ToTitleCase(culture.NativeName);
            CultureName = culture.Name;
            IsSelected = isSelected;
        }

        public string DisplayName { get; }

        public string CultureName { get; }

        public bool IsSelected { get; }
    }
}
