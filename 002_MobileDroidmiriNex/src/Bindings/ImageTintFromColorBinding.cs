/*
 * Tints an image view with one color by wrapping it in a ColorStateList that applies to every
 * state. The tint is set through ImageViewCompat for older Android versions, and null keeps the
 * existing tint.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Widget;
using AndroidX.Core.Widget;
using MvvmCross.Binding.Droid.Target;

// ReSharper disable CheckNamespace
namespace Mobile.Droid.miriNex.Bindings
// ReSharper restore CheckNamespace
{
    public class ImageTintFromColorBinding : MvxAndroidTargetBinding<ImageView, Color?>
    {
        private readonly ImageView _imageView;
        public ImageTintFromColorBinding(ImageView imageView) : base(imageView)
        {
            _imageView = imageView;
        }

        protected override void SetValueImpl(ImageView target, Color? value)
        {
            if (value == null)
            {
                return;
            }

            ImageViewCompat.SetImageTintList(_imageView, ColorStateList.ValueOf(value.Value));
        }
    }
}
