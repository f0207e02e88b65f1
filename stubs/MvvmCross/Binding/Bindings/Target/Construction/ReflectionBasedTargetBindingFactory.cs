// Stand-in for MvvmCross: finds a target property (or event) by name through reflection; null when there is none.
using System.Reflection;

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    public class ReflectionBasedTargetBindingFactory : IMvxTargetBindingFactory
    {
        public IMvxTargetBinding CreateBinding(object target, string targetName)
        {
            for (System.Type type = target.GetType(); type != null; type = type.BaseType)
            {
                PropertyInfo property = type.GetProperty(targetName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (property != null)
                {
                    return CreatePropertyBinding(target, property);
                }
            }

            if (target.GetType().GetEvent(targetName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)
            {
                return new MvxEventNameTargetBinding(target, targetName);
            }

            return null;
        }

        protected virtual IMvxTargetBinding CreatePropertyBinding(object target, PropertyInfo targetPropertyInfo)
        {
            return new MvxWithEventPropertyInfoTargetBinding(target, targetPropertyInfo);
        }
    }
}
