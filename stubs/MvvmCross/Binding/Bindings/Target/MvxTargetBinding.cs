// Stand-in for MvvmCross: base of target bindings; reports target changes through ValueChanged.
using System;

namespace MvvmCross.Binding.Bindings.Target
{
    public abstract class MvxTargetBinding : IMvxTargetBinding
    {
        protected MvxTargetBinding(object target)
        {
            Target = target;
        }

        public event EventHandler<MvxTargetChangedEventArgs> ValueChanged;

        /// <summary>
        /// Target is held by a strong reference in this stub, unlike MvvmCross, which keeps the
        /// target through a WeakReference.
        /// </summary>
        protected object Target { get; }

        public abstract Type TargetType { get; }

        public virtual MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public abstract void SetValue(object value);

        public virtual void SubscribeToEvents()
        {
        }

        protected virtual void FireValueChanged(object newValue)
        {
            ValueChanged?.Invoke(this, new MvxTargetChangedEventArgs(newValue));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
        }
    }
}
