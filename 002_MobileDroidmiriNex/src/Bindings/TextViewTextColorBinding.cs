/*
 * Sets a text view's text color from a nullable Color, and null leaves the current color. Name is
 * a public string equal to the class name.
 */
using Android.Graphics;
using Android.Widget;
using MvvmCross.Binding.Droid.Target;

// ReSharper disable CheckNamespace
namespace Mobile.Droid.miriNex.Bindings
// ReSharper restore CheckNamespace
{
    public class TextViewTextColorBinding : MvxAndroidTargetBinding<TextView, Color?>
    {
        public static readonly string Name = "TextViewTextColorBinding";
        public TextViewTextColorBinding(TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(TextView textView, Color? color)
        {
            if (color == null)
            {
                return;
            }

            textView.SetTextColor(color.Value);
        }
    }
}
