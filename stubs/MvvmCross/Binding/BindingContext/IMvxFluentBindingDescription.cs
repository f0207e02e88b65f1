// Stand-in for MvvmCross: a described binding, ready to be created.
using MvvmCross.Binding.Bindings;

namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxFluentBindingDescription
    {
        object Target { get; }

        IMvxUpdateableBinding CreateBinding();
    }
}
