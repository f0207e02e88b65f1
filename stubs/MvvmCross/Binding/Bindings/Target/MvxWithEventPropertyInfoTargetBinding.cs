// Stand-in for MvvmCross: a property binding that is two-way when the target has a "<Property>Changed" event.
using System;
using System.Reflection;

namespace MvvmCross.Binding.Bindings.Target
{
    public class MvxWithEventPropertyInfoTargetBinding : MvxPropertyInfoTargetBinding
    {
        private readonly EventInfo _changedEvent;
        private Delegate _handler;

        public MvxWithEventPropertyInfoTargetBinding(object target, PropertyInfo targetPropertyInfo)
            : base(target, targetPropertyInfo)
        {
            _changedEvent = target?.GetType().GetEvent(targetPropertyInfo.Name + "Changed");
        }

        public override MvxBindingMode DefaultMode => _changedEvent != null ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay;

        public override void SubscribeToEvents()
        {
            if (_changedEvent == null || _handler != null || Target == null)
            {
                return;
            }

            Action raise = () => FireValueChanged(TargetPropertyInfo.GetValue(Target));
            _handler = MvxEventHandlerFactory.Create(_changedEvent.EventHandlerType, raise);
            _changedEvent.AddEventHandler(Target, _handler);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _handler != null && Target != null)
            {
                _changedEvent.RemoveEventHandler(Target, _handler);
                _handler = null;
            }

            base.Dispose(isDisposing);
        }
    }
}
