// Stand-in for MvvmCross: a command taking a typed parameter.
using System;

namespace MvvmCross.Commands
{
    public class MvxCommand<T> : IMvxCommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        /// This stub holds handlers strongly, whereas MvvmCross holds CanExecuteChanged handlers
        /// weakly by default.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public bool CanExecute() => CanExecute(null);

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute(Cast(parameter));

        public void Execute() => Execute(null);

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
            {
                _execute(Cast(parameter));
            }
        }

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

        private static T Cast(object parameter) => parameter is T typed ? typed : default;
    }
}
