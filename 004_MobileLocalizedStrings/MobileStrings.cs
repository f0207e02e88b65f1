using System.Globalization;
using System.Resources;

namespace Mobile.LocalizedStrings
{
    /// <summary>
    /// The app's texts, read from MobileStrings.resx in the current UI culture (or <see cref="Culture"/> when set).
    /// Kept in step with the .resx: one property a string.
    /// </summary>
    public static class MobileStrings
    {
        public static ResourceManager ResourceManager { get; } = new ResourceManager("Mobile.LocalizedStrings.MobileStrings", typeof(MobileStrings).Assembly);

        /// <summary>The language the texts are read in; null means the current UI culture.</summary>
        public static CultureInfo Culture { get; set; }

        public static string Demo => ResourceManager.GetString("Demo", Culture);
        public static string Hedging => ResourceManager.GetString("Hedging", Culture);
        public static string Live => ResourceManager.GetString("Live", Culture);
        public static string Netting => ResourceManager.GetString("Netting", Culture);
        public static string TraderCredentials_SpreadBetting => ResourceManager.GetString("TraderCredentials_SpreadBetting", Culture);
    }
}
