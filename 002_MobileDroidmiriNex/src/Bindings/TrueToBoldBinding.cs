/*
 * Makes a text view's text bold for true and normal for false. Passing a null typeface to
 * SetTypeface picks a default family for that style, so any custom font on the view is replaced.
 */
using Android.Graphics;
using Android.Widget;
using MvvmCross.Binding.Droid.Target;

// ReSharper disable CheckNamespace
namespace Mobile.Droid.miriNex.Bindings
// ReSharper restore CheckNamespace
{
    public class TrueToBoldBinding : MvxAndroidTargetBinding<TextView, bool>
    {
        public static readonly string Name = "TrueToBoldBinding";
        public TrueToBoldBinding(TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(TextView target, bool value)
        {
            TypefaceStyle typefaceStyle = value ? TypefaceStyle.Bold : TypefaceStyle.Normal;
            target.SetTypeface(null, typefaceStyle);
        }
    }
}
