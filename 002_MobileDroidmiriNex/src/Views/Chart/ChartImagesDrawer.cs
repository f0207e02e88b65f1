/*
 * Supplies chart drawing assets from Android resources: a line width read from a dimension
 * resource, and bitmaps that are loaded once per resource id and then kept in a process-wide
 * static dictionary. Vector drawables are drawn onto a new bitmap of their intrinsic size, while
 * raster resources are decoded directly, and both paths share the same cache.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Mobile.Droid.miriNex.Infrastructure;
using Bitmap = Android.Graphics.Bitmap;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public static class DefaultLineWidthProvider
    {
        public static float GetDefaultLineWidthInPixels()
        {
            // GetDimension returns the value already converted to pixels for the current screen
            // density.
            return ApplicationContext.Instance.Resources.GetDimension(Resource.Dimension.lines_width);
        }
    }

    public static class BitmapCache
    {
        /// <summary>
        /// Keyed by resource id alone and shared by both getters, so an id first loaded through one
        /// getter is returned as-is by the other; entries are never removed.
        /// </summary>
        private static readonly Dictionary<int, Bitmap> _cache = new Dictionary<int, Bitmap>();

        public static Bitmap GetByVectorResourceId(Context context, int resourceId)
        {
            Bitmap bitmap;
            if (_cache.TryGetValue(resourceId, out bitmap))
                return bitmap;

            bitmap = GetBitmapFromVector(context, resourceId);
            _cache.Add(resourceId, bitmap);

            return bitmap;
        }

        public static Bitmap GetByResourceId(int resourceId)
        {
            Bitmap bitmap;
            if (_cache.TryGetValue(resourceId, out bitmap))
                return bitmap;

            bitmap = GetBitmap(resourceId);
            _cache.Add(resourceId, bitmap);

            return bitmap;
        }

        private static Bitmap GetBitmap(int resourceId)
        {
            return BitmapFactory.DecodeResource(ApplicationContext.Instance.Resources, resourceId);
        }

        private static Bitmap GetBitmapFromVector(Context context, int resourceId)
        {
            var drawable = AndroidX.Core.Content.ContextCompat.GetDrawable(context, resourceId);
            // Below API 21 the drawable is wrapped and mutated through DrawableCompat before it is
            // rendered.
            if ((int) global::Android.OS.Build.VERSION.SdkInt < 21)
                drawable = AndroidX.Core.Graphics.Drawable.DrawableCompat.Wrap(drawable).Mutate();

            // A null drawable makes this line throw, since the null-forgiving operator only
            // silences the compiler warning.
            Bitmap bitmap = Bitmap.CreateBitmap(drawable!.IntrinsicWidth, drawable!.IntrinsicHeight, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            // Bounds are set to the full canvas so the drawable fills the whole bitmap.
            drawable!.SetBounds(0, 0, canvas.Width, canvas.Height);
            drawable.Draw(canvas);

            return bitmap;
        }
    }
}
