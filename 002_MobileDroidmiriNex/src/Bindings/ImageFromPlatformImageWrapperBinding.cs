using Android.Widget;
using Common.Domain.Broker;
using Mobile.Droid.miriNex.Services;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Shows a broker logo that is an image; any other logo clears the image.
    /// </summary>
    public class ImageFromPlatformImageWrapperBinding : MvxAndroidTargetBinding<ImageView, IBrokerLogo>
    {
        public ImageFromPlatformImageWrapperBinding(ImageView imageView) : base(imageView)
        {
        }

        protected override void SetValueImpl(ImageView target, IBrokerLogo value)
        {
            target.SetImageBitmap((value as DroidBitmapBrokerLogo)?.Bitmap);
        }
    }
}
