using Android.Graphics;
using Android.Widget;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Shows the image encoded in the bound bytes; no bytes clear the image.
    /// </summary>
    public class ImageViewFromByteArrayBinding : MvxAndroidTargetBinding<ImageView, byte[]>
    {
        public ImageViewFromByteArrayBinding(ImageView imageView) : base(imageView)
        {
        }

        protected override void SetValueImpl(ImageView target, byte[] value)
        {
            target.SetImageBitmap(value == null || value.Length == 0 ? null : BitmapFactory.DecodeByteArray(value, 0, value.Length));
        }
    }
}
