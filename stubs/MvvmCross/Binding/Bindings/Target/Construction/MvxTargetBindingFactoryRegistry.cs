// Stand-in for MvvmCross: custom target bindings registered by view type and name; other names go to the reflection factory.
using System;
using System.Collections.Generic;

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        private readonly Dictionary<(Type, string), Func<object, IMvxTargetBinding>> _customFactories =
            new Dictionary<(Type, string), Func<object, IMvxTargetBinding>>();
        private readonly IMvxTargetBindingFactory _fallback;

        public MvxTargetBindingFactoryRegistry(IMvxTargetBindingFactory fallback)
        {
            _fallback = fallback;
        }

        public void RegisterCustomBindingFactory<TView>(string customName, Func<TView, IMvxTargetBinding> creator)
            where TView : class
        {
            _customFactories[(typeof(TView), customName)] = target => creator((TView)target);
        }

        public IMvxTargetBinding CreateBinding(object target, string targetName)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                if (_customFactories.TryGetValue((type, targetName), out Func<object, IMvxTargetBinding> factory))
                {
                    return factory(target);
                }
            }

            return _fallback.CreateBinding(target, targetName);
        }
    }
}
