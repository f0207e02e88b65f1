// Stand-in for MvvmCross: base of typed target bindings on Android views.
using MvvmCross.Binding.Bindings.Target;

namespace MvvmCross.Binding.Droid.Target
{
    public abstract class MvxAndroidTargetBinding<TTarget, TValue> : MvxTargetBinding<TTarget, TValue>
        where TTarget : class
    {
        protected MvxAndroidTargetBinding(TTarget target)
            : base(target)
        {
        }
    }
}
