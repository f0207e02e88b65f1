using System;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// One-way binding that hands each new value to an action on the target.
    /// </summary>
    public class AndroidOneWayActionBinding<TTarget, TValue> : MvxAndroidTargetBinding<TTarget, TValue>
        where TTarget : class
    {
        private readonly Action<TTarget, TValue> _action;

        public AndroidOneWayActionBinding(TTarget target, Action<TTarget, TValue> action) : base(target)
        {
            _action = action;
        }

        protected override void SetValueImpl(TTarget target, TValue value)
        {
            _action(target, value);
        }
    }
}
