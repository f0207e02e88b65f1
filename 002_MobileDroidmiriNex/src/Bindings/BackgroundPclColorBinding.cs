/*
 * MvvmCross target binding that sets a view's background from a bound Color, converted with
 * ToAndroidColor on every value change.
 */
using Android.Views;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    public class BackgroundPclColorBinding : MvxAndroidTargetBinding<View, Color>
    {
        public BackgroundPclColorBinding(View view) : base(view)
        {
        }

        protected override void SetValueImpl(View target, Color value)
        {
            target.SetBackgroundColor(value.ToAndroidColor());
        }
    }
}
