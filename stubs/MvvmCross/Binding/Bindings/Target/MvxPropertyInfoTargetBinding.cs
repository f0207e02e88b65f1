// Stand-in for MvvmCross: binds to a target property found by reflection.
using System;
using System.Reflection;
using MvvmCross.Binding.Attributes;

namespace MvvmCross.Binding.Bindings.Target
{
    public class MvxPropertyInfoTargetBinding : MvxConvertingTargetBinding
    {
        public MvxPropertyInfoTargetBinding(object target, PropertyInfo targetPropertyInfo)
            : base(target)
        {
            TargetPropertyInfo = targetPropertyInfo;
        }

        protected PropertyInfo TargetPropertyInfo { get; }

        public override Type TargetType => TargetPropertyInfo.PropertyType;

        protected override void SetValueImpl(object target, object value)
        {
            TargetPropertyInfo.SetValue(target, value);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && Target != null && TargetPropertyInfo.CanWrite
                && TargetPropertyInfo.GetCustomAttribute<MvxSetToNullAfterBindingAttribute>(true) != null)
            {
                TargetPropertyInfo.SetValue(Target, null);
            }

            base.Dispose(isDisposing);
        }
    }
}
