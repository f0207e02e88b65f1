using Android.Content.Res;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Tints the image with the colour resource given by id; 0 removes the tint.
    /// </summary>
    public class ImageTintFromResourceIdBinding : MvxAndroidTargetBinding<ImageView, int>
    {
        public ImageTintFromResourceIdBinding(ImageView imageView) : base(imageView)
        {
        }

        protected override void SetValueImpl(ImageView target, int value)
        {
            target.ImageTintList = value == 0 ? null : ColorStateList.ValueOf(ColorExtensions.ColorFromResourceId(value));
        }
    }
}
