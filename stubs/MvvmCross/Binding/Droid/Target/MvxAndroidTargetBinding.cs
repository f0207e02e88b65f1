// Stand-in for MvvmCross: base of untyped target bindings on Android views.
using MvvmCross.Binding.Bindings.Target;

namespace MvvmCross.Binding.Droid.Target
{
    public abstract class MvxAndroidTargetBinding : MvxConvertingTargetBinding
    {
        protected MvxAndroidTargetBinding(object target)
            : base(target)
        {
        }
    }
}
