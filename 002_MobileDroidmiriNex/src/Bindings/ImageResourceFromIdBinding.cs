/*
 * Sets an image view's drawable from a nullable resource id. Null leaves the current image; any
 * other value, including 0, is passed to SetImageResource.
 */
using Android.Widget;
using MvvmCross.Binding.Droid.Target;

// ReSharper disable CheckNamespace
namespace Mobile.Droid.miriNex.Bindings
// ReSharper restore CheckNamespace
{
    public class ImageResourceFromIdBinding : MvxAndroidTargetBinding<ImageView, int?>
    {
        private readonly ImageView _imageView;
        public ImageResourceFromIdBinding(ImageView imageView) : base(imageView)
        {
            _imageView = imageView;
        }

        protected override void SetValueImpl(ImageView target, int? value)
        {
            if (value == null)
            {
                return;
            }

            _imageView.SetImageResource(value.Value);
        }
    }
}
