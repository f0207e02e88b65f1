/*
 * One-way binding that copies a ViewStates value into the view's Visibility; the visibility
 * extensions pair it with their converters.
 */
using Android.Views;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    public class ViewVisibilityBinding : MvxAndroidTargetBinding<View, ViewStates>
    {
        public ViewVisibilityBinding(View view) : base(view)
        {
        }

        protected override void SetValueImpl(View target, ViewStates value)
        {
            target.Visibility = value;
        }
    }
}
