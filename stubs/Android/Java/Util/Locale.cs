// Stand-in for java.util.Locale.
using System.Globalization;

namespace Java.Util
{
    public sealed class Locale : Java.Lang.Object
    {
        private static Locale _default = new Locale(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);

        public Locale(string language)
        {
            // Java lowercases the language and throws on null; this keeps the case and turns null
            // into empty.
            Language = language ?? string.Empty;
        }

        public static Locale Default
        {
            get => _default;
            set => _default = value;
        }

        public string Language { get; }

        public override string ToString() => Language;
    }
}
