// Stand-in for MvvmCross: an object whose bindings live in a binding context.
namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; }
    }
}
