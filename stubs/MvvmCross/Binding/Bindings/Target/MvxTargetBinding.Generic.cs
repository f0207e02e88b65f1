// Stand-in for MvvmCross: a target binding with a typed target and value.
using System;
using MvvmCross.Binding.Bindings;

namespace MvvmCross.Binding.Bindings.Target
{
    public abstract class MvxTargetBinding<TTarget, TValue> : MvxTargetBinding
        where TTarget : class
    {
        protected MvxTargetBinding(TTarget target)
            : base(target)
        {
        }

        protected new TTarget Target => (TTarget)base.Target;

        public override Type TargetType => typeof(TValue);

        public override void SetValue(object value)
        {
            TTarget target = Target;
            if (target == null)
            {
                return;
            }

            SetValueImpl(target, (TValue)MvxValueCoercion.MakeSafe(value, typeof(TValue)));
        }

        protected abstract void SetValueImpl(TTarget target, TValue value);

        protected void FireValueChanged(TValue newValue)
        {
            base.FireValueChanged(newValue);
        }
    }
}
