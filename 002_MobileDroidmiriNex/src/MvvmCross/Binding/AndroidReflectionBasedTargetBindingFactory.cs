/*
 * Makes reflection-based MvvmCross property bindings use the Android binding type, so every
 * property target binding it creates checks for disposed Android objects.
 */
using System.Reflection;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace Mobile.Droid.miriNex.MvvmCross.Binding
{
    public sealed class AndroidReflectionBasedTargetBindingFactory : ReflectionBasedTargetBindingFactory
    {
        protected override IMvxTargetBinding CreatePropertyBinding(object target, PropertyInfo targetPropertyInfo)
        {
            return new MvxAndroidWithEventPropertyInfoTargetBinding(target, targetPropertyInfo);
        }
    }
}
