// Stand-in for MvvmCross: the target end of a binding.
using System;

namespace MvvmCross.Binding.Bindings.Target
{
    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetType { get; }

        MvxBindingMode DefaultMode { get; }

        event EventHandler<MvxTargetChangedEventArgs> ValueChanged;

        void SetValue(object value);

        void SubscribeToEvents();
    }
}
