/*
 * MvvmCross binding that sets a view's background from an Android resource id. An id of 0 is
 * ignored, so the current background stays as it is.
 */
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.Droid.Target;

// ReSharper disable CheckNamespace
namespace Mobile.Droid.miriNex.Bindings
// ReSharper restore CheckNamespace
{
    // ReSharper disable once UnusedMember.Global
    public sealed class BackgroundResourceIdBinding : MvxAndroidTargetBinding<View, int>
    {
        public BackgroundResourceIdBinding(View view) : base(view)
        {
        }

        protected override void SetValueImpl(View target, int resourceId)
        {
            if (resourceId == 0)
            {
                return;
            }

            target.SetBackgroundResource(resourceId);
        }
    }
}
