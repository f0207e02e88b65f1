// Stand-in for MvvmCross: binds a command to a target event; the event runs the command.
using System;
using System.Reflection;
using System.Windows.Input;

namespace MvvmCross.Binding.Bindings.Target
{
    public class MvxEventNameTargetBinding : MvxTargetBinding
    {
        private readonly EventInfo _event;
        private readonly Delegate _handler;
        private ICommand _command;

        public MvxEventNameTargetBinding(object target, string eventName)
            : base(target)
        {
            _event = target.GetType().GetEvent(eventName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            _handler = MvxEventHandlerFactory.Create(_event.EventHandlerType, OnEvent);
            _event.AddEventHandler(target, _handler);
        }

        public override Type TargetType => typeof(ICommand);

        public override void SetValue(object value)
        {
            _command = value as ICommand;
        }

        private void OnEvent()
        {
            if (_command != null && _command.CanExecute(null))
            {
                _command.Execute(null);
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && Target != null)
            {
                _event.RemoveEventHandler(Target, _handler);
            }

            base.Dispose(isDisposing);
        }
    }
}
