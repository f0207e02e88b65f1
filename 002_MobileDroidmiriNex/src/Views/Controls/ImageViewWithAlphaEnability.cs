/*
 * An image view that dims its image when disabled and restores full opacity when enabled again.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.AppCompat.Widget;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader." + nameof(ImageViewWithAlphaEnability))]
    public class ImageViewWithAlphaEnability : AppCompatImageView
    {
        /// <summary>
        /// Full opacity, 255.
        /// </summary>
        private const int EnabledAlpha = (int) (255 * 1);
        /// <summary>
        /// 255 × 0.25 is 63.75, which is truncated to 63, about a quarter of full opacity.
        /// </summary>
        private const int DisabledAlpha = (int) (255 * 0.25);
        
        protected ImageViewWithAlphaEnability(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ImageViewWithAlphaEnability(Context context) : base(context)
        {
        }

        public ImageViewWithAlphaEnability(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ImageViewWithAlphaEnability(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                // Alpha changes only on a real change of state. A view that starts enabled keeps
                // its initial alpha, and an ImageAlpha set elsewhere stays until the enabled state
                // next flips.
                if (base.Enabled != value)
                {
                    ImageAlpha = value ? EnabledAlpha : DisabledAlpha;
                }

                base.Enabled = value;
            }
        }
    }
}
