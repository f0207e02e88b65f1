using System;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Like AndroidOneWayActionBinding, and hands null to the action when the binding is disposed,
    /// so the target lets go of the last value.
    /// </summary>
    public class AndroidOneWayActionSetToNullAfterBindingBinding<TTarget, TValue> : AndroidOneWayActionBinding<TTarget, TValue>
        where TTarget : class
        where TValue : class
    {
        public AndroidOneWayActionSetToNullAfterBindingBinding(TTarget target, Action<TTarget, TValue> action)
            : base(target, action)
        {
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && Target != null)
            {
                SetValueImpl(Target, null);
            }

            base.Dispose(isDisposing);
        }
    }
}
