/*
 * Small ImageView helpers that set a drawable by resource id and apply a single tint colour
 * through the AndroidX compat classes.
 */
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class ImageViewExtensions
    {
        /// <summary>
        /// ContextCompat resolves the drawable against the view's own context, so that context's
        /// theme is used.
        /// </summary>
        public static void SetImageDrawableById(this ImageView imageView, int resourceId)
        {
            var resource = ContextCompat.GetDrawable(imageView.Context, resourceId);
            imageView.SetImageDrawable(resource);
        }

        public static void SetTint(this ImageView imageView, Color color)
        {
            // ColorStateList.ValueOf makes a one-colour list, so every view state gets the same
            // tint.
            ImageViewCompat.SetImageTintList(imageView, Android.Content.Res.ColorStateList.ValueOf(color.ToAndroidColor()));
        }
    }
}
