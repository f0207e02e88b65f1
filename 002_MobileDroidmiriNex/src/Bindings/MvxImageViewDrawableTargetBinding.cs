/*
 * One-way binding from an int drawable resource id to an ImageView.
 */
using Android.Widget;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Shows the drawable resource given by id; 0 clears the image.
    /// </summary>
    public class MvxImageViewDrawableTargetBinding : MvxAndroidTargetBinding<ImageView, int>
    {
        public MvxImageViewDrawableTargetBinding(ImageView imageView) : base(imageView)
        {
        }

        protected override void SetValueImpl(ImageView target, int value)
        {
            // Android never uses zero as a resource id, so zero removes the image instead of being
            // passed to SetImageResource.
            if (value == 0)
            {
                target.SetImageDrawable(null);
                return;
            }

            target.SetImageResource(value);
        }
    }
}
