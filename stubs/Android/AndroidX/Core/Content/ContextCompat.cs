// Stand-in for androidx.core.content.ContextCompat.
using Android.Content;
using Android.Graphics.Drawables;

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id, context.Theme);

        /// <summary>
        /// Builds a single-colour list from GetColor, unlike the library, which keeps per-state
        /// colours.
        /// </summary>
        public static Android.Content.Res.ColorStateList GetColorStateList(Context context, int id) =>
            Android.Content.Res.ColorStateList.ValueOf(context.Resources.GetColor(id, context.Theme));

        public static Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id, context.Theme);
    }
}
