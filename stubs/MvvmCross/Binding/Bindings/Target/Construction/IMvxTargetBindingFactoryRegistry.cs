// Stand-in for MvvmCross: the target binding factory that a setup fills with custom target bindings by view type and name.
using System;

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    public interface IMvxTargetBindingFactoryRegistry : IMvxTargetBindingFactory
    {
        void RegisterCustomBindingFactory<TView>(string customName, Func<TView, IMvxTargetBinding> creator)
            where TView : class;
    }
}
