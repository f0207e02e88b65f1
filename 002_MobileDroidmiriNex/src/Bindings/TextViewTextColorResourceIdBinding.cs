/*
 * Sets a text view's text color from a color resource id. Null and 0 are ignored; other ids are
 * turned into a Color by the ColorFromResourceId extension. Name holds "TextColor".
 */
using Android.Graphics;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.Droid.Target;

// ReSharper disable CheckNamespace
namespace Mobile.Droid.miriNex.Bindings
// ReSharper restore CheckNamespace
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class TextViewTextColorResourceIdBinding : MvxAndroidTargetBinding<TextView, int?>
    {
        public static readonly string Name = "TextColor";
        public TextViewTextColorResourceIdBinding(TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(TextView textView, int? value)
        {
            if (value == null)
            {
                return;
            }

            int resourceId = value.Value;
            // The default for int is 0, which Android does not use as a valid resource id.
            if (resourceId == default)
            {
                return;
            }

            Color color = resourceId.ColorFromResourceId();
            textView.SetTextColor(color);
        }
    }
}
