// Stand-in for android.content.res.Configuration.
namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
        public Configuration()
        {
        }

        /// <summary>
        /// Copies only orientation and font scale here; Android's copy constructor copies every
        /// field, locales included.
        /// </summary>
        public Configuration(Configuration source)
        {
            Orientation = source.Orientation;
            FontScale = source.FontScale;
        }

        public Orientation Orientation { get; set; } = Orientation.Portrait;

        public float FontScale { get; set; } = 1f;

        public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;

        public Android.OS.LocaleList Locales { get; set; } = Android.OS.LocaleList.Default;

        public Android.Views.LayoutDirection LayoutDirection { get; private set; }

        public void SetLocale(Java.Util.Locale locale) => Locale = locale;

        public void SetLayoutDirection(Java.Util.Locale locale) =>
            LayoutDirection = new System.Globalization.CultureInfo(locale.Language).TextInfo.IsRightToLeft ? Android.Views.LayoutDirection.Rtl : Android.Views.LayoutDirection.Ltr;
    }
}
