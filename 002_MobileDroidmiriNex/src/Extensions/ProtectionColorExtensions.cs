/*
 * Maps a trade protection color to an Android Color through a color resource id.
 */
using Android.Graphics;
using Mobile.ViewModels.Chart.Trades;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class ProtectionColorExtensions
    {
        public static Color ToColor(this ProtectionColor protectionColor)
        {
            // Red and Green use list_sl_bg and list_tp_bg, and the darkened values use the
            // matching _active_ resources. Any other value falls back to the platform black
            // resource instead of throwing.
            int colorId = protectionColor switch
            {
                ProtectionColor.Red => Resource.Color.list_sl_bg,
                ProtectionColor.Green => Resource.Color.list_tp_bg,
                ProtectionColor.YellowDarkened => Resource.Color.list_sl_active_bg,
                ProtectionColor.GreenDarkened => Resource.Color.list_tp_active_bg,
                _ => Android.Resource.Color.Black,
            };

            return colorId.ColorFromResourceId();
        }
    }
}
