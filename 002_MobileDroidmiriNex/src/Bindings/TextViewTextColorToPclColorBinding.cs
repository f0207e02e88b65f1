/*
 * One-way binding that converts the view models' Color with ToAndroidColor and sets the result as
 * the TextView's text colour on every value.
 */
using Android.Widget;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    public class TextViewTextColorToPclColorBinding : MvxAndroidTargetBinding<TextView, Color>
    {
        public TextViewTextColorToPclColorBinding(TextView textView) : base(textView)
        {
        }

        protected override void SetValueImpl(TextView target, Color value)
        {
            target.SetTextColor(value.ToAndroidColor());
        }
    }
}
