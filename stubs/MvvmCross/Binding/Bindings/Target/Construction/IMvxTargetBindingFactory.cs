// Stand-in for MvvmCross: makes the target binding for a target and a property or event name.
namespace MvvmCross.Binding.Bindings.Target.Construction
{
    public interface IMvxTargetBindingFactory
    {
        IMvxTargetBinding CreateBinding(object target, string targetName);
    }
}
