/*
 * Property target binding that skips setting a value when IsDisposedByAndroid reports that the
 * target has already been disposed on the Android side.
 */
using System.Reflection;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.MvvmCross.Binding
{
    public sealed class MvxAndroidWithEventPropertyInfoTargetBinding : MvxWithEventPropertyInfoTargetBinding
    {
        public MvxAndroidWithEventPropertyInfoTargetBinding(object target, PropertyInfo targetPropertyInfo)
            : base(target, targetPropertyInfo)
        {
        }

        protected override bool ShouldSkipSetValueForPlatformSpecificReasons(object target, object value)
        {
            return target.IsDisposedByAndroid();
        }
    }
}
