// Stand-in for MvvmCross: holds a data context and the bindings that read it.
using System;
using MvvmCross.Binding.Bindings;
using MvvmCross.Platform.Core;

namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContext : IDataContextConsumer, IDisposable
    {
        event EventHandler DataContextChanged;

        void RegisterBinding(object target, IMvxUpdateableBinding binding);

        void ClearAllBindings();
    }
}
