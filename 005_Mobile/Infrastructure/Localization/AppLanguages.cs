using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Localization
{
    /// <summary>
    /// The languages the app can be shown in: English, which its texts are written in, and every
    /// language its texts have been translated to.
    /// </summary>
    public static class AppLanguages
    {
        private static readonly string[] _candidates =
        {
            "ar-AE", "de-DE", "es-ES", "fr-FR", "id-ID", "it-IT", "ja-JP", "ko-KR", "ms-MY", "pl-PL",
            "pt-PT", "ru-RU", "th-TH", "tr-TR", "uk-UA", "vi-VN", "zh-CN"
        };

        public static IReadOnlyList<CultureInfo> All { get; } = Find();

        private static IReadOnlyList<CultureInfo> Find()
        {
            var languages = new List<CultureInfo> { CultureInfo.GetCultureInfo("en-US") };
            languages.AddRange(_candidates
                .Select(CultureInfo.GetCultureInfo)
                .Where(culture => MobileStrings.ResourceManager.GetResourceSet(culture.Parent, true, false) != null));
            return languages;
        }
    }
}
