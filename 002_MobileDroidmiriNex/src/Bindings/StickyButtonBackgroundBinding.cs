using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Orders.Modify.Position;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// The modify screens' sticky button: accent background once a change is there to apply, grey before.
    /// </summary>
    public sealed class StickyButtonBackgroundBinding : MvxAndroidTargetBinding<View, StickyButtonState>
    {
        public StickyButtonBackgroundBinding(View view) : base(view)
        {
        }

        protected override void SetValueImpl(View target, StickyButtonState value)
        {
            var colorId = value == StickyButtonState.Selected ? Resource.Color.blue : Resource.Color.PlaceOrderButtonDisabledBackground;
            target.SetBackgroundColor(colorId.ColorFromResourceId());
        }
    }
}
