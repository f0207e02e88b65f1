// Stand-in for android.os.LocaleList.
using Java.Util;

namespace Android.OS
{
    public sealed class LocaleList : Java.Lang.Object
    {
        private readonly Locale[] _locales;

        public LocaleList(params Locale[] list)
        {
            _locales = list;
        }

        public static LocaleList Default { get; set; } = new LocaleList(Locale.Default);

        public int Size() => _locales.Length;

        /// <summary>
        /// An index out of range throws here, while Android's LocaleList.Get returns null.
        /// </summary>
        public Locale Get(int index) => _locales[index];
    }
}
