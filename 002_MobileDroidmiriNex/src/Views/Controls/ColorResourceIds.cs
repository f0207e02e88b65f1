namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// The brand's colour resources the trade buttons paint with.
    /// </summary>
    public static class ColorResourceIds
    {
        public static int MiriNexGreen => Resource.Color.green;

        public static int MiriNexRed => Resource.Color.red;

        public static int MiriNexDarkCharcoal => Resource.Color.dark_charcoal;
    }
}
