// Stand-in for android.widget.ImageView: keeps its image, measured by the image's size.
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ImageView : View
    {
        public ImageView(Context context) : this(context, null)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private Android.Graphics.Drawables.Drawable _drawable;

        public int ImageResourceId { get; private set; }

        public Android.Graphics.Drawables.Drawable Drawable => _drawable;

        public Android.Content.Res.ColorStateList ImageTintList { get; set; }

        public int ImageAlpha { get; set; } = 255;

        public Android.Graphics.ColorFilter ColorFilter { get; private set; }

        /// <summary>Measures its image (a blank placeholder declares its size, if any).</summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var width = Math.Max(0, _drawable?.IntrinsicWidth ?? 0) + PaddingLeft + PaddingRight;
            var height = Math.Max(0, _drawable?.IntrinsicHeight ?? 0) + PaddingTop + PaddingBottom;
            SetMeasuredDimension(ViewGroup.ResolveSize(Math.Max(width, MinimumWidth), widthMeasureSpec), ViewGroup.ResolveSize(Math.Max(height, MinimumHeight), heightMeasureSpec));
        }

        public virtual void SetImageResource(int resId)
        {
            ImageResourceId = resId;
            _drawable = resId == 0 ? null : Resources.GetDrawable(resId, null);
        }

        public virtual void SetImageDrawable(Android.Graphics.Drawables.Drawable drawable)
        {
            ImageResourceId = 0;
            _drawable = drawable;
        }

        /// <summary>
        /// No bitmap is kept: any non-null bitmap becomes a blank Drawable, while Android wraps it
        /// in a drawable sized by the bitmap.
        /// </summary>
        public virtual void SetImageBitmap(Android.Graphics.Bitmap bitmap) => SetImageDrawable(bitmap == null ? null : new Android.Graphics.Drawables.Drawable());

        public void SetColorFilter(Android.Graphics.Color color) => SetColorFilter(color, Android.Graphics.PorterDuff.Mode.SrcAtop);

        public void SetColorFilter(Android.Graphics.Color color, Android.Graphics.PorterDuff.Mode mode) => ColorFilter = new Android.Graphics.PorterDuffColorFilter(color, mode);

        public void SetColorFilter(Android.Graphics.ColorFilter colorFilter) => ColorFilter = colorFilter;

        internal override string DumpText => ImageResourceId != 0 ? $"@{Device.Table.NameOf(ImageResourceId).Name}" : null;
    }
}
