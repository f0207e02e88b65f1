// Stand-in for MvvmCross: a target binding that makes each value fit TargetType before setting it.
using MvvmCross.Binding.Bindings;

namespace MvvmCross.Binding.Bindings.Target
{
    public abstract class MvxConvertingTargetBinding : MvxTargetBinding
    {
        protected MvxConvertingTargetBinding(object target)
            : base(target)
        {
        }

        public override void SetValue(object value)
        {
            object target = Target;
            if (target == null)
            {
                return;
            }

            object safeValue = MvxValueCoercion.MakeSafe(value, TargetType);
            if (ShouldSkipSetValueForPlatformSpecificReasons(target, safeValue))
            {
                return;
            }

            SetValueImpl(target, safeValue);
        }

        protected virtual bool ShouldSkipSetValueForPlatformSpecificReasons(object target, object value)
        {
            return false;
        }

        protected abstract void SetValueImpl(object target, object value);
    }
}
